namespace Model.BaseInfo.Dep
{
    partial class FrmList_Dep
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
            this.txtName = new CommonAll.MyControl.CtData_Txt();
            this.panBt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nPageNum)).BeginInit();
            this.panTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPageCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barMain)).BeginInit();
            this.SuspendLayout();
            // 
            // panBt
            // 
            this.panBt.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panBt.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panBt.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panBt.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panBt.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panBt.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panBt.Style.GradientAngle = 90;
            // 
            // panTop
            // 
            this.panTop.Controls.Add(this.txtName);
            this.panTop.Location = new System.Drawing.Point(0, 29);
            this.panTop.Size = new System.Drawing.Size(867, 46);
            this.panTop.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panTop.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panTop.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panTop.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panTop.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panTop.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panTop.Style.GradientAngle = 90;
            // 
            // barMain
            // 
            this.barMain.Size = new System.Drawing.Size(867, 29);
            // 
            // txtName
            // 
            this.txtName.CtColumnCode = "c_Code";
            this.txtName.CtColumnName = "c_Name";
            this.txtName.CtEnable = true;
            this.txtName.CtOrderIndex = 1;
            this.txtName.CtReadOnly = false;
            this.txtName.CtText = "";
            this.txtName.CtTextColor = System.Drawing.SystemColors.WindowText;
            this.txtName.CtTitle = "名    称";
            this.txtName.CtValue = "";
            this.txtName.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.txtName.Location = new System.Drawing.Point(12, 13);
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
            // FrmList_Dep
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(867, 566);
            this.DoubleBuffered = true;
            this.Name = "FrmList_Dep";
            this.Text = "部门列表";
            this.panBt.ResumeLayout(false);
            this.panBt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nPageNum)).EndInit();
            this.panTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numPageCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barMain)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private CommonAll.MyControl.CtData_Txt txtName;
    }
}
