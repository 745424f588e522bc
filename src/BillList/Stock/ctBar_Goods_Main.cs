/*
 * Builds the header panel of the barcode printing bill: twelve data controls, each tied to a
 * column by CtColumnCode and placed at a fixed position. Only txtQty and txtSX are set editable.
 * The five selection controls fill a code and a name column from lookup views, filtering by a LIKE
 * pattern on code or name.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using CommonAll.MyControl;
using CommonAll.CommonFun;
using CommonAll.MyForm;

using DevComponents.DotNetBar;
using CommonAll;

//條碼打印單

namespace Model.BillList.Stock
{
    public class ctBar_Goods_Main : CtPanel_Data_One
    {
        private CtData_Txt txtCreateDate;
        private CtData_Txt txtCreateMan;
        private CtData_Txt txtCode;
        private CtData_Label ctStatus;
        private CtData_Date ctDate;
        private CtData_Select_Table ctYS;
        private CtData_Select_Table ctCSJ;
        private CtData_Select_Table ctZYQ;
        public CtData_Select_Table ctGoods;
        /// <summary>
        /// Public, numeric-typed and editable; holds the label count bound to column i_Qty.
        /// </summary>
        public CtData_Txt txtQty;
        public CtData_Select_Table ctSup;
        private CtData_Txt txtSX;

        private System.ComponentModel.IContainer components = null;

        public ctBar_Goods_Main()
        {
            InitializeComponent();
        }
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
            this.txtCreateDate = new CtData_Txt();
            this.txtCreateMan = new CtData_Txt();
            this.txtCode = new CtData_Txt();
            this.ctStatus = new CtData_Label();
            this.ctDate = new CtData_Date();
            this.ctGoods = new CtData_Select_Table();
            this.ctYS = new CtData_Select_Table();
            this.ctCSJ = new CtData_Select_Table();
            this.ctZYQ = new CtData_Select_Table();
            this.txtQty = new CtData_Txt();
            this.ctSup = new CtData_Select_Table();
            this.txtSX = new CtData_Txt();
            this.SuspendLayout();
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
            this.txtCreateDate.Location = new System.Drawing.Point(740, 6);
            this.txtCreateDate.Name = "txtCreateDate";
            this.txtCreateDate.Size = new System.Drawing.Size(240, 21);
            this.txtCreateDate.TabIndex = 18;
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
            this.txtCreateMan.Location = new System.Drawing.Point(494, 6);
            this.txtCreateMan.Name = "txtCreateMan";
            this.txtCreateMan.Size = new System.Drawing.Size(240, 21);
            this.txtCreateMan.TabIndex = 17;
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
            // txtCode
            // 
            this.txtCode.CtColumnCode = "c_Code";
            this.txtCode.CtColumnName = "";
            this.txtCode.CtEnable = true;
            this.txtCode.CtOrderIndex = 1;
            this.txtCode.CtReadOnly = true;
            this.txtCode.CtText = "";
            this.txtCode.CtTextColor = System.Drawing.SystemColors.WindowText;
            this.txtCode.CtTitle = "单据编号";
            this.txtCode.CtValue = "";
            this.txtCode.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.txtCode.Location = new System.Drawing.Point(7, 6);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(240, 21);
            this.txtCode.TabIndex = 16;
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
            // ctStatus
            // 
            this.ctStatus.CtColumnCode = "BillStatus";
            this.ctStatus.CtColumnName = "";
            this.ctStatus.CtEnable = true;
            this.ctStatus.CtOrderIndex = 1;
            this.ctStatus.CtReadOnly = true;
            this.ctStatus.CtText = "";
            this.ctStatus.CtTitle = "";
            this.ctStatus.CtValue = "---";
            this.ctStatus.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.ctStatus.Location = new System.Drawing.Point(1001, 6);
            this.ctStatus.Name = "ctStatus";
            this.ctStatus.Size = new System.Drawing.Size(64, 21);
            this.ctStatus.TabIndex = 20;
            this.ctStatus.UFont = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ctStatus.UForeColor = System.Drawing.SystemColors.ControlText;
            this.ctStatus.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.ctStatus.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            // 
            // ctDate
            // 
            this.ctDate.CtColumnCode = "d_Date";
            this.ctDate.CtColumnName = "";
            this.ctDate.CtDateType = CommonAll.CommonFun.DateTimeType._DateType_ymd;
            this.ctDate.CtEnable = true;
            this.ctDate.CtOrderIndex = 1;
            this.ctDate.CtReadOnly = true;
            this.ctDate.CtText = "";
            this.ctDate.CtTextColor = System.Drawing.SystemColors.ControlText;
            this.ctDate.CtTitle = "单据日期";
            this.ctDate.CtValue = "0001-01-01";
            this.ctDate.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.ctDate.Location = new System.Drawing.Point(253, 6);
            this.ctDate.Name = "ctDate";
            this.ctDate.Size = new System.Drawing.Size(235, 21);
            this.ctDate.TabIndex = 21;
            this.ctDate.UStyle = true;
            this.ctDate.UStyle_1_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ctDate.UStyle_1_Width = 60;
            this.ctDate.UStyle_2_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ctDate.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.ctDate.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            // 
            // ctGoods
            // 
            this.ctGoods.CtColumnCode = "c_GoodsCode";
            this.ctGoods.CtColumnName = "c_GoodsName";
            this.ctGoods.CtColumnSelectCode = "c_Code";
            this.ctGoods.CtColumnSelectName = "c_Name";
            this.ctGoods.CtDataRow = null;
            this.ctGoods.CtEnable = true;
            this.ctGoods.CtOrderIndex = 1;
            this.ctGoods.CtReadOnly = true;
            this.ctGoods.CtRightCheck = "";
            this.ctGoods.CtText = "";
            this.ctGoods.CtTextColor = System.Drawing.SystemColors.WindowText;
            this.ctGoods.CtTitle = "存    货";
            this.ctGoods.CtValue = "";
            this.ctGoods.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.ctGoods.FSelect = null;
            this.ctGoods.Location = new System.Drawing.Point(13, 33);
            this.ctGoods.Name = "ctGoods";
            this.ctGoods.Size = new System.Drawing.Size(475, 30);
            this.ctGoods.TabIndex = 23;
            this.ctGoods.UAutoDataLoad = true;
            this.ctGoods.UColumnOrder = "c_Code";
            this.ctGoods.UFilterFormat = "";
            this.ctGoods.UIsDefForm = false;
            this.ctGoods.UIsInput = false;
            this.ctGoods.UIsOnlyCode = false;
            this.ctGoods.UPageCount = 0;
            this.ctGoods.UStyle = false;
            this.ctGoods.UStyle_1_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ctGoods.UStyle_1_Width = 53;
            this.ctGoods.UStyle_2_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ctGoods.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.ctGoods.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            this.ctGoods.UTableName = "V_Info_Goods";
            this.ctGoods.UWhereFormat = "AND (c_Code LIKE \'%{0}%\' OR c_Name LIKE \'%{0}%\')";
            // 
            // ctYS
            // 
            this.ctYS.CtColumnCode = "c_YSCode";
            this.ctYS.CtColumnName = "c_YS";
            this.ctYS.CtColumnSelectCode = "c_Code";
            this.ctYS.CtColumnSelectName = "c_Name";
            this.ctYS.CtDataRow = null;
            this.ctYS.CtEnable = true;
            this.ctYS.CtOrderIndex = 1;
            this.ctYS.CtReadOnly = true;
            this.ctYS.CtRightCheck = "";
            this.ctYS.CtText = "";
            this.ctYS.CtTextColor = System.Drawing.SystemColors.WindowText;
            this.ctYS.CtTitle = "颜    色";
            this.ctYS.CtValue = "";
            this.ctYS.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.ctYS.FSelect = null;
            this.ctYS.Location = new System.Drawing.Point(13, 69);
            this.ctYS.Name = "ctYS";
            this.ctYS.Size = new System.Drawing.Size(234, 30);
            this.ctYS.TabIndex = 24;
            this.ctYS.UAutoDataLoad = true;
            this.ctYS.UColumnOrder = "c_Code";
            this.ctYS.UFilterFormat = "";
            this.ctYS.UIsDefForm = false;
            this.ctYS.UIsInput = false;
            this.ctYS.UIsOnlyCode = false;
            this.ctYS.UPageCount = 0;
            this.ctYS.UStyle = false;
            this.ctYS.UStyle_1_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ctYS.UStyle_1_Width = 53;
            this.ctYS.UStyle_2_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ctYS.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.ctYS.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            this.ctYS.UTableName = "V_Info_YS";
            this.ctYS.UWhereFormat = "AND (c_Code LIKE \'%{0}%\' OR c_Name LIKE \'%{0}%\')";
            // 
            // ctCSJ
            // 
            this.ctCSJ.CtColumnCode = "c_CSJCode";
            this.ctCSJ.CtColumnName = "c_CSJ";
            this.ctCSJ.CtColumnSelectCode = "c_Code";
            this.ctCSJ.CtColumnSelectName = "c_Name";
            this.ctCSJ.CtDataRow = null;
            this.ctCSJ.CtEnable = true;
            this.ctCSJ.CtOrderIndex = 1;
            this.ctCSJ.CtReadOnly = true;
            this.ctCSJ.CtRightCheck = "";
            this.ctCSJ.CtText = "";
            this.ctCSJ.CtTextColor = System.Drawing.SystemColors.WindowText;
            this.ctCSJ.CtTitle = "出 水 距";
            this.ctCSJ.CtValue = "";
            this.ctCSJ.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.ctCSJ.FSelect = null;
            this.ctCSJ.Location = new System.Drawing.Point(259, 69);
            this.ctCSJ.Name = "ctCSJ";
            this.ctCSJ.Size = new System.Drawing.Size(234, 30);
            this.ctCSJ.TabIndex = 25;
            this.ctCSJ.UAutoDataLoad = true;
            this.ctCSJ.UColumnOrder = "c_Code";
            this.ctCSJ.UFilterFormat = "";
            this.ctCSJ.UIsDefForm = false;
            this.ctCSJ.UIsInput = false;
            this.ctCSJ.UIsOnlyCode = false;
            this.ctCSJ.UPageCount = 0;
            this.ctCSJ.UStyle = false;
            this.ctCSJ.UStyle_1_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ctCSJ.UStyle_1_Width = 53;
            this.ctCSJ.UStyle_2_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ctCSJ.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.ctCSJ.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            this.ctCSJ.UTableName = "V_Info_CSJ";
            this.ctCSJ.UWhereFormat = "AND (c_Code LIKE \'%{0}%\' OR c_Name LIKE \'%{0}%\')";
            // 
            // ctZYQ
            // 
            this.ctZYQ.CtColumnCode = "c_ZYQCode";
            this.ctZYQ.CtColumnName = "c_ZYQ";
            this.ctZYQ.CtColumnSelectCode = "c_Code";
            this.ctZYQ.CtColumnSelectName = "c_Name";
            this.ctZYQ.CtDataRow = null;
            this.ctZYQ.CtEnable = true;
            this.ctZYQ.CtOrderIndex = 1;
            this.ctZYQ.CtReadOnly = true;
            this.ctZYQ.CtRightCheck = "";
            this.ctZYQ.CtText = "";
            this.ctZYQ.CtTextColor = System.Drawing.SystemColors.WindowText;
            this.ctZYQ.CtTitle = "左 右 裙";
            this.ctZYQ.CtValue = "";
            this.ctZYQ.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.ctZYQ.FSelect = null;
            this.ctZYQ.Location = new System.Drawing.Point(503, 69);
            this.ctZYQ.Name = "ctZYQ";
            this.ctZYQ.Size = new System.Drawing.Size(234, 30);
            this.ctZYQ.TabIndex = 26;
            this.ctZYQ.UAutoDataLoad = true;
            this.ctZYQ.UColumnOrder = "c_Code";
            this.ctZYQ.UFilterFormat = "";
            this.ctZYQ.UIsDefForm = false;
            this.ctZYQ.UIsInput = false;
            this.ctZYQ.UIsOnlyCode = false;
            this.ctZYQ.UPageCount = 0;
            this.ctZYQ.UStyle = false;
            this.ctZYQ.UStyle_1_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ctZYQ.UStyle_1_Width = 53;
            this.ctZYQ.UStyle_2_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ctZYQ.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.ctZYQ.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            this.ctZYQ.UTableName = "V_Info_ZYQ";
            this.ctZYQ.UWhereFormat = "AND (c_Code LIKE \'%{0}%\' OR c_Name LIKE \'%{0}%\')";
            // 
            // txtQty
            // 
            this.txtQty.CtColumnCode = "i_Qty";
            this.txtQty.CtColumnName = "";
            this.txtQty.CtEnable = true;
            this.txtQty.CtOrderIndex = 1;
            this.txtQty.CtReadOnly = false;
            this.txtQty.CtText = "";
            this.txtQty.CtTextColor = System.Drawing.SystemColors.WindowText;
            this.txtQty.CtTitle = "标签数量";
            this.txtQty.CtValue = "";
            this.txtQty.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_数字;
            this.txtQty.Location = new System.Drawing.Point(7, 108);
            this.txtQty.Name = "txtQty";
            this.txtQty.Size = new System.Drawing.Size(240, 21);
            this.txtQty.TabIndex = 27;
            this.txtQty.UStyle = true;
            this.txtQty.UStyle_1_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtQty.UStyle_1_Width = 60;
            this.txtQty.UStyle_2_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtQty.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.txtQty.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            this.txtQty.UTableColumn = "c_Code";
            this.txtQty.UTableName = "";
            this.txtQty.UWhereFormat = " AND c_Code LIKE \'%{0}%\'";
            // 
            // ctSup
            // 
            this.ctSup.CtColumnCode = "c_SupCode";
            this.ctSup.CtColumnName = "c_SupName";
            this.ctSup.CtColumnSelectCode = "c_Code";
            this.ctSup.CtColumnSelectName = "c_Name";
            this.ctSup.CtDataRow = null;
            this.ctSup.CtEnable = true;
            this.ctSup.CtOrderIndex = 1;
            this.ctSup.CtReadOnly = true;
            this.ctSup.CtRightCheck = "";
            this.ctSup.CtText = "";
            this.ctSup.CtTextColor = System.Drawing.SystemColors.WindowText;
            this.ctSup.CtTitle = "供 应 商";
            this.ctSup.CtValue = "";
            this.ctSup.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.ctSup.FSelect = null;
            this.ctSup.Location = new System.Drawing.Point(502, 33);
            this.ctSup.Name = "ctSup";
            this.ctSup.Size = new System.Drawing.Size(475, 30);
            this.ctSup.TabIndex = 28;
            this.ctSup.UAutoDataLoad = true;
            this.ctSup.UColumnOrder = "c_Code";
            this.ctSup.UFilterFormat = "";
            this.ctSup.UIsDefForm = false;
            this.ctSup.UIsInput = false;
            this.ctSup.UIsOnlyCode = false;
            this.ctSup.UPageCount = 0;
            this.ctSup.UStyle = false;
            this.ctSup.UStyle_1_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ctSup.UStyle_1_Width = 53;
            this.ctSup.UStyle_2_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ctSup.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.ctSup.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            this.ctSup.UTableName = "V_Info_Sup";
            this.ctSup.UWhereFormat = "AND (c_Code LIKE \'%{0}%\' OR c_Name LIKE \'%{0}%\')";
            // 
            // txtSX
            // 
            this.txtSX.CtColumnCode = "c_SX";
            this.txtSX.CtColumnName = "";
            this.txtSX.CtEnable = true;
            this.txtSX.CtOrderIndex = 1;
            this.txtSX.CtReadOnly = false;
            this.txtSX.CtText = "";
            this.txtSX.CtTextColor = System.Drawing.SystemColors.WindowText;
            this.txtSX.CtTitle = "色    系";
            this.txtSX.CtValue = "";
            this.txtSX.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.txtSX.Location = new System.Drawing.Point(741, 74);
            this.txtSX.Name = "txtSX";
            this.txtSX.Size = new System.Drawing.Size(240, 21);
            this.txtSX.TabIndex = 29;
            this.txtSX.UStyle = true;
            this.txtSX.UStyle_1_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSX.UStyle_1_Width = 60;
            this.txtSX.UStyle_2_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSX.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.txtSX.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            this.txtSX.UTableColumn = "c_Code";
            this.txtSX.UTableName = "";
            this.txtSX.UWhereFormat = " AND c_Code LIKE \'%{0}%\'";
            // 
            // ctBar_Goods_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtSX);
            this.Controls.Add(this.ctSup);
            this.Controls.Add(this.txtQty);
            this.Controls.Add(this.ctZYQ);
            this.Controls.Add(this.ctCSJ);
            this.Controls.Add(this.ctYS);
            this.Controls.Add(this.ctGoods);
            this.Controls.Add(this.ctDate);
            this.Controls.Add(this.ctStatus);
            this.Controls.Add(this.txtCreateDate);
            this.Controls.Add(this.txtCreateMan);
            this.Controls.Add(this.txtCode);
            this.Name = "ctBar_Goods_Main";
            this.Size = new System.Drawing.Size(1086, 146);
            this.ResumeLayout(false);

        }
    }

}
