/*
 * A picker control and its dialog. CtData_Select_Table shows a text box with a "..." button, which
 * opens FrmSelect_Table. The dialog queries the table with UWhereFormat filled from the typed
 * filter, shows only the code and name columns, and hands back the chosen row. The control then
 * stores the code in CtValue, the name in CtText and the row in CtDataRow, and raises
 * u_InputFinsh. The text box shows the name when there is one, otherwise the code.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CommonAll.CommonFun;

namespace CommonAll.MyControl
{
    /// <summary>
    /// 选择：从表（视图）UTableName 中挑一行，按 UWhereFormat 以键入的文字过滤；选中后设编码、名称与 CtDataRow
    /// </summary>
    public class CtData_Select_Table : CtData
    {
        private readonly Panel panInput = new Panel { Dock = DockStyle.Fill };
        private readonly Button btnSelect = new Button { Text = "...", Dock = DockStyle.Right, Width = 24 };
        private string ctText = "";

        public CtData_Select_Table()
        {
            // txtInput is placed in the panel rather than on the control, because InputControl
            // returns the panel and the base constructor adds that. The Fill box is added before
            // the right-docked button, so the button docks first.
            panInput.Controls.Add(txtInput);
            panInput.Controls.Add(btnSelect);
            btnSelect.Click += (s, e) => SelectRow();
        }

        protected override Control InputControl
        {
            get { return panInput; }
        }

        /// <summary>
        /// These column names are read from the picked row and are the only columns the dialog
        /// shows.
        /// </summary>
        public string CtColumnSelectCode { get; set; } = "c_Code";
        public string CtColumnSelectName { get; set; } = "c_Name";
        public DataRow CtDataRow { get; set; }
        public string CtRightCheck { get; set; }
        public Form FSelect { get; set; }
        public bool UAutoDataLoad { get; set; }
        public string UColumnOrder { get; set; } = "c_Code";
        public string UFilterFormat { get; set; }
        public bool UIsDefForm { get; set; }
        public bool UIsInput { get; set; }
        public bool UIsOnlyCode { get; set; }
        public int UPageCount { get; set; }

        /// <summary>
        /// 值为编码，显示为名称
        /// </summary>
        private string ctValue = "";

        public override object CtValue
        {
            get { return ctValue; }
            set
            {
                // Setting only the code leaves any earlier name in ctText, and that name stays
                // displayed, so set CtText as well when the code changes.
                ctValue = BizDataConvert.ToString(value);
                ShowText();
            }
        }

        public override string CtText
        {
            get { return ctText; }
            set
            {
                ctText = value ?? "";
                ShowText();
            }
        }

        private void ShowText()
        {
            // A value "A01" with empty text shows "A01", and once a name is set the name is shown
            // instead.
            txtInput.Text = ctText != "" ? ctText : ctValue;
        }

        /// <summary>
        /// 打开选择窗口
        /// </summary>
        public void SelectRow()
        {
            // Spaces are removed from the title for the dialog caption.
            using (FrmSelect_Table f = new FrmSelect_Table(CtTitle.Replace(" ", ""), UTableName, UWhereFormat, UColumnOrder, CtColumnSelectCode, CtColumnSelectName))
            {
                // A cancel, or OK with no row, changes nothing and raises no event.
                if (f.ShowDialog(FindForm()) != DialogResult.OK || f.SelectRow == null) return;
                CtDataRow = f.SelectRow;
                // The code is set through the field, so the CtText setter below refreshes the
                // display once, with both values already updated.
                ctValue = BizDataConvert.ToString(f.SelectRow[CtColumnSelectCode]);
                CtText = BizDataConvert.ToString(f.SelectRow[CtColumnSelectName]);
                InputFinish();
            }
        }
    }

    /// <summary>
    /// 选择窗口：键入文字回车过滤，双击或确定选中
    /// </summary>
    public class FrmSelect_Table : Form
    {
        private readonly TextBox txtFilter = new TextBox { Name = "txtFilter", Dock = DockStyle.Top };
        private readonly DataGridView grdList = new DataGridView
        {
            Name = "grdList", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false
        };
        private readonly Button btnOK = new Button { Name = "btnOK", Text = "确定", Dock = DockStyle.Bottom };
        private readonly string table, whereFormat, order, codeColumn, nameColumn;

        public DataRow SelectRow { get; private set; }

        public FrmSelect_Table(string title, string table, string whereFormat, string order, string codeColumn, string nameColumn)
        {
            this.table = table;
            this.whereFormat = whereFormat ?? "";
            // An empty order falls back to the code column.
            this.order = string.IsNullOrEmpty(order) ? codeColumn : order;
            this.codeColumn = codeColumn;
            this.nameColumn = nameColumn;
            Text = "选择" + title;
            Size = new Size(420, 420);
            StartPosition = FormStartPosition.CenterParent;
            // The Fill grid is added first. The top text box and bottom button dock before it, and
            // the grid fills what remains.
            Controls.Add(grdList);
            Controls.Add(txtFilter);
            Controls.Add(btnOK);
            txtFilter.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) DataLoad(); };
            // RowIndex -1 is the header row, so a double-click there is ignored.
            grdList.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Pick(); };
            btnOK.Click += (s, e) => Pick();
            // The first query runs on Load, with an empty filter.
            Load += (s, e) => DataLoad();
        }

        private void DataLoad()
        {
            // whereFormat is a fragment with a {0} placeholder for the typed text, whose quotes
            // SQLFormat doubles. For example, " AND c_Name LIKE '%{0}%'" with ab gives WHERE 1=1
            // AND c_Name LIKE '%ab%' ORDER BY c_Code. With an empty format, WHERE 1=1 still leaves
            // valid SQL.
            string sql = "SELECT * FROM " + table + " WHERE 1=1 " + BizString.SQLFormat(whereFormat, txtFilter.Text.Trim()) + " ORDER BY " + order;
            grdList.DataSource = DataDB.BizCommon.SQLSearch(sql).Tables[0];
            foreach (DataGridViewColumn c in grdList.Columns)
            {
                // The other columns are hidden but stay in the DataRow that is handed back.
                c.Visible = c.Name == codeColumn || c.Name == nameColumn;
                // Every column other than the code column gets the header 名称, hidden ones
                // included.
                c.HeaderText = c.Name == codeColumn ? "编码" : "名称";
            }
        }

        private void Pick()
        {
            SelectRow = GridTools.BizCommon.GridSelectRow(grdList);
            if (SelectRow == null) return;
            // Setting DialogResult closes the modal dialog. btnOK sets none of its own, so nothing
            // closes while there is no current row.
            DialogResult = DialogResult.OK;
        }
    }
}
