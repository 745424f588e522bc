/*
 * Builds DotNetBar toolbar buttons for a DataGridView and carries out their actions. A button
 * added by enum is labelled with the enum name and, on click, runs GridAction. GridAction ends any
 * edit, finds the bound table and current row through GridTools.BizCommon, then dispatches: find,
 * tick, filter, CSV export, report printing, layout save/reset, column choice, copy or detail
 * display. Row-reading actions use the visible columns in display order, leave out the selection
 * column, and read each cell's formatted text. The grid's Tag is the key under which its layout is
 * saved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using grproLib;

namespace CommonAll.CommonFun
{
    /// <summary>
    /// 工具栏
    /// </summary>
    public static class BizToolBar
    {
        public static ButtonItem AddButton(Bar bar, Image image, string text)
        {
            ButtonItem item = new ButtonItem(text, image);
            bar.Items.Add(item);
            return item;
        }

        /// <summary>
        /// 表格按钮：点击时作用于表格；分隔符不是按钮，返回 null
        /// </summary>
        public static ButtonItem AddButton(Bar bar, ToolBarButtons button, DataGridView grid)
        {
            if (button == ToolBarButtons.分隔符)
            {
                bar.Items.Add(new ToolStripSeparator());
                return null;
            }
            ButtonItem item = AddButton(bar, null, button.ToString());
            // 刷新 gets no handler here, so the caller must attach its own Click to the returned
            // item. Every other button runs GridAction with its own enum value captured.
            if (button != ToolBarButtons.刷新) item.Click += (s, e) => GridAction(button, grid);
            return item;
        }

        private static List<DataGridViewColumn> VisibleColumns(DataGridView grid)
        {
            // Ordering by DisplayIndex makes copied, exported and printed text follow the
            // on-screen column order rather than the order of the Columns collection.
            return grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible && c.Name != GridTools.BizCommon.ColumnSelect)
                .OrderBy(c => c.DisplayIndex).ToList();
        }

        private static string Cell(DataGridViewRow row, DataGridViewColumn col)
        {
            // FormattedValue is the text the grid displays, with formats applied, so searching and
            // exporting match what the user sees.
            return BizDataConvert.ToString(row.Cells[col.Index].FormattedValue);
        }

        private static void GridAction(ToolBarButtons button, DataGridView grid)
        {
            // EndEdit first commits a pending cell edit, such as a check box just ticked, before
            // any rows are read.
            grid.EndEdit();
            DataTable dt = GridTools.BizCommon.GridTable(grid);
            DataRow current = GridTools.BizCommon.GridSelectRow(grid);
            string key = BizDataConvert.ToString(grid.Tag);
            switch (button)
            {
                case ToolBarButtons.查找:
                    Find(grid);
                    break;
                case ToolBarButtons.全选:
                case ToolBarButtons.反选:
                    // Works only when the table has the selection column added by
                    // AddColumnChk_IsSelect. The loop runs over grid rows, so rows hidden by the
                    // current filter keep their ticks.
                    if (dt == null || !dt.Columns.Contains(GridTools.BizCommon.ColumnSelect)) return;
                    foreach (DataGridViewRow r in grid.Rows)
                    {
                        DataRow dr = ((DataRowView)r.DataBoundItem).Row;
                        // 全选 sets every row to true. 反选 sets true exactly where the cell is not
                        // already true, so DBNull counts as unticked and becomes ticked.
                        dr[GridTools.BizCommon.ColumnSelect] = button == ToolBarButtons.全选 || !true.Equals(dr[GridTools.BizCommon.ColumnSelect]);
                    }
                    break;
                case ToolBarButtons.过滤:
                    if (current == null || grid.CurrentCell == null || dt == null) return;
                    // DataPropertyName maps the grid column to its table column. An unbound column
                    // fails the Contains test below, and nothing is filtered.
                    string column = grid.Columns[grid.CurrentCell.ColumnIndex].DataPropertyName;
                    if (!dt.Columns.Contains(column)) return;
                    // Each filter adds to the existing expression with AND, so repeated clicks
                    // narrow the view. 取消过滤 removes all of them at once.
                    dt.DefaultView.RowFilter = FilterText(dt.DefaultView.RowFilter, column, current[column]);
                    break;
                case ToolBarButtons.取消过滤:
                    if (dt != null) dt.DefaultView.RowFilter = "";
                    break;
                case ToolBarButtons.导出EXCEL:
                    Export(grid);
                    break;
                case ToolBarButtons.打印:
                case ToolBarButtons.打印预览:
                    Print(grid, button == ToolBarButtons.打印预览);
                    break;
                case ToolBarButtons.保存格式:
                    GridTools.BizCommon.StyleSave(grid, key);
                    break;
                case ToolBarButtons.列宽重置:
                    GridTools.BizCommon.StyleReset(grid, key);
                    break;
                case ToolBarButtons.列设置:
                    ColumnSet(grid);
                    break;
                case ToolBarButtons.复制:
                    if (grid.CurrentRow == null) return;
                    // The row is copied as one tab-separated line, which spreadsheets paste into
                    // adjacent cells.
                    Clipboard.SetText(string.Join("\t", VisibleColumns(grid).Select(c => Cell(grid.CurrentRow, c))));
                    break;
                case ToolBarButtons.显示细节:
                    if (grid.CurrentRow == null) return;
                    BizMessage.ShowInfoMessage(string.Join(Environment.NewLine, VisibleColumns(grid).Select(c => c.HeaderText + ": " + Cell(grid.CurrentRow, c))));
                    break;
            }
        }

        /// <summary>
        /// 加一个“列 = 值”的过滤条件
        /// </summary>
        private static string FilterText(string filter, string column, object value)
        {
            string cond;
            // DBNull needs IS NULL because "=" does not match null in a DataView expression. Dates
            // use the #MM/dd/yyyy# invariant form that DataColumn expressions read. Strings are
            // quoted with their quotes doubled. Other values use the invariant culture, so the
            // decimal point is '.'. For example, filter "[c_Type] = 'A'" with Qty = 2.5 gives
            // "[c_Type] = 'A' AND [Qty] = 2.5".
            if (value == DBNull.Value) cond = string.Format("[{0}] IS NULL", column);
            else if (value is DateTime) cond = string.Format("[{0}] = #{1}#", column, ((DateTime)value).ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture));
            else if (value is string) cond = string.Format("[{0}] = '{1}'", column, value.ToString().Replace("'", "''"));
            else cond = string.Format(CultureInfo.InvariantCulture, "[{0}] = {1}", column, value);
            return string.IsNullOrEmpty(filter) ? cond : filter + " AND " + cond;
        }

        /// <summary>
        /// The field is static, so the last search text is shared by every grid and pre-fills the
        /// next prompt.
        /// </summary>
        private static string lastFind = "";

        /// <summary>
        /// 从当前行的下一行起找含该文字的行
        /// </summary>
        private static void Find(DataGridView grid)
        {
            string text = InputText("查找", lastFind);
            // A cancel (null) or empty text stops here, and lastFind changes only when a search is
            // actually run.
            if (string.IsNullOrEmpty(text) || grid.Rows.Count == 0) return;
            lastFind = text;
            List<DataGridViewColumn> cols = VisibleColumns(grid);
            // With no current row, start is -1, so the search begins at row 0.
            int start = grid.CurrentRow == null ? -1 : grid.CurrentRow.Index;
            for (int i = 1; i <= grid.Rows.Count; i++)
            {
                // The index wraps with modulo, so each row is visited once, starting after the
                // current row and ending with the current row itself. With 5 rows and current row
                // 3, the order is 4, 0, 1, 2, 3. Matching is a case-sensitive substring test on
                // the formatted text.
                DataGridViewRow r = grid.Rows[(start + i) % grid.Rows.Count];
                DataGridViewColumn hit = cols.FirstOrDefault(c => Cell(r, c).Contains(text));
                if (hit == null) continue;
                // Setting CurrentCell selects the hit and scrolls it into view.
                grid.CurrentCell = r.Cells[hit.Index];
                return;
            }
            BizMessage.ShowInfoMessage("未找到: " + text);
        }

        private static string InputText(string title, string text)
        {
            using (Form f = new Form { Text = title, Size = new Size(300, 110), StartPosition = FormStartPosition.CenterParent, FormBorderStyle = FormBorderStyle.FixedDialog })
            {
                TextBox txt = new TextBox { Name = "txtInput", Dock = DockStyle.Top, Text = text };
                Button ok = new Button { Name = "btnOK", Text = "确定", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                f.Controls.Add(txt);
                f.Controls.Add(ok);
                f.AcceptButton = ok;
                // Returns null when the dialog is closed without OK, so the caller can tell a
                // cancel from empty input.
                return f.ShowDialog() == DialogResult.OK ? txt.Text : null;
            }
        }

        /// <summary>
        /// 导出显示的列与行（含表头），存为 Excel 可打开的 CSV
        /// </summary>
        private static void Export(DataGridView grid)
        {
            using (SaveFileDialog dlg = new SaveFileDialog { Filter = "CSV (*.csv)|*.csv", FileName = grid.FindForm().Text + ".csv" })
            {
                if (dlg.ShowDialog() != DialogResult.OK) return;
                List<DataGridViewColumn> cols = VisibleColumns(grid);
                List<string> lines = new List<string> { string.Join(",", cols.Select(c => Csv(c.HeaderText))) };
                lines.AddRange(grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(",", cols.Select(c => Csv(Cell(r, c))))));
                // UTF8Encoding(true) writes a UTF-8 byte order mark at the start of the file.
                File.WriteAllLines(dlg.FileName, lines, new UTF8Encoding(true));
            }
        }

        private static string Csv(string text)
        {
            // A field is quoted only when it holds a comma, quote or line break, and inner quotes
            // are doubled. For example, a"b,c becomes "a""b,c".
            return text.IndexOfAny(new[] { ',', '"', '\n', '\r' }) < 0 ? text : "\"" + text.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// 由报表组件打印显示的列与行，每行一条记录
        /// </summary>
        private static void Print(DataGridView grid, bool preview)
        {
            List<DataGridViewColumn> cols = VisibleColumns(grid);
            GridppReport report = new GridppReportClass();
            // The report layout is built as text: one Title line from the form caption, then one
            // Field line per visible column, named by its header. Fields are later looked up by
            // HeaderText, so headers should be distinct.
            report.LoadFromStr("Title=" + grid.FindForm().Text + "\n" + string.Join("\n", cols.Select(c => "Field=" + c.HeaderText)));
            // The rows are supplied in FetchRecord, which the report raises when it needs data.
            // Each grid row is appended and posted as one record.
            report.FetchRecord += () =>
            {
                foreach (DataGridViewRow r in grid.Rows)
                {
                    report.DetailGrid.Recordset.Append();
                    foreach (DataGridViewColumn c in cols) report.FieldByName(c.HeaderText).AsString = Cell(r, c);
                    report.DetailGrid.Recordset.Post();
                }
            };
            if (preview) report.PrintPreview(true);
            else report.Print(true);
        }

        /// <summary>
        /// 列设置：勾选显示的列
        /// </summary>
        private static void ColumnSet(DataGridView grid)
        {
            // Hidden columns are listed so they can be shown again. Only the selection column is
            // left out.
            List<DataGridViewColumn> cols = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Name != GridTools.BizCommon.ColumnSelect)
                .OrderBy(c => c.DisplayIndex).ToList();
            using (Form f = new Form { Text = "列设置", Size = new Size(260, 360), StartPosition = FormStartPosition.CenterParent })
            {
                CheckedListBox lst = new CheckedListBox { Name = "lstColumns", Dock = DockStyle.Fill, CheckOnClick = true };
                foreach (DataGridViewColumn c in cols) lst.Items.Add(c.HeaderText, c.Visible);
                Button ok = new Button { Name = "btnOK", Text = "确定", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                f.Controls.Add(lst);
                f.Controls.Add(ok);
                if (f.ShowDialog() != DialogResult.OK) return;
                // List item i matches cols[i] because the items were added in the same order.
                // Nothing changes when the dialog is cancelled.
                for (int i = 0; i < cols.Count; i++) cols[i].Visible = lst.GetItemChecked(i);
            }
        }
    }
}
