/*
 * Drives list screens' toolbar buttons end to end. Each test seeds rows with SQL and opens a list
 * through FrmMain.OpenForm. It then passes a prefix of the seeded values to Ui.Enter on a filter
 * control, so the assertions expect only the seeded rows. Next it clicks toolbar captions and
 * checks the grid, the rows GridTools.GetSelectRowList returns, the clipboard, an exported file or
 * print lines. Printed sets GRPRO_PRINT_LOG to a temporary file while one action runs and returns
 * that file's lines. The layout test opens one list three times, and each later open checks what
 * the earlier one saved or reset.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonAll.MyControl;
using Model;
using Xunit;
using Db = CommonAll.DataDB.BizCommon;
using GridTools = CommonAll.GridTools.BizCommon;

namespace Tests
{
    public class GridToolbarTests
    {
        /// <summary>
        /// Every list form in these tests is expected to name its grid grdList.
        /// </summary>
        private static DataGridView Grid(Form f)
        {
            return Ui.Get<DataGridView>(f, "grdList");
        }

        /// <summary>
        /// Returns one column of every row as strings, in grid order; Convert.ToString turns a null
        /// cell into "", so empty values compare as empty strings.
        /// </summary>
        private static string[] Column(DataGridView g, string name)
        {
            return g.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[name].Value)).ToArray();
        }

        /// <summary>
        /// Runs one action with GRPRO_PRINT_LOG pointing at a fresh temporary file and returns the
        /// lines found there afterwards.
        /// </summary>
        private static string[] Printed(Action print)
        {
            // GetTempFileName creates the file empty, so if the action writes nothing ReadAllLines
            // returns an empty array rather than throwing.
            string log = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("GRPRO_PRINT_LOG", log);
            try
            {
                print();
                return File.ReadAllLines(log);
            }
            finally
            {
                // The variable is cleared before the file is deleted, and in finally, so a failing
                // print or assertion never leaves later tests writing to a deleted path.
                Environment.SetEnvironmentVariable("GRPRO_PRINT_LOG", null);
                File.Delete(log);
            }
        }

        [Fact]
        public void FindTicksAndPrintActOnTheRows()
        {
            // All three creators start with "gt", so the "gt" filter below must yield exactly
            // these three rows.
            Db.SQLSearchNo("INSERT INTO T_QTCK_Main (c_Code, d_Date, c_CreateMan) VALUES ('GT-1', NOW(), 'gt甲'), ('GT-2', NOW(), 'gt乙'), ('GT-3', NOW(), 'gt丙')");
            Ui.Run(() =>
            {
                Form f = FrmMain.OpenForm("Model.BillList.QTCK.FrmList_QTCK");
                DataGridView g = Grid(f);
                Ui.Enter(Ui.Get<CtData>(f, "txtCreateMan"), "gt");
                Assert.Equal(3, g.Rows.Count);

                // The 查找 dialog gets gt乙 and OK; the next assertion expects the grid's current row
                // to have moved to the matching row.
                Ui.Dialogs(() => Ui.Click(f, "查找"), d => { Ui.Find<TextBox>(d, "txtInput").Text = "gt乙"; d.DialogResult = DialogResult.OK; });
                Assert.Equal("gt乙", g.CurrentRow.Cells["c_CreateMan"].Value);

                Ui.Click(f, "全选");
                Assert.Equal(3, GridTools.GetSelectRowList(g).Count);

                // With all three rows ticked, the print log must hold one line per row, and the
                // second line must carry the second seeded row's creator.
                string[] lines = Printed(() => Ui.Click(f, "打印"));
                Assert.Equal(3, lines.Length);
                Assert.Contains("制单人=gt乙", lines[1]);
                f.Close();
            });
        }

        [Fact]
        public void FilterInvertCopyAndExport()
        {
            // Two of the three rows share gc甲, which gives the value filter below two hits.
            Db.SQLSearchNo("INSERT INTO T_CGRK_Main (c_Code, d_Date, c_CreateMan) VALUES ('GC-1', NOW(), 'gc甲'), ('GC-2', NOW(), 'gc乙'), ('GC-3', NOW(), 'gc甲')");
            Ui.Run(() =>
            {
                Form f = FrmMain.OpenForm("Model.BillList.CGRK.FrmList_CGRK");
                DataGridView g = Grid(f);
                Ui.Enter(Ui.Get<CtData>(f, "txtCreateMan"), "gc");
                // 过滤 is expected to keep rows equal to the current cell's value, so the current
                // cell is placed on a gc甲 cell first.
                g.CurrentCell = g.Rows.Cast<DataGridViewRow>().First(r => "gc甲".Equals(r.Cells["c_CreateMan"].Value)).Cells["c_CreateMan"];

                Ui.Click(f, "过滤");
                Assert.Equal(new[] { "gc甲", "gc甲" }, Column(g, "c_CreateMan"));
                Ui.Click(f, "取消过滤");
                Assert.Equal(3, g.Rows.Count);

                // Only the first row is ticked; 反选 must then leave rows 2 and 3 selected, which is
                // every code except the first.
                g.Rows[0].Cells["IsSelect"].Value = true;
                Ui.Click(f, "反选");
                Assert.Equal(Column(g, "c_Code").Skip(1), GridTools.GetSelectRowList(g).Select(r => r["c_Code"].ToString()));

                g.CurrentCell = g.Rows[2].Cells["c_CreateMan"];
                Ui.Click(f, "复制");
                // 复制 must put the current cell's value, here the third row's creator, on the
                // clipboard.
                Assert.Contains(g.Rows[2].Cells["c_CreateMan"].Value.ToString(), Clipboard.GetText());

                string file = Path.Combine(Path.GetTempPath(), "gc-export.csv");
                // The old export is removed first so the file read below can only come from this
                // click; File.Delete does not throw when the file is absent.
                File.Delete(file);
                Ui.Dialogs(() => Ui.Click(f, "导出EXCEL"), d =>
                {
                    // The save dialog is found by its default file name 采购入库.csv, which is
                    // replaced with the temp path before Save is pressed.
                    d.Controls.OfType<ComboBox>().First(c => c.Text == "采购入库.csv").Text = file;
                    d.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
                });
                string[] csv = File.ReadAllLines(file);
                Assert.Equal("用友单号,单据日期,单据状态,制单人,包装,存货", csv[0]);
                // One header line plus the three filtered rows gives four lines.
                Assert.Equal(4, csv.Length);
                f.Close();
            });
        }

        [Fact]
        public void LayoutIsSavedRestoredAndForgotten()
        {
            Db.SQLSearchNo("INSERT INTO T_BarCode_Package_Main (c_Code, d_Date, c_CreateMan, c_SupName, c_Memo, i_Qty) VALUES ('GP-1', NOW(), 'admin', 'gp供应商', '纸箱', 2)");
            const string list = "Model.BillList.BarCode.Package.FrmList_BarCode_Package";
            // Each open filters on the seeded supplier, so all three opens show the same single
            // row.
            Func<Form> open = () =>
            {
                Form form = FrmMain.OpenForm(list);
                Ui.Enter(Ui.Get<CtData>(form, "txtSup"), "gp供应商");
                return form;
            };
            Ui.Run(() =>
            {
                Form f = open();
                DataGridView g = Grid(f);
                Ui.Dialogs(() => Ui.Click(f, "列设置"), d =>
                {
                    CheckedListBox l = Ui.Find<CheckedListBox>(d, "lstColumns");
                    // Unticking 包装说明 in the column dialog is expected to hide the c_Memo column.
                    l.SetItemChecked(l.Items.IndexOf("包装说明"), false);
                    d.DialogResult = DialogResult.OK;
                });
                Assert.False(g.Columns["c_Memo"].Visible);
                g.Columns["c_SupName"].Width = 151;
                g.Columns["i_Qty"].DisplayIndex = 1;
                // The hidden memo, width 151 and DisplayIndex 1 are all saved here; 显示细节 must then
                // show the supplier but leave out the hidden memo text.
                Ui.Click(f, "保存格式");
                string detail = Ui.Dialogs(() => Ui.Click(f, "显示细节")).Single();
                Assert.Contains("供应商: gp供应商", detail);
                Assert.DoesNotContain("纸箱", detail);
                f.Close();

                // A fresh form must come back with the saved hidden column, width and order.
                f = open();
                g = Grid(f);
                Assert.False(g.Columns["c_Memo"].Visible);
                Assert.Equal(151, g.Columns["c_SupName"].Width);
                Assert.Equal(1, g.Columns["i_Qty"].DisplayIndex);
                // After 列宽重置, the third open must show c_Memo again, so the reset discards the
                // saved layout.
                Ui.Click(f, "列宽重置");
                f.Close();

                f = open();
                Assert.True(Grid(f).Columns["c_Memo"].Visible);
                f.Close();
            });
        }

        [Fact]
        public void PreviewSeparatorAndRefresh()
        {
            Db.SQLSearchNo("INSERT INTO B_Info_Dep (c_Code, c_Name) VALUES ('GD-1', 'gd部门')");
            Ui.Run(() =>
            {
                Form f = FrmMain.OpenForm("Model.BaseInfo.Dep.FrmList_Dep");
                Ui.Enter(Ui.Get<CtData>(f, "txtName"), "GD-");
                // Preview writes one tab-separated line starting with "preview", with header=value
                // pairs and empty values for unset fields.
                Assert.Equal(new[] { "preview\t编码=GD-1\t名称=gd部门\t备注=\t制单人=\t制单时间=" }, Printed(() => Ui.Click(f, "打印预览")));
                f.Close();

                f = FrmMain.OpenForm("Model.BaseInfo.Sup.FrmList_Sup");
                // The supplier list's toolbar must hold exactly one ToolStripSeparator.
                Assert.Single(Ui.Find<DevComponents.DotNetBar.Bar>(f).Items.OfType<ToolStripSeparator>());
                f.Close();

                f = FrmMain.OpenForm("Model.BaseInfo.CSJ.FrmList_CSJ");
                // The row is inserted after the form has loaded, so GS-1 can only appear if 刷新
                // reloads from the database.
                Db.SQLSearchNo("INSERT INTO B_Info_CSJ (c_Code, c_Name) VALUES ('GS-1', 'gs出水距')");
                Ui.Click(f, "刷新");
                Assert.Contains("GS-1", Column(Grid(f), "c_Code"));
                f.Close();
            });
        }
    }
}
