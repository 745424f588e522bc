/*
 * Binds data-entry controls to data. CtPanel_Data_One walks its nested CtData controls and copies
 * values between them and a single DataRow, matching on each control's CtColumnCode and
 * CtColumnName. CtPanel_Data_More_1 binds a DataTable to a grid, with a toolbar above it and an
 * optional row-count footer below. Callers set DataSource first and then call DataLoad; DataSave
 * pushes edits back into the same row or table and leaves storing them to the caller. Subclasses
 * add buttons through InitButton and grid column setup through DataLoad_ColumnSet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CommonAll.CommonFun;
using DevComponents.DotNetBar;

namespace CommonAll.MyControl
{
    /// <summary>
    /// 单行数据面板：DataLoad 按 CtColumnCode/CtColumnName 把 DataSource 的值填入其中的数据控件，DataSave 写回
    /// </summary>
    [DesignerCategory("Code")]
    public class CtPanel_Data_One : UserControl
    {
        public DataRow DataSource { get; set; }
        public StyleVersion UStyleVersion { get; set; }

        /// <summary>
        /// Walks the control tree depth-first in Controls order; a CtData is yielded without
        /// searching its own children, and any other control is searched recursively.
        /// </summary>
        private IEnumerable<CtData> CtDataList(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is CtData) yield return (CtData)c;
                else foreach (CtData d in CtDataList(c)) yield return d;
            }
        }

        private bool HasColumn(string column)
        {
            // A blank column name means the control is not bound on that side; DataSource must
            // already be set, or this throws.
            return !string.IsNullOrEmpty(column) && DataSource.Table.Columns.Contains(column);
        }

        public virtual void DataLoad()
        {
            foreach (CtData ct in CtDataList(this))
            {
                // CtColumnCode supplies the stored value and CtColumnName the display text, so a
                // picker bound to c_SupCode and c_SupName shows the name while keeping the code.
                if (HasColumn(ct.CtColumnCode)) ct.CtValue = DataSource[ct.CtColumnCode];
                if (HasColumn(ct.CtColumnName)) ct.CtText = BizDataConvert.ToString(DataSource[ct.CtColumnName]);
            }
        }

        public virtual void DataSave()
        {
            foreach (CtData ct in CtDataList(this))
            {
                if (HasColumn(ct.CtColumnCode)) SetValue(ct.CtColumnCode, ct.CtValue);
                if (HasColumn(ct.CtColumnName)) SetValue(ct.CtColumnName, ct.CtText);
            }
        }

        /// <summary>
        /// 按列类型写入；原为空、控件也为空的保持为空
        /// </summary>
        private void SetValue(string column, object value)
        {
            string text = BizDataConvert.ToString(value);
            // Example of a cleared field: a string column holding "abc" becomes "", while an Int32
            // or date column becomes DBNull.
            if (text == "")
            {
                if (DataSource[column] != DBNull.Value && DataSource.Table.Columns[column].DataType == typeof(string)) DataSource[column] = "";
                else DataSource[column] = DBNull.Value;
                return;
            }
            // Non-empty text is converted to the column's type, so "12" going into an Int32 column
            // stores 12; text that does not parse makes Convert.ChangeType throw.
            DataSource[column] = Convert.ChangeType(text, DataSource.Table.Columns[column].DataType);
        }
    }

    /// <summary>
    /// 多行数据面板：工具栏、表格，DataSource 为数据表
    /// </summary>
    [DesignerCategory("Code")]
    public class CtPanel_Data_More_1 : UserControl
    {
        protected Bar barMain = new Bar();
        protected PanelEx panBt = new PanelEx { Dock = DockStyle.Bottom, Height = 28 };
        protected DataGridView grdList = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
        private readonly Label lblSum = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
        private bool buttonsReady;

        public CtPanel_Data_More_1()
        {
            // Controls added later sit behind earlier ones and are docked first, so the bar and
            // the bottom strip take their edges before the grid fills what is left.
            Controls.Add(grdList);
            Controls.Add(panBt);
            Controls.Add(barMain);
            panBt.Controls.Add(lblSum);
        }

        public DataTable DataSource { get; set; }
        public StyleVersion UStyleVersion { get; set; }

        /// <summary>
        /// 底栏显示行数
        /// </summary>
        public bool IsShowCellSum { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The guard means toolbar buttons are added only once per instance, even if OnLoad
            // runs again.
            if (buttonsReady) return;
            buttonsReady = true;
            InitButton();
        }

        protected virtual void InitButton()
        {
        }

        public virtual void DataLoad()
        {
            // Binding the DefaultView means any sort or filter on it decides which rows the grid
            // shows; a null table clears the grid.
            grdList.DataSource = DataSource == null ? null : DataSource.DefaultView;
            DataLoad_ColumnSet();
            // Counts the grid rows after binding, so 12 visible rows show 合计: 12; the label is
            // blank when the flag is off or there is no table.
            lblSum.Text = IsShowCellSum && DataSource != null ? "合计: " + grdList.Rows.Count : "";
        }

        public virtual void DataSave()
        {
            // Commits a cell still being edited into its bound row before the caller saves the
            // table.
            grdList.EndEdit();
        }

        public virtual void DataLoad_ColumnSet()
        {
        }
    }
}
