namespace Model.BillList.QTCK
{
    partial class FrmList_QTCK
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtCreateMan = new CommonAll.MyControl.CtData_Txt();
            this.rbDJ = new System.Windows.Forms.RadioButton();
            this.rbTM = new System.Windows.Forms.RadioButton();
            this.ctStatus = new CommonAll.MyControl.CtData_Status();
            this.ctDate = new Model.Common.ctDate();
            this.ctStatus_UF = new CommonAll.MyControl.CtData_Status();
            this.panBt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nPageNum)).BeginInit();
            this.panTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPageCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barMain)).BeginInit();
            this.SuspendLayout();
            // 
            // panBt
            // 
            this.panBt.Location = new System.Drawing.Point(0, 467);
            this.panBt.Size = new System.Drawing.Size(1007, 29);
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
            this.panTop.Controls.Add(this.ctStatus_UF);
            this.panTop.Controls.Add(this.ctStatus);
            this.panTop.Controls.Add(this.rbTM);
            this.panTop.Controls.Add(this.rbDJ);
            this.panTop.Controls.Add(this.txtCreateMan);
            this.panTop.Controls.Add(this.ctDate);
            this.panTop.Location = new System.Drawing.Point(0, 29);
            this.panTop.Size = new System.Drawing.Size(1007, 77);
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
            this.barMain.Size = new System.Drawing.Size(1007, 29);
            // 
            // txtCreateMan
            // 
            this.txtCreateMan.CtColumnCode = "c_Code";
            this.txtCreateMan.CtColumnName = "c_Name";
            this.txtCreateMan.CtEnable = true;
            this.txtCreateMan.CtOrderIndex = 1;
            this.txtCreateMan.CtReadOnly = false;
            this.txtCreateMan.CtText = "";
            this.txtCreateMan.CtTextColor = System.Drawing.SystemColors.WindowText;
            this.txtCreateMan.CtTitle = "制 单 人";
            this.txtCreateMan.CtValue = "";
            this.txtCreateMan.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.txtCreateMan.Location = new System.Drawing.Point(329, 10);
            this.txtCreateMan.Name = "txtCreateMan";
            this.txtCreateMan.Size = new System.Drawing.Size(240, 21);
            this.txtCreateMan.TabIndex = 9;
            this.txtCreateMan.UStyle = true;
            this.txtCreateMan.UStyle_1_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCreateMan.UStyle_1_Width = 60;
            this.txtCreateMan.UStyle_2_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCreateMan.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.txtCreateMan.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            this.txtCreateMan.UTableColumn = "c_Code";
            this.txtCreateMan.UTableName = "";
            this.txtCreateMan.UWhereFormat = " AND c_Code LIKE '%{0}%'";
            // 
            // rbDJ
            // 
            this.rbDJ.AutoSize = true;
            this.rbDJ.Checked = true;
            this.rbDJ.Location = new System.Drawing.Point(12, 42);
            this.rbDJ.Name = "rbDJ";
            this.rbDJ.Size = new System.Drawing.Size(47, 16);
            this.rbDJ.TabIndex = 10;
            this.rbDJ.TabStop = true;
            this.rbDJ.Text = "单据";
            this.rbDJ.UseVisualStyleBackColor = true;
            // 
            // rbTM
            // 
            this.rbTM.AutoSize = true;
            this.rbTM.Location = new System.Drawing.Point(75, 42);
            this.rbTM.Name = "rbTM";
            this.rbTM.Size = new System.Drawing.Size(47, 16);
            this.rbTM.TabIndex = 11;
            this.rbTM.Text = "明细";
            this.rbTM.UseVisualStyleBackColor = true;
            // 
            // ctStatus
            // 
            this.ctStatus.BackColor = System.Drawing.Color.Transparent;
            this.ctStatus.CtColumnCode = "c_Code";
            this.ctStatus.CtColumnName = "c_Name";
            this.ctStatus.CtEnable = true;
            this.ctStatus.CtOrderIndex = 1;
            this.ctStatus.CtReadOnly = true;
            this.ctStatus.CtText = "";
            this.ctStatus.CtTitle = "";
            this.ctStatus.CtValue = "";
            this.ctStatus.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.ctStatus.IsScroll = false;
            this.ctStatus.Location = new System.Drawing.Point(329, 37);
            this.ctStatus.Name = "ctStatus";
            this.ctStatus.Size = new System.Drawing.Size(300, 30);
            this.ctStatus.TabIndex = 12;
            this.ctStatus.UColorTitle = System.Drawing.SystemColors.ControlText;
            this.ctStatus.UStatusList = "";
            this.ctStatus.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.ctStatus.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            // 
            // ctDate
            // 
            this.ctDate.IsEnable = true;
            this.ctDate.Location = new System.Drawing.Point(12, 6);
            this.ctDate.m_dtBegin = new System.DateTime(2017, 6, 1, 15, 49, 55, 319);
            this.ctDate.m_dtEnd = new System.DateTime(2017, 6, 1, 15, 49, 55, 319);
            this.ctDate.m_Text = "单据日期";
            this.ctDate.Name = "ctDate";
            this.ctDate.Size = new System.Drawing.Size(311, 30);
            this.ctDate.TabIndex = 8;
            // 
            // ctStatus_UF
            // 
            this.ctStatus_UF.BackColor = System.Drawing.Color.Transparent;
            this.ctStatus_UF.CtColumnCode = "c_Code";
            this.ctStatus_UF.CtColumnName = "c_Name";
            this.ctStatus_UF.CtEnable = true;
            this.ctStatus_UF.CtOrderIndex = 1;
            this.ctStatus_UF.CtReadOnly = true;
            this.ctStatus_UF.CtText = "";
            this.ctStatus_UF.CtTitle = "";
            this.ctStatus_UF.CtValue = "";
            this.ctStatus_UF.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.ctStatus_UF.IsScroll = false;
            this.ctStatus_UF.Location = new System.Drawing.Point(635, 37);
            this.ctStatus_UF.Name = "ctStatus_UF";
            this.ctStatus_UF.Size = new System.Drawing.Size(300, 30);
            this.ctStatus_UF.TabIndex = 13;
            this.ctStatus_UF.UColorTitle = System.Drawing.SystemColors.ControlText;
            this.ctStatus_UF.UStatusList = "";
            this.ctStatus_UF.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.ctStatus_UF.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            // 
            // FrmList_QTCK
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1007, 496);
            this.DoubleBuffered = true;
            this.Name = "FrmList_QTCK";
            this.Text = "其他出库";
            this.panBt.ResumeLayout(false);
            this.panBt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nPageNum)).EndInit();
            this.panTop.ResumeLayout(false);
            this.panTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPageCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barMain)).EndInit();
            this.ResumeLayout(false);
        }

        private Model.Common.ctDate ctDate;
        private CommonAll.MyControl.CtData_Txt txtCreateMan;
        private CommonAll.MyControl.CtData_Status ctStatus;
        private System.Windows.Forms.RadioButton rbTM;
        private System.Windows.Forms.RadioButton rbDJ;
        private CommonAll.MyControl.CtData_Status ctStatus_UF;
    }
}
