/*
 * Header panel for the package barcode bill. It builds its bound fields in code, each at a fixed
 * position and tied to one column of the main row that CtPanel_Data_One loads and saves. Only the
 * memo and the label quantity are editable, and ctSup, txtMemo and txtQty are public so the bill
 * form can read them.
 */
using CommonAll.CommonFun;
using CommonAll.MyControl;

namespace Model.BillList.Package
{
    /// <summary>
    /// 包装条码单表头：供应商、包装说明、标签数量
    /// </summary>
    public class ctBar_Package_Main : CtPanel_Data_One
    {
        private CtData_Txt txtCode;
        private CtData_Date ctDate;
        private CtData_Txt txtCreateMan;
        private CtData_Txt txtCreateDate;
        private CtData_Label ctStatus;
        public CtData_Select_Table ctSup;
        public CtData_Txt txtMemo;
        public CtData_Txt txtQty;

        public ctBar_Package_Main()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the settings every field shares, a 21-pixel height and the V3 style, and returns
        /// the same control so each field is created and configured in one expression.
        /// </summary>
        private static T Field<T>(T ct, string column, string title, bool readOnly, int x, int y, int width) where T : CtData
        {
            ct.CtColumnCode = column;
            ct.CtTitle = title;
            ct.CtReadOnly = readOnly;
            ct.Location = new System.Drawing.Point(x, y);
            ct.Size = new System.Drawing.Size(width, 21);
            ct.UStyleVersion = StyleVersion.V3_常规风格;
            return ct;
        }

        /// <summary>
        /// Fields sit in three rows, at y 6, 33 and 60. ctSup also writes c_SupName as its text,
        /// and txtQty is numeric because the bill form reads it as a count.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.txtCode = Field(new CtData_Txt(), "c_Code", "单据编号", true, 7, 6, 240);
            this.ctDate = Field(new CtData_Date(), "d_Date", "单据日期", true, 253, 6, 235);
            this.txtCreateMan = Field(new CtData_Txt(), "c_CreateMan", "制 单 人", true, 494, 6, 240);
            this.txtCreateDate = Field(new CtData_Txt(), "CreateDate", "制单时间", true, 740, 6, 240);
            this.ctStatus = Field(new CtData_Label(), "BillStatus", "", true, 1001, 6, 64);
            this.ctStatus.UFont = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold);
            this.ctSup = Field(new CtData_Select_Table(), "c_SupCode", "供 应 商", true, 7, 33, 481);
            this.ctSup.CtColumnName = "c_SupName";
            this.ctSup.UTableName = "V_Info_Sup";
            this.ctSup.UWhereFormat = "AND (c_Code LIKE '%{0}%' OR c_Name LIKE '%{0}%')";
            this.txtMemo = Field(new CtData_Txt(), "c_Memo", "包装说明", false, 494, 33, 486);
            this.txtQty = Field(new CtData_Txt(), "i_Qty", "标签数量", false, 7, 60, 240);
            this.txtQty.CtValueType = DataValueType._数据类型_数字;
            this.Controls.AddRange(new System.Windows.Forms.Control[] { txtQty, txtMemo, ctSup, ctStatus, txtCreateDate, txtCreateMan, ctDate, txtCode });
            this.Name = "ctBar_Package_Main";
            this.Size = new System.Drawing.Size(1086, 90);
            this.ResumeLayout(false);
        }
    }
}
