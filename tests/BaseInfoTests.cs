/*
 * Runs the same list-and-form checks over the six simple master-data screens in Screens, plus
 * separate tests for goods, the lookup pickers and BizCommon.DataSave. Each screen's list and set
 * form are found by naming convention from its key. Every test prefixes its codes with a tag and
 * the key, so rows from different screens and tests do not collide. Set-form checks run in the
 * callback passed to Ui.Dialogs, whose returned list is compared with the captions and messages
 * expected. Codes, Cell and Select are internal helpers for reading the grid, reading one database
 * value and choosing a row.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommonAll.MyControl;
using Db = CommonAll.DataDB.BizCommon;
using Model;
using Xunit;

namespace Tests
{
    public class BaseInfoTests
    {
        // list form, table and the caption of its set form
        private static readonly string[][] Screens =
        {
            new[] { "WH", "B_Info_WH", "仓库档案" },
            new[] { "Dep", "B_Info_Dep", "部门档案" },
            new[] { "YS", "B_Info_YS", "颜色档案" },
            new[] { "CSJ", "B_Info_CSJ", "出水距档案" },
            new[] { "ZYQ", "B_Info_ZYQ", "左右裙档案" },
            new[] { "Sup", "B_Info_Sup", "供应商档案" },
        };

        private static Form OpenList(string key)
        {
            // For the key WH this opens Model.BaseInfo.WH.FrmList_WH.
            return FrmMain.OpenForm("Model.BaseInfo." + key + ".FrmList_" + key);
        }

        internal static object[] Codes(Form list)
        {
            // Returns the c_Code values in grid order, unsorted, so comparisons also check the
            // order of the list.
            return Ui.Get<DataGridView>(list, "grdList").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["c_Code"].Value).ToArray();
        }

        internal static string Cell(string sql, params object[] args)
        {
            DataTable dt = Db.SQLSearch(sql, args).Tables[0];
            // Returns the first column of the first row as text, or null when the query returns no
            // rows. A database NULL comes back from Convert.ToString as an empty string, so null
            // means only that no row was found.
            return dt.Rows.Count == 0 ? null : Convert.ToString(dt.Rows[0][0]);
        }

        internal static void Select(Form list, string code)
        {
            DataGridView grid = Ui.Get<DataGridView>(list, "grdList");
            // Makes the row with that code current. First throws when the code is not listed.
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => code.Equals(r.Cells["c_Code"].Value)).Cells["c_Code"];
        }

        private static void DoubleClick(Form list)
        {
            DataGridView grid = Ui.Get<DataGridView>(list, "grdList");
            // OnCellMouseDoubleClick is protected, so it is called through reflection with a
            // left-button double click on the current row. This raises the grid's
            // CellMouseDoubleClick handlers as a real double click would. CurrentCell must be set
            // first, as Select does.
            typeof(DataGridView).GetMethod("OnCellMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid,
                new object[] { new DataGridViewCellMouseEventArgs(0, grid.CurrentCell.RowIndex, 1, 1, new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0)) });
        }

        [Fact]
        public void ListsFilterByCodeOrNameAndRefreshReloads()
        {
            foreach (string[] s in Screens)
            {
                string p = "LF" + s[0];
                // Row -1 has a name containing the tag and row -2 has an unrelated name, so a
                // match on -2 can only come from its code.
                Db.SQLSearchNo("INSERT INTO " + s[1] + " (c_Code, c_Name) VALUES (@p0, @p1), (@p2, '别的')", p + "-1", "名-" + p, p + "-2");
                Ui.Run(() =>
                {
                    Form f = OpenList(s[0]);
                    try
                    {
                        CtData txt = Ui.Get<CtData>(f, "txtName");
                        Ui.Enter(txt, "名-" + p);
                        Assert.Equal(new object[] { p + "-1" }, Codes(f));
                        // Typing only the tag lists both rows, so the name box filters by code as
                        // well as by name.
                        Ui.Enter(txt, p);
                        Assert.Equal(new object[] { p + "-1", p + "-2" }, Codes(f));
                        DataGridView grid = Ui.Get<DataGridView>(f, "grdList");
                        Assert.Equal(new[] { "编码", "名称", "备注", "制单人", "制单时间" },
                            new[] { "c_Code", "c_Name", "c_Memo", "c_CreateMan", "CreateDate" }.Select(c => grid.Columns[c].HeaderText));
                        // This row is added after the list opened, so it shows only once 刷新
                        // requeries.
                        Db.SQLSearchNo("INSERT INTO " + s[1] + " (c_Code, c_Name) VALUES (@p0, '')", p + "-3");
                        Ui.Click(f, "刷新");
                        Assert.Equal(new object[] { p + "-1", p + "-2", p + "-3" }, Codes(f));
                        Ui.Enter(txt, "");
                        // An empty filter lists every row of the table.
                        Assert.Equal(int.Parse(Cell("SELECT COUNT(*) FROM " + s[1])), Codes(f).Length);
                    }
                    finally { f.Close(); }
                });
            }
        }

        [Fact]
        public void NewRecordRefusesAnEmptyCodeThenSavesAndLocksTheCode()
        {
            foreach (string[] s in Screens)
            {
                string p = "NW" + s[0];
                Ui.Run(() =>
                {
                    Form f = OpenList(s[0]);
                    try
                    {
                        // Row count taken before saving, used to show that a refused save writes
                        // nothing.
                        string count = Cell("SELECT COUNT(*) FROM " + s[1]);
                        // The outer list expects only the set form's caption in brackets. Messages
                        // raised inside the callback are caught by the inner Ui.Dialogs calls.
                        Assert.Equal(new[] { "[" + s[2] + "]" }, Ui.Dialogs(() => Ui.Click(f, "新建"), set =>
                        {
                            CtData code = Ui.Find<CtData>(set, "txtCode"), name = Ui.Find<CtData>(set, "txtName");
                            // A new record takes the logged-in admin as its creator and fills in a
                            // creation date.
                            Assert.Equal("管理员", Ui.Find<CtData>(set, "txtCreateMan").CtValue);
                            Assert.NotEqual("", Ui.Find<CtData>(set, "txtCreateDate").CtValue);
                            name.CtValue = "名称" + p;
                            Assert.Equal(new[] { "编号未填写!" }, Ui.Dialogs(() => Ui.Click(set, "保存")));
                            Assert.Equal(count, Cell("SELECT COUNT(*) FROM " + s[1]));
                            code.CtValue = p + "-1";
                            Ui.Find<CtData>(set, "txtMemo").CtValue = "备注" + p;
                            Ui.Click(set, "保存");
                            // A saved record locks its code.
                            Assert.True(code.CtReadOnly);
                            // 新增 clears the code and name and unlocks the code for the next
                            // record.
                            Ui.Click(set, "新增");
                            Assert.Equal(new object[] { "", "", false }, new object[] { code.CtValue, name.CtValue, code.CtReadOnly });
                            code.CtValue = p + "-1";
                            name.CtValue = "重";
                            // Reusing the code of -1 fails with 保存失败. What was typed is kept and
                            // the code stays editable, so only the code needs changing before
                            // saving again, which is what the next steps do.
                            Assert.Equal(new[] { "保存失败" }, Ui.Dialogs(() => Ui.Click(set, "保存")));
                            Assert.Equal(new object[] { "重", false }, new object[] { name.CtValue, code.CtReadOnly });
                            code.CtValue = p + "-2";
                            Ui.Click(set, "保存");
                            set.Close();
                        }));
                        Assert.Equal("名称" + p + "|备注" + p + "|管理员", Cell("SELECT CONCAT(c_Name, '|', c_Memo, '|', c_CreateMan) FROM " + s[1] + " WHERE c_Code = @p0", p + "-1"));
                        // The -2 record carries the name typed before the failed save.
                        Assert.Equal("重", Cell("SELECT c_Name FROM " + s[1] + " WHERE c_Code = @p0", p + "-2"));
                        Ui.Get<CtData>(f, "txtName").CtValue = p;
                        Ui.Click(f, "刷新");
                        Assert.Equal(new object[] { p + "-1", p + "-2" }, Codes(f));
                    }
                    finally { f.Close(); }
                });
            }
        }

        [Fact]
        public void EditOpensTheSelectedRowAndSavesItsChanges()
        {
            foreach (string[] s in Screens)
            {
                string p = "ED" + s[0];
                Db.SQLSearchNo("INSERT INTO " + s[1] + " (c_Code, c_Name, c_Memo) VALUES (@p0, '旧', '旧备注')", p);
                Ui.Run(() =>
                {
                    Form f = OpenList(s[0]);
                    try
                    {
                        Ui.Enter(Ui.Get<CtData>(f, "txtName"), p);
                        Select(f, p);
                        Ui.Dialogs(() => Ui.Click(f, "修改"), set =>
                        {
                            CtData code = Ui.Find<CtData>(set, "txtCode");
                            // 修改 opens the selected row with its code locked and its stored name
                            // shown.
                            Assert.Equal(new object[] { p, true, "旧" }, new object[] { code.CtValue, code.CtReadOnly, Ui.Find<CtData>(set, "txtName").CtValue });
                            Ui.Find<CtData>(set, "txtName").CtValue = "新";
                            Ui.Click(set, "保存");
                            set.Close();
                        });
                        Assert.Equal("新|旧备注", Cell("SELECT CONCAT(c_Name, '|', c_Memo) FROM " + s[1] + " WHERE c_Code = @p0", p));
                        // Double-clicking the row opens the same record, now showing the name
                        // saved above.
                        Ui.Dialogs(() => DoubleClick(f), set =>
                        {
                            Assert.Equal("新", Ui.Find<CtData>(set, "txtName").CtValue);
                            Ui.Find<CtData>(set, "txtMemo").CtValue = "新备注";
                            Ui.Click(set, "保存");
                            set.Close();
                        });
                        Assert.Equal("新|新备注", Cell("SELECT CONCAT(c_Name, '|', c_Memo) FROM " + s[1] + " WHERE c_Code = @p0", p));
                        // Both edits updated the one row instead of inserting a copy.
                        Assert.Equal(1, int.Parse(Cell("SELECT COUNT(*) FROM " + s[1] + " WHERE c_Code = @p0", p)));
                        // A fresh set form is built by reflection from the Model assembly and
                        // asked to show a code that does not exist. Passing throwOnError makes a
                        // missing form type fail the test.
                        Form unknown = (Form)Activator.CreateInstance(Type.GetType("Model.BaseInfo." + s[0] + ".FrmSet_" + s[0] + ", Model", true));
                        Assert.Contains("单据未找到!", Ui.Dialogs(() => ((CommonAll.MyForm.FrmV1_Bill)unknown).ShowForm(p + "-无")));
                    }
                    finally { f.Close(); }
                });
            }
        }

        [Fact]
        public void GoodsAreCreatedAndEditedWithTheirPriceAsANumber()
        {
            // GD-0 exists beforehand, so a save with that code must fail.
            Db.SQLSearchNo("INSERT INTO B_Info_Goods (c_Code, c_Name) VALUES ('GD-0', '旧')");
            Ui.Run(() =>
            {
                // The goods form is opened on its own, without a list.
                Ui.Dialogs(() => FrmMain.OpenForm("Model.BaseInfo.Goods.FrmSet_Goods"), set =>
                {
                    CtData code = Ui.Find<CtData>(set, "txtCode");
                    Ui.Find<CtData>(set, "txtName").CtValue = "水龙头";
                    Ui.Find<CtData>(set, "txtPrice").CtValue = "12.5";
                    Assert.Equal(new[] { "编号未填写!" }, Ui.Dialogs(() => Ui.Click(set, "保存")));
                    code.CtValue = "GD-0";
                    Assert.Equal(new[] { "保存失败" }, Ui.Dialogs(() => Ui.Click(set, "保存")));
                    Assert.Equal(new object[] { "水龙头", false }, new object[] { Ui.Find<CtData>(set, "txtName").CtValue, code.CtReadOnly });
                    code.CtValue = "GD-1";
                    Ui.Click(set, "保存");
                    Assert.True(code.CtReadOnly);
                    // The price control hands back a value that parses as 12.5. The database
                    // stores it with four decimals, as the 12.5000 checked below shows.
                    Assert.Equal(12.5m, decimal.Parse(Ui.Find<CtData>(set, "txtPrice").CtValue.ToString()));
                    set.Close();
                });
                Assert.Equal("水龙头|12.5000|管理员", Cell("SELECT CONCAT(c_Name, '|', i_Price, '|', c_CreateMan) FROM B_Info_Goods WHERE c_Code = 'GD-1'"));
                // A new instance with ShowForm loads the saved record for editing, and the price
                // of 7 set there is stored as 7.0000.
                var f = new Model.BaseInfo.Goods.FrmSet_Goods();
                Ui.Dialogs(() => f.ShowForm("GD-1"), set =>
                {
                    Assert.Equal("水龙头", Ui.Find<CtData>(set, "txtName").CtValue);
                    Ui.Find<CtData>(set, "txtPrice").CtValue = "7";
                    Ui.Click(set, "保存");
                    set.Close();
                });
                Assert.Equal("7.0000", Cell("SELECT i_Price FROM B_Info_Goods WHERE c_Code = 'GD-1'"));
            });
        }

        [Fact]
        public void LookupsOfferTheRowsFilteredByTheTypedTextAndAPickFillsCodeAndName()
        {
            // Each entry pairs the table to seed with the name of the lookup control that reads
            // it.
            string[][] views =
            {
                new[] { "B_Info_Goods", "ctGoods" }, new[] { "B_Info_YS", "ctYS" }, new[] { "B_Info_CSJ", "ctCSJ" },
                new[] { "B_Info_ZYQ", "ctZYQ" }, new[] { "B_Info_Sup", "ctSup" }, new[] { "B_Info_Dep", "ctDep" }, new[] { "B_Info_WH", "ctWH" },
            };
            foreach (string[] v in views)
                Db.SQLSearchNo("INSERT INTO " + v[0] + " (c_Code, c_Name) VALUES (@p0, @p1), (@p2, '其他')", "LK" + v[1] + "-1", "选" + v[1], "LK" + v[1] + "-2");
            Ui.Run(() =>
            {
                using (Form host = new Form())
                {
                    // The goods-bill and user controls host the lookups. ctDep and ctWH belong to
                    // the user control, and the others to the goods control.
                    Control goods = new Model.BillList.Stock.ctBar_Goods_Main(), user = new Model.BaseInfo.SysUser.ctUser_Main();
                    host.Controls.Add(goods);
                    host.Controls.Add(user);
                    host.Show();
                    foreach (string[] v in views)
                    {
                        CtData_Select_Table ct = Ui.Get<CtData_Select_Table>(v[1] == "ctDep" || v[1] == "ctWH" ? user : goods, v[1]);
                        Ui.Dialogs(() => ct.SelectRow(), dlg =>
                        {
                            DataGridView grid = Ui.Find<DataGridView>(dlg, "grdList");
                            // Before filtering, the picker offers every row, including -2.
                            Assert.Contains("LK" + v[1] + "-2", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["c_Code"].Value));
                            TextBox filter = Ui.Find<TextBox>(dlg, "txtFilter");
                            filter.Text = "选" + v[1];
                            // OnKeyDown is protected, so Enter is raised through reflection to
                            // apply the filter text.
                            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(filter, new object[] { new KeyEventArgs(Keys.Enter) });
                            Assert.Equal(new object[] { "LK" + v[1] + "-1" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["c_Code"].Value).ToArray());
                            grid.CurrentCell = grid.Rows[0].Cells["c_Code"];
                            Ui.Find<Button>(dlg, "btnOK").PerformClick();
                        });
                        // The pick fills the control's code, its name and the picked data row.
                        Assert.Equal(new object[] { "LK" + v[1] + "-1", "选" + v[1], "LK" + v[1] + "-1" },
                            new object[] { ct.CtValue, ct.CtText, ct.CtDataRow["c_Code"] });
                    }
                }
            });
        }

        [Fact]
        public void DataSaveInsertsUpdatesAndDeletesByIdInOneTransaction()
        {
            Db.SQLSearchNo("INSERT INTO B_Info_WH (c_Code, c_Name) VALUES ('DS-1', '一'), ('DS-2', '二')");
            DataSet ds = Db.SQLSearch("SELECT * FROM B_Info_WH WHERE c_Code IN ('DS-1', 'DS-2') ORDER BY c_Code");
            DataTable dt = ds.Tables[0];
            // The table is named after B_Info_WH, the table DataSave is expected to write to.
            dt.TableName = "B_Info_WH";
            dt.Rows[0]["c_Name"] = "改";
            // The ID marks the action. A positive ID with changed values updates the row, a
            // negated ID deletes it, and ID 0 inserts. As a result, DS-2 disappears and DS-3 is
            // added.
            dt.Rows[1]["ID"] = -Convert.ToInt32(dt.Rows[1]["ID"]);
            DataRow n = dt.NewRow();
            n["ID"] = 0;
            n["c_Code"] = "DS-3";
            n["c_Name"] = "三";
            dt.Rows.Add(n);
            Assert.True(Db.DataSave(ds));
            Assert.Equal("DS-1:改,DS-3:三", Cell("SELECT GROUP_CONCAT(CONCAT(c_Code, ':', c_Name) ORDER BY c_Code) FROM B_Info_WH WHERE c_Code LIKE 'DS-%'"));

            // a failing row undoes the rows before it, in this table and in the others
            DataSet bad = Db.SQLSearch("SELECT * FROM B_Info_Dep WHERE 1 = 0; SELECT * FROM B_Info_WH WHERE c_Code = 'DS-1'");
            // WHERE 1 = 0 yields an empty table that still carries the columns of B_Info_Dep for
            // NewRow. Each table is named for the table it targets.
            bad.Tables[0].TableName = "B_Info_Dep";
            bad.Tables[1].TableName = "B_Info_WH";
            DataRow dep = bad.Tables[0].NewRow();
            dep["ID"] = 0;
            dep["c_Code"] = "DS-D";
            bad.Tables[0].Rows.Add(dep);
            bad.Tables[1].Rows[0]["c_Name"] = "未存";
            // A second DS-3 reuses a code that already exists, so this insert is the row that
            // fails.
            DataRow dup = bad.Tables[1].NewRow();
            dup["ID"] = 0;
            dup["c_Code"] = "DS-3";
            bad.Tables[1].Rows.Add(dup);
            Assert.False(Db.DataSave(bad));
            // Neither the Dep row nor the renamed DS-1 survived.
            Assert.Null(Cell("SELECT ID FROM B_Info_Dep WHERE c_Code = 'DS-D'"));
            Assert.Equal("改", Cell("SELECT c_Name FROM B_Info_WH WHERE c_Code = 'DS-1'"));
        }
    }
}
