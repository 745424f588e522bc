using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CommonAll.GridTools
{
    /// <summary>
    /// 表格工具
    /// </summary>
    public static class BizCommon
    {
        public const string ColumnSelect = "IsSelect";

        /// <summary>
        /// 绑定的数据表
        /// </summary>
        public static DataTable GridTable(DataGridView grid)
        {
            DataView dv = grid.DataSource as DataView;
            return dv != null ? dv.Table : grid.DataSource as DataTable;
        }

        /// <summary>
        /// 加选择列：数据表中的勾选列，放在第一列
        /// </summary>
        public static void AddColumnChk_IsSelect(DataGridView grid)
        {
            DataTable dt = GridTable(grid);
            if (dt == null) return;
            if (!dt.Columns.Contains(ColumnSelect))
            {
                dt.Columns.Add(ColumnSelect, typeof(bool)).DefaultValue = false;
                foreach (DataRow dr in dt.Rows) dr[ColumnSelect] = false;
                dt.AcceptChanges();
            }
            // A column left from an earlier binding stays bound to nothing: the column is made anew.
            if (grid.Columns.Contains(ColumnSelect)) grid.Columns.Remove(ColumnSelect);
            DataGridViewColumn col = new DataGridViewCheckBoxColumn { Name = ColumnSelect, DataPropertyName = ColumnSelect };
            grid.Columns.Add(col);
            col.Visible = true;
            col.ReadOnly = false;
            col.HeaderText = "选择";
            col.DisplayIndex = 0;
            grid.ReadOnly = false;
        }

        /// <summary>
        /// 勾选的行（显示中的）
        /// </summary>
        public static List<DataRow> GetSelectRowList(DataGridView grid)
        {
            grid.EndEdit();
            DataTable dt = GridTable(grid);
            if (dt == null || !dt.Columns.Contains(ColumnSelect)) return null;
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem as DataRowView)
                .Where(v => v != null && true.Equals(v.Row[ColumnSelect])).Select(v => v.Row).ToList();
        }

        /// <summary>
        /// 当前行，无则 null
        /// </summary>
        public static DataRow GridSelectRow(DataGridView grid)
        {
            DataRowView v = grid.CurrentRow == null ? null : grid.CurrentRow.DataBoundItem as DataRowView;
            return v == null ? null : v.Row;
        }

        private static string StyleFile(string key)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Model", "GridStyle", key + ".txt");
        }

        /// <summary>
        /// 保存列顺序、宽度、显示
        /// </summary>
        public static void StyleSave(DataGridView grid, string key)
        {
            string file = StyleFile(key);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllLines(file, grid.Columns.Cast<DataGridViewColumn>()
                .Select(c => string.Join("\t", c.Name, c.DisplayIndex, c.Width, c.Visible)));
        }

        /// <summary>
        /// 取消保存的格式
        /// </summary>
        public static void StyleReset(DataGridView grid, string key)
        {
            File.Delete(StyleFile(key));
            grid.AutoResizeColumns();
        }

        /// <summary>
        /// 恢复保存的格式
        /// </summary>
        public static void StyleLoad(DataGridView grid, string key)
        {
            string file = StyleFile(key);
            if (!File.Exists(file)) return;
            List<string[]> lines = File.ReadAllLines(file).Select(l => l.Split('\t')).Where(p => p.Length == 4 && grid.Columns.Contains(p[0])).ToList();
            foreach (string[] p in lines.OrderBy(p => int.Parse(p[1])))
            {
                DataGridViewColumn col = grid.Columns[p[0]];
                col.DisplayIndex = Math.Min(int.Parse(p[1]), grid.Columns.Count - 1);
                col.Width = int.Parse(p[2]);
                col.Visible = bool.Parse(p[3]);
            }
        }
    }
}
