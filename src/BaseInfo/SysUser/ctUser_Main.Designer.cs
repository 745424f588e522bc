using CommonAll.CommonFun;
using CommonAll.MyControl;
using CommonAll.MyForm;
using System.Drawing;

namespace Model.BaseInfo.SysUser{
    
    partial class ctUser_Main{
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing){
            if (disposing && (components != null)){
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent(){
            this.txtCode = new CommonAll.MyControl.CtData_Txt();
            this.txtMemo = new CommonAll.MyControl.CtData_Txt_Long();
            this.ctStatus = new CommonAll.MyControl.CtData_Drp();
            this.txtPwd = new CommonAll.MyControl.CtData_Txt();
            this.txtPerName = new CommonAll.MyControl.CtData_Txt();
            this.ctDep = new CommonAll.MyControl.CtData_Select_Table();
            this.ctGYS = new CommonAll.MyControl.CtData_Select_Table();
            this.ctWH = new CommonAll.MyControl.CtData_Select_Table();
            this.txtUF = new CommonAll.MyControl.CtData_Txt();
            this.SuspendLayout();
            // 
            // txtCode
            // 
            this.txtCode.CtColumnCode = "";
            this.txtCode.CtColumnName = "";
            this.txtCode.CtEnable = true;
            this.txtCode.CtOrderIndex = 1;
            this.txtCode.CtReadOnly = false;
            this.txtCode.CtText = "";
            this.txtCode.CtTextColor = System.Drawing.SystemColors.WindowText;
            this.txtCode.CtTitle = "账    号";
            this.txtCode.CtValue = "";
            this.txtCode.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.txtCode.Location = new System.Drawing.Point(3, 12);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(370, 30);
            this.txtCode.TabIndex = 0;
            this.txtCode.UStyle = false;
            this.txtCode.UStyle_1_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCode.UStyle_1_Width = 53;
            this.txtCode.UStyle_2_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCode.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.txtCode.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            this.txtCode.UTableColumn = "c_Code";
            this.txtCode.UTableName = "";
            this.txtCode.UWhereFormat = " AND c_Code LIKE \'%{0}%\'";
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
            this.txtMemo.CtTitle = "备    注 ";
            this.txtMemo.CtValue = "";
            this.txtMemo.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.txtMemo.Location = new System.Drawing.Point(6, 319);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(367, 87);
            this.txtMemo.TabIndex = 4;
            this.txtMemo.UStyle = false;
            this.txtMemo.UStyle_1_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMemo.UStyle_1_Width = 59;
            this.txtMemo.UStyle_2_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMemo.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.txtMemo.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            this.txtMemo.UTableColumn = "c_Code";
            this.txtMemo.UTableName = "";
            this.txtMemo.UWhereFormat = " AND c_Code LIKE \'%{0}%\'";
            // 
            // ctStatus
            // 
            this.ctStatus.CtColumnCode = "c_Status";
            this.ctStatus.CtColumnName = "";
            this.ctStatus.CtEnable = true;
            this.ctStatus.CtOrderIndex = 1;
            this.ctStatus.CtReadOnly = true;
            this.ctStatus.CtText = "";
            this.ctStatus.CtTitle = "状    态";
            this.ctStatus.CtValue = "";
            this.ctStatus.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.ctStatus.Location = new System.Drawing.Point(3, 84);
            this.ctStatus.Name = "ctStatus";
            this.ctStatus.Size = new System.Drawing.Size(370, 30);
            this.ctStatus.TabIndex = 6;
            this.ctStatus.UItems = new string[] {
        "正常",
        "停用"};
            this.ctStatus.UStyle = false;
            this.ctStatus.UStyle_1_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ctStatus.UStyle_1_Width = 53;
            this.ctStatus.UStyle_2_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ctStatus.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.ctStatus.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            // 
            // txtPwd
            // 
            this.txtPwd.CtColumnCode = "";
            this.txtPwd.CtColumnName = "";
            this.txtPwd.CtEnable = true;
            this.txtPwd.CtOrderIndex = 1;
            this.txtPwd.CtReadOnly = false;
            this.txtPwd.CtText = "";
            this.txtPwd.CtTextColor = System.Drawing.SystemColors.WindowText;
            this.txtPwd.CtTitle = "密    码";
            this.txtPwd.CtValue = "";
            this.txtPwd.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.txtPwd.Location = new System.Drawing.Point(3, 118);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.Size = new System.Drawing.Size(370, 30);
            this.txtPwd.TabIndex = 8;
            this.txtPwd.UStyle = false;
            this.txtPwd.UStyle_1_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPwd.UStyle_1_Width = 53;
            this.txtPwd.UStyle_2_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPwd.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.txtPwd.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            this.txtPwd.UTableColumn = "c_Code";
            this.txtPwd.UTableName = "";
            this.txtPwd.UWhereFormat = " AND c_Code LIKE \'%{0}%\'";
            // 
            // txtPerName
            // 
            this.txtPerName.CtColumnCode = "c_Name";
            this.txtPerName.CtColumnName = "";
            this.txtPerName.CtEnable = true;
            this.txtPerName.CtOrderIndex = 1;
            this.txtPerName.CtReadOnly = false;
            this.txtPerName.CtText = "";
            this.txtPerName.CtTextColor = System.Drawing.SystemColors.WindowText;
            this.txtPerName.CtTitle = "操 作 员";
            this.txtPerName.CtValue = "";
            this.txtPerName.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.txtPerName.Location = new System.Drawing.Point(3, 48);
            this.txtPerName.Name = "txtPerName";
            this.txtPerName.Size = new System.Drawing.Size(370, 30);
            this.txtPerName.TabIndex = 9;
            this.txtPerName.UStyle = false;
            this.txtPerName.UStyle_1_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPerName.UStyle_1_Width = 53;
            this.txtPerName.UStyle_2_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPerName.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.txtPerName.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            this.txtPerName.UTableColumn = "c_Code";
            this.txtPerName.UTableName = "";
            this.txtPerName.UWhereFormat = " AND c_Code LIKE \'%{0}%\'";
            // 
            // ctDep
            // 
            this.ctDep.CtColumnCode = "c_DepCode";
            this.ctDep.CtColumnName = "c_DepName";
            this.ctDep.CtColumnSelectCode = "c_Code";
            this.ctDep.CtColumnSelectName = "c_Name";
            this.ctDep.CtDataRow = null;
            this.ctDep.CtEnable = true;
            this.ctDep.CtOrderIndex = 1;
            this.ctDep.CtReadOnly = true;
            this.ctDep.CtRightCheck = "";
            this.ctDep.CtText = "";
            this.ctDep.CtTextColor = System.Drawing.SystemColors.WindowText;
            this.ctDep.CtTitle = "部    门";
            this.ctDep.CtValue = "";
            this.ctDep.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.ctDep.FSelect = null;
            this.ctDep.Location = new System.Drawing.Point(3, 154);
            this.ctDep.Name = "ctDep";
            this.ctDep.Size = new System.Drawing.Size(370, 30);
            this.ctDep.TabIndex = 10;
            this.ctDep.UAutoDataLoad = true;
            this.ctDep.UColumnOrder = "c_Code";
            this.ctDep.UFilterFormat = "";
            this.ctDep.UIsDefForm = false;
            this.ctDep.UIsInput = false;
            this.ctDep.UIsOnlyCode = false;
            this.ctDep.UPageCount = 0;
            this.ctDep.UStyle = false;
            this.ctDep.UStyle_1_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ctDep.UStyle_1_Width = 53;
            this.ctDep.UStyle_2_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ctDep.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.ctDep.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            this.ctDep.UTableName = "V_Info_Dep";
            this.ctDep.UWhereFormat = "AND (c_Code LIKE \'%{0}%\' OR c_Name LIKE \'%{0}%\')";
            // 
            // ctGYS
            // 
            this.ctGYS.CtColumnCode = "c_SupCode";
            this.ctGYS.CtColumnName = "c_SupName";
            this.ctGYS.CtColumnSelectCode = "c_Code";
            this.ctGYS.CtColumnSelectName = "c_Name";
            this.ctGYS.CtDataRow = null;
            this.ctGYS.CtEnable = true;
            this.ctGYS.CtOrderIndex = 1;
            this.ctGYS.CtReadOnly = true;
            this.ctGYS.CtRightCheck = "";
            this.ctGYS.CtText = "";
            this.ctGYS.CtTextColor = System.Drawing.SystemColors.WindowText;
            this.ctGYS.CtTitle = "供 应 商";
            this.ctGYS.CtValue = "";
            this.ctGYS.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.ctGYS.FSelect = null;
            this.ctGYS.Location = new System.Drawing.Point(3, 190);
            this.ctGYS.Name = "ctGYS";
            this.ctGYS.Size = new System.Drawing.Size(370, 30);
            this.ctGYS.TabIndex = 11;
            this.ctGYS.UAutoDataLoad = true;
            this.ctGYS.UColumnOrder = "c_Code";
            this.ctGYS.UFilterFormat = "";
            this.ctGYS.UIsDefForm = false;
            this.ctGYS.UIsInput = false;
            this.ctGYS.UIsOnlyCode = false;
            this.ctGYS.UPageCount = 0;
            this.ctGYS.UStyle = false;
            this.ctGYS.UStyle_1_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ctGYS.UStyle_1_Width = 53;
            this.ctGYS.UStyle_2_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ctGYS.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.ctGYS.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            this.ctGYS.UTableName = "V_Info_Sup";
            this.ctGYS.UWhereFormat = "AND (c_Code LIKE \'%{0}%\' OR c_Name LIKE \'%{0}%\')";
            // 
            // ctWH
            // 
            this.ctWH.CtColumnCode = "c_WHCode";
            this.ctWH.CtColumnName = "c_WHName";
            this.ctWH.CtColumnSelectCode = "c_Code";
            this.ctWH.CtColumnSelectName = "c_Name";
            this.ctWH.CtDataRow = null;
            this.ctWH.CtEnable = true;
            this.ctWH.CtOrderIndex = 1;
            this.ctWH.CtReadOnly = true;
            this.ctWH.CtRightCheck = "";
            this.ctWH.CtText = "";
            this.ctWH.CtTextColor = System.Drawing.SystemColors.WindowText;
            this.ctWH.CtTitle = "仓    库";
            this.ctWH.CtValue = "";
            this.ctWH.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.ctWH.FSelect = null;
            this.ctWH.Location = new System.Drawing.Point(3, 225);
            this.ctWH.Name = "ctWH";
            this.ctWH.Size = new System.Drawing.Size(370, 30);
            this.ctWH.TabIndex = 12;
            this.ctWH.UAutoDataLoad = true;
            this.ctWH.UColumnOrder = "c_Code";
            this.ctWH.UFilterFormat = "";
            this.ctWH.UIsDefForm = false;
            this.ctWH.UIsInput = false;
            this.ctWH.UIsOnlyCode = false;
            this.ctWH.UPageCount = 0;
            this.ctWH.UStyle = false;
            this.ctWH.UStyle_1_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ctWH.UStyle_1_Width = 53;
            this.ctWH.UStyle_2_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ctWH.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.ctWH.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            this.ctWH.UTableName = "V_Info_WH";
            this.ctWH.UWhereFormat = "AND (c_Code LIKE \'%{0}%\' OR c_Name LIKE \'%{0}%\')";
            // 
            // txtUF
            // 
            this.txtUF.CtColumnCode = "c_UFName";
            this.txtUF.CtColumnName = "";
            this.txtUF.CtEnable = true;
            this.txtUF.CtOrderIndex = 1;
            this.txtUF.CtReadOnly = false;
            this.txtUF.CtText = "";
            this.txtUF.CtTextColor = System.Drawing.SystemColors.WindowText;
            this.txtUF.CtTitle = "用友名称";
            this.txtUF.CtValue = "";
            this.txtUF.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.txtUF.Location = new System.Drawing.Point(3, 261);
            this.txtUF.Name = "txtUF";
            this.txtUF.Size = new System.Drawing.Size(370, 30);
            this.txtUF.TabIndex = 13;
            this.txtUF.UStyle = false;
            this.txtUF.UStyle_1_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtUF.UStyle_1_Width = 53;
            this.txtUF.UStyle_2_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtUF.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.txtUF.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            this.txtUF.UTableColumn = "c_Code";
            this.txtUF.UTableName = "";
            this.txtUF.UWhereFormat = " AND c_Code LIKE \'%{0}%\'";
            // 
            // ctUser_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtUF);
            this.Controls.Add(this.ctWH);
            this.Controls.Add(this.ctGYS);
            this.Controls.Add(this.ctDep);
            this.Controls.Add(this.txtPerName);
            this.Controls.Add(this.txtPwd);
            this.Controls.Add(this.ctStatus);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.txtCode);
            this.Name = "ctUser_Main";
            this.Size = new System.Drawing.Size(385, 431);
            this.ResumeLayout(false);

        }

        #endregion

        private CtData_Txt_Long txtMemo;
        private CtData_Drp ctStatus;
        private CtData_Txt txtPwd;
        public CtData_Txt txtCode;
        public CtData_Txt txtPerName;
        private CtData_Select_Table ctDep;
        private CtData_Select_Table ctGYS;
        private CtData_Select_Table ctWH;
        public CtData_Txt txtUF;
    }
}
