namespace Model.BaseInfo.Goods
{
    partial class ctGoods_Main
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtCode = new CommonAll.MyControl.CtData_Txt();
            this.txtName = new CommonAll.MyControl.CtData_Txt();
            this.txtCreateMan = new CommonAll.MyControl.CtData_Txt();
            this.txtCreateDate = new CommonAll.MyControl.CtData_Txt();
            this.txtMemo = new CommonAll.MyControl.CtData_Txt_Long();
            this.txtPrice = new CommonAll.MyControl.CtData_Txt();
            this.SuspendLayout();
            // 
            // txtCode
            // 
            this.txtCode.CtColumnCode = "c_Code";
            this.txtCode.CtColumnName = "";
            this.txtCode.CtEnable = true;
            this.txtCode.CtOrderIndex = 1;
            this.txtCode.CtReadOnly = false;
            this.txtCode.CtText = "";
            this.txtCode.CtTextColor = System.Drawing.SystemColors.WindowText;
            this.txtCode.CtTitle = "编    码";
            this.txtCode.CtValue = "";
            this.txtCode.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.txtCode.Location = new System.Drawing.Point(12, 13);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(240, 21);
            this.txtCode.TabIndex = 7;
            this.txtCode.UStyle = true;
            this.txtCode.UStyle_1_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCode.UStyle_1_Width = 60;
            this.txtCode.UStyle_2_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCode.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.txtCode.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            this.txtCode.UTableColumn = "c_Code";
            this.txtCode.UTableName = "";
            this.txtCode.UWhereFormat = " AND c_Code LIKE \'%{0}%\'";
            // 
            // txtName
            // 
            this.txtName.CtColumnCode = "c_Name";
            this.txtName.CtColumnName = "";
            this.txtName.CtEnable = true;
            this.txtName.CtOrderIndex = 1;
            this.txtName.CtReadOnly = false;
            this.txtName.CtText = "";
            this.txtName.CtTextColor = System.Drawing.SystemColors.WindowText;
            this.txtName.CtTitle = "名    称";
            this.txtName.CtValue = "";
            this.txtName.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.txtName.Location = new System.Drawing.Point(12, 49);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(240, 21);
            this.txtName.TabIndex = 0;
            this.txtName.UStyle = true;
            this.txtName.UStyle_1_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtName.UStyle_1_Width = 60;
            this.txtName.UStyle_2_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtName.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.txtName.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            this.txtName.UTableColumn = "c_Code";
            this.txtName.UTableName = "";
            this.txtName.UWhereFormat = " AND c_Code LIKE \'%{0}%\'";
            // 
            // txtCreateMan
            // 
            this.txtCreateMan.CtColumnCode = "c_CreateMan";
            this.txtCreateMan.CtColumnName = "";
            this.txtCreateMan.CtEnable = true;
            this.txtCreateMan.CtOrderIndex = 1;
            this.txtCreateMan.CtReadOnly = true;
            this.txtCreateMan.CtText = "";
            this.txtCreateMan.CtTextColor = System.Drawing.SystemColors.WindowText;
            this.txtCreateMan.CtTitle = "制 单 人";
            this.txtCreateMan.CtValue = "";
            this.txtCreateMan.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.txtCreateMan.Location = new System.Drawing.Point(12, 233);
            this.txtCreateMan.Name = "txtCreateMan";
            this.txtCreateMan.Size = new System.Drawing.Size(240, 21);
            this.txtCreateMan.TabIndex = 5;
            this.txtCreateMan.UStyle = true;
            this.txtCreateMan.UStyle_1_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCreateMan.UStyle_1_Width = 60;
            this.txtCreateMan.UStyle_2_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCreateMan.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.txtCreateMan.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            this.txtCreateMan.UTableColumn = "c_Code";
            this.txtCreateMan.UTableName = "";
            this.txtCreateMan.UWhereFormat = " AND c_Code LIKE \'%{0}%\'";
            // 
            // txtCreateDate
            // 
            this.txtCreateDate.CtColumnCode = "CreateDate";
            this.txtCreateDate.CtColumnName = "";
            this.txtCreateDate.CtEnable = true;
            this.txtCreateDate.CtOrderIndex = 1;
            this.txtCreateDate.CtReadOnly = true;
            this.txtCreateDate.CtText = "";
            this.txtCreateDate.CtTextColor = System.Drawing.SystemColors.WindowText;
            this.txtCreateDate.CtTitle = "制单时间";
            this.txtCreateDate.CtValue = "";
            this.txtCreateDate.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.txtCreateDate.Location = new System.Drawing.Point(12, 260);
            this.txtCreateDate.Name = "txtCreateDate";
            this.txtCreateDate.Size = new System.Drawing.Size(240, 21);
            this.txtCreateDate.TabIndex = 4;
            this.txtCreateDate.UStyle = true;
            this.txtCreateDate.UStyle_1_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCreateDate.UStyle_1_Width = 60;
            this.txtCreateDate.UStyle_2_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCreateDate.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.txtCreateDate.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            this.txtCreateDate.UTableColumn = "c_Code";
            this.txtCreateDate.UTableName = "";
            this.txtCreateDate.UWhereFormat = " AND c_Code LIKE \'%{0}%\'";
            // 
            // txtMemo
            // 
            this.txtMemo.CtColumnCode = "c_Memo";
            this.txtMemo.CtColumnName = "";
            this.txtMemo.CtEnable = true;
            this.txtMemo.CtOrderIndex = 1;
            this.txtMemo.CtReadOnly = false;
            this.txtMemo.CtText = "";
            this.txtMemo.CtTextColor = System.Drawing.SystemColors.WindowText;
            this.txtMemo.CtTitle = "备    注";
            this.txtMemo.CtValue = "";
            this.txtMemo.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.txtMemo.Location = new System.Drawing.Point(12, 117);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(240, 97);
            this.txtMemo.TabIndex = 3;
            this.txtMemo.UStyle = true;
            this.txtMemo.UStyle_1_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMemo.UStyle_1_Width = 60;
            this.txtMemo.UStyle_2_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMemo.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.txtMemo.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            this.txtMemo.UTableColumn = "c_Code";
            this.txtMemo.UTableName = "";
            this.txtMemo.UWhereFormat = " AND c_Code LIKE \'%{0}%\'";
            // 
            // txtPrice
            // 
            this.txtPrice.CtColumnCode = "i_Price";
            this.txtPrice.CtColumnName = "";
            this.txtPrice.CtEnable = true;
            this.txtPrice.CtOrderIndex = 1;
            this.txtPrice.CtReadOnly = false;
            this.txtPrice.CtText = "";
            this.txtPrice.CtTextColor = System.Drawing.SystemColors.WindowText;
            this.txtPrice.CtTitle = "单    价";
            this.txtPrice.CtValue = "";
            this.txtPrice.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_数字;
            this.txtPrice.Location = new System.Drawing.Point(12, 83);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Size = new System.Drawing.Size(240, 21);
            this.txtPrice.TabIndex = 8;
            this.txtPrice.UStyle = true;
            this.txtPrice.UStyle_1_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPrice.UStyle_1_Width = 60;
            this.txtPrice.UStyle_2_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPrice.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.txtPrice.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            this.txtPrice.UTableColumn = "c_Code";
            this.txtPrice.UTableName = "";
            this.txtPrice.UWhereFormat = " AND c_Code LIKE \'%{0}%\'";
            // 
            // ctGoods_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtPrice);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.txtCreateDate);
            this.Controls.Add(this.txtCreateMan);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.txtCode);
            this.Name = "ctGoods_Main";
            this.Size = new System.Drawing.Size(270, 299);
            this.ResumeLayout(false);

        }

        #endregion

        private CommonAll.MyControl.CtData_Txt txtName;
        private CommonAll.MyControl.CtData_Txt txtCreateMan;
        private CommonAll.MyControl.CtData_Txt txtCreateDate;
        private CommonAll.MyControl.CtData_Txt_Long txtMemo;
        public CommonAll.MyControl.CtData_Txt txtCode;
        private CommonAll.MyControl.CtData_Txt txtPrice;
    }
}
