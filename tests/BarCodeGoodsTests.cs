/*
 * End-to-end tests of the goods barcode bill screens. Each test seeds its own rows under a
 * distinct code prefix (GN-, GQ-, GL-, GV-, GP-), so one test's rows stay out of another's
 * filtered lists. Each test then drives either the list form opened by FrmMain.OpenForm or a
 * FrmSet_BarCode_Goods bill form, setting controls and clicking toolbar buttons. Results are
 * checked on screen, through grid contents and the message texts expected from each click, and
 * afterwards in the tables. The printing test points the label component's output at a temporary
 * file and compares its lines.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonAll.CommonFun;
using CommonAll.MyControl;
using DevComponents.DotNetBar;
using Model;
using Model.BillList.BarCode.Goods;
using Model.BillList.Stock;
using Xunit;
using Db = CommonAll.DataDB.BizCommon;

namespace Tests
{
    public class BarCodeGoodsTests
    {
        /// <summary>
        /// Full type name passed to FrmMain.OpenForm, which creates the list form by reflection.
        /// </summary>
        private const string List = "Model.BillList.BarCode.Goods.FrmList_BarCode_Goods";

        /// <summary>
        /// Logs in as a user of its own whose supplier is sup, runs the action, logs back in as admin.
        /// </summary>
        private static void AsSupplier(string user, string sup, Action action)
        {
            // Inserts a user with status 正常 and password "pw" stored through BizEncoder.SetCode.
            // For user "gn-u" and supplier "GN-S", this stores the name "gn-u名" and the supplier
            // name "GN-S供应商", which the new-bill test expects in the form. The finally logs back
            // in as admin even when the action fails, so later code runs as admin.
            Db.SQLSearchNo("INSERT INTO B_SysUser (c_Code, c_Name, c_Pwd, c_Status, c_SupCode, c_SupName) VALUES (@p0, @p1, @p2, '正常', @p3, @p4)",
                user, user + "名", BizEncoder.SetCode("pw"), sup, sup + "供应商");
            Ui.Run(() =>
            {
                string msg = "";
                Assert.True(CommonAll.UserSys.UserInfo.Login(user, "pw", ref msg), msg);
                try { action(); }
                finally { Assert.True(CommonAll.UserSys.UserInfo.Login("admin", "admin", ref msg), msg); }
            });
        }

        /// <summary>
        /// Clicks a button of the form's own toolbar (the detail panel has a toolbar too).
        /// </summary>
        private static void Click(Control f, string text)
        {
            // Looks only in the Bar named barMain and matches the item by exact text; First throws
            // if no item has that text.
            Ui.Get<Bar>(f, "barMain").Items.Cast<ToolStripItem>().First(i => i.Text == text).PerformClick();
        }

        /// <summary>
        /// Opens the lookup with its button and picks the row of this code.
        /// </summary>
        private static void Pick(CtData_Select_Table ct, string code)
        {
            // In the lookup dialog, the row whose c_Code cell equals code is made current before
            // OK is pressed. code.Equals compares against the cell's object, so a non-string cell
            // never matches and First throws.
            Ui.Dialogs(() => Ui.Get<Button>(ct, "btnSelect").PerformClick(), f =>
            {
                DataGridView g = Ui.Find<DataGridView>(f, "grdList");
                g.CurrentCell = g.Rows.Cast<DataGridViewRow>().First(r => code.Equals(r.Cells["c_Code"].Value)).Cells["c_Code"];
                Ui.Find<Button>(f, "btnOK").PerformClick();
            });
        }

        private static string[] Barcodes(string bill)
        {
            // Barcodes in insertion order (ORDER BY ID), which lets the quantity test check that
            // the first barcodes are kept.
            return Db.SQLSearch("SELECT c_BarCode_Goods FROM T_BarCode_Goods_Detail WHERE c_PCode = @p0 ORDER BY ID", bill)
                .Tables[0].Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
        }

        [Fact]
        public void NewBillTakesUserAndSupplierAndGeneratesOneBarcodePerLabel()
        {
            // One row each in the goods, YS, CSJ and ZYQ tables, for the four lookups to pick.
            Db.SQLSearchNo("INSERT INTO B_Info_Goods (c_Code, c_Name) VALUES ('GN-G1', '新单马桶')");
            Db.SQLSearchNo("INSERT INTO B_Info_YS (c_Code, c_Name) VALUES ('GN-Y1', '象牙白')");
            Db.SQLSearchNo("INSERT INTO B_Info_CSJ (c_Code, c_Name) VALUES ('GN-C1', '300mm')");
            Db.SQLSearchNo("INSERT INTO B_Info_ZYQ (c_Code, c_Name) VALUES ('GN-Z1', '左裙')");
            AsSupplier("gn-u", "GN-S", () =>
            {
                Form list = FrmMain.OpenForm(List);
                FrmSet_BarCode_Goods f = null;
                try
                {
                    // 新建 on the list opens a bill form; the last open FrmSet_BarCode_Goods is
                    // taken to be that form.
                    Ui.Click(list, "新建");
                    f = Application.OpenForms.OfType<FrmSet_BarCode_Goods>().Last();
                    ctBar_Goods_Main main = Ui.Get<ctBar_Goods_Main>(f, "ctMain");
                    // A new bill is pre-filled from the logged-in supplier user: the creator is
                    // the user's name, and the supplier is the user's c_SupCode and c_SupName.
                    Assert.Equal("gn-u名", Ui.Get<CtData>(main, "txtCreateMan").CtValue);
                    Assert.Equal("GN-S", main.ctSup.CtValue);
                    Assert.Equal("GN-S供应商", main.ctSup.CtText);

                    main.txtQty.CtValue = "3";
                    // With a quantity but no goods, saving shows only 请选择存货! and assigns no bill
                    // number, so nothing was saved.
                    Assert.Equal(new[] { "请选择存货!" }, Ui.Dialogs(() => Click(f, "保存")));
                    Assert.Equal("", f.BillNo);

                    Pick(main.ctGoods, "GN-G1");
                    Pick(Ui.Get<CtData_Select_Table>(main, "ctYS"), "GN-Y1");
                    Pick(Ui.Get<CtData_Select_Table>(main, "ctCSJ"), "GN-C1");
                    Pick(Ui.Get<CtData_Select_Table>(main, "ctZYQ"), "GN-Z1");
                    Assert.Empty(Ui.Dialogs(() => Click(f, "保存")));

                    // Bill numbers are "A", the 8-digit day and a 6-digit sequence.
                    Assert.Matches("^A" + DateTime.Now.ToString("yyyyMMdd") + "[0-9]{6}$", f.BillNo);
                    DataRow r = Db.SQLSearch("SELECT * FROM T_BarCode_Goods_Main WHERE c_Code = @p0", f.BillNo).Tables[0].Rows[0];
                    // The saved row takes the supplier and creator from the user, the codes and
                    // names of the goods and YS, the CSJ and ZYQ names, quantity 3 as an int, and
                    // status 新建.
                    Assert.Equal(new object[] { "GN-S", "GN-S供应商", "gn-u名", "GN-G1", "新单马桶", "GN-Y1", "象牙白", "300mm", "左裙", 3, "新建" },
                        new[] { "c_SupCode", "c_SupName", "c_CreateMan", "c_GoodsCode", "c_GoodsName", "c_YSCode", "c_YS", "c_CSJ", "c_ZYQ", "i_Qty", "BillStatus" }.Select(c => r[c]));
                    string[] codes = Barcodes(f.BillNo);
                    // Quantity 3 gives 3 distinct barcodes, each made of the supplier code, the
                    // goods code and six digits joined by hyphens, such as GN-S-GN-G1-nnnnnn.
                    Assert.Equal(3, codes.Distinct().Count());
                    Assert.All(codes, c => Assert.Matches("^GN-S-GN-G1-[0-9]{6}$", c));
                }
                finally
                {
                    if (f != null) f.Close();
                    list.Close();
                }
            });
            // After AsSupplier restores the admin session, a bill with goods and quantity but no
            // supplier is refused with 请选择供应商! and gets no number.
            Ui.Run(() =>
            {
                FrmSet_BarCode_Goods f = new FrmSet_BarCode_Goods();
                try
                {
                    f.ShowForm();
                    ctBar_Goods_Main main = Ui.Get<ctBar_Goods_Main>(f, "ctMain");
                    Pick(main.ctGoods, "GN-G1");
                    main.txtQty.CtValue = "1";
                    Assert.Equal(new[] { "请选择供应商!" }, Ui.Dialogs(() => Click(f, "保存")));
                    Assert.Equal("", f.BillNo);
                }
                finally { f.Close(); }
            });
        }

        [Fact]
        public void RaisingTheQuantityAddsBarcodesAndLoweringItReplacesThemAndBillsAreNumberedByDay()
        {
            Db.SQLSearchNo("INSERT INTO B_Info_Goods (c_Code, c_Name) VALUES ('GQ-G1', '改量马桶')");
            string day = "A" + DateTime.Now.ToString("yyyyMMdd");
            AsSupplier("gq-u", "GQ-S", () =>
            {
                FrmSet_BarCode_Goods f = new FrmSet_BarCode_Goods();
                try
                {
                    f.ShowForm();
                    ctBar_Goods_Main main = Ui.Get<ctBar_Goods_Main>(f, "ctMain");
                    Pick(main.ctGoods, "GQ-G1");
                    main.txtQty.CtValue = "2";
                    // n is today's counter i_No in B_BillNo, or 0 when today has no row yet
                    // (FirstOrDefault), so the first save must take n + 1.
                    int n = Db.SQLSearch("SELECT i_No FROM B_BillNo WHERE c_Type = @p0", day).Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])).FirstOrDefault();
                    Click(f, "保存");
                    // For example, with n = 41 the number is "A", the day, then 000042, because D6
                    // pads to six digits.
                    Assert.Equal(day + (n + 1).ToString("D6"), f.BillNo);
                    string[] two = Barcodes(f.BillNo);
                    Assert.Equal(2, two.Length);

                    // Raising the quantity from 2 to 5 keeps the two existing barcodes first, adds
                    // three new ones, and keeps the bill number.
                    main.txtQty.CtValue = "5";
                    Click(f, "保存");
                    string[] five = Barcodes(f.BillNo);
                    Assert.Equal(5, five.Distinct().Count());
                    Assert.Equal(two, five.Take(2));
                    Assert.Equal(day + (n + 1).ToString("D6"), f.BillNo);

                    // Lowering the quantity from 5 to 3 replaces every barcode with three new
                    // ones, none shared with the five, and i_Qty becomes 3.
                    main.txtQty.CtValue = "3";
                    Click(f, "保存");
                    string[] three = Barcodes(f.BillNo);
                    Assert.Equal(3, three.Distinct().Count());
                    Assert.Empty(three.Intersect(five));
                    Assert.Equal(3, Db.SQLSearch("SELECT i_Qty FROM T_BarCode_Goods_Main WHERE c_Code = @p0", f.BillNo).Tables[0].Rows[0][0]);

                    // 新增 clears the form for a new bill, and its save takes n + 2, so numbers run
                    // on per day across bills.
                    Click(f, "新增");
                    Assert.Equal("", f.BillNo);
                    Pick(main.ctGoods, "GQ-G1");
                    main.txtQty.CtValue = "1";
                    Click(f, "保存");
                    Assert.Equal(day + (n + 2).ToString("D6"), f.BillNo);
                }
                finally { f.Close(); }
            });
        }
    
        /// <summary>
        /// Inserts a main row and its detail barcodes, with i_Qty set to the number of barcodes. A
        /// trailing * marks a detail as printed and is stripped: "GL-2b*" stores GL-2b with IsPrint
        /// 1. printed sets the main row's IsPrint separately from the details.
        /// </summary>
        private static void Bill(string code, string date, string goods, int printed, string status, params string[] barcodes)
        {
            Db.SQLSearchNo("INSERT INTO T_BarCode_Goods_Main (c_Code, d_Date, BillStatus, c_GoodsCode, c_GoodsName, c_YS, c_CSJ, c_ZYQ, i_Qty, IsPrint) VALUES (@p0, @p1, @p2, 'G', @p3, '白', '300', '左', @p4, @p5)",
                code, DateTime.Parse(date), status, goods, barcodes.Length, printed);
            foreach (string b in barcodes)
                Db.SQLSearchNo("INSERT INTO T_BarCode_Goods_Detail (c_PCode, c_BarCode_Goods, IsPrint) VALUES (@p0, @p1, @p2)", code, b.TrimEnd('*'), b.EndsWith("*") ? 1 : 0);
        }

        private static DataGridView Grid(Form list)
        {
            return Ui.Get<DataGridView>(list, "grdList");
        }

        private static string[] Shown(Form list, string column)
        {
            // Values are sorted, so the assertions don't depend on grid order.
            return Grid(list).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value.ToString()).OrderBy(v => v).ToArray();
        }

        private static void Status(Form list, string text, bool ticked)
        {
            // Ticks or clears the status checkbox with this text; the tests click 刷新 afterwards to
            // apply the change.
            Ui.Get<FlowLayoutPanel>(Ui.Get<CtData_Status>(list, "ctStatus"), "panItems").Controls.OfType<CheckBox>().First(c => c.Text == text).Checked = ticked;
        }

        private static void SelectRow(Form list, string column, string value)
        {
            DataGridView g = Grid(list);
            // Compares the cell's text rather than its object, unlike Pick.
            g.CurrentCell = g.Rows.Cast<DataGridViewRow>().First(r => value.Equals(r.Cells[column].Value.ToString())).Cells[column];
        }

        [Fact]
        public void ListShowsBillsAndBarcodesByDayCodeGoodsAndPrintStatusAndModifyOpensTheBill()
        {
            // The dates straddle midnight at both ends of the range set below: GL-1 ends the day
            // before, GL-2 starts the first day, GL-3 ends the last day, and GL-4 starts the day
            // after.
            Bill("GL-1", "2031-03-09 23:59", "甲型", 0, "新建", "GL-1a");
            Bill("GL-2", "2031-03-10 00:00", "甲型", 0, "新建", "GL-2a", "GL-2b*");
            Bill("GL-3", "2031-03-12 23:59", "乙型", 1, "新建", "GL-3a*");
            Bill("GL-4", "2031-03-13 00:00", "甲型", 0, "新建", "GL-4a");
            Ui.Run(() =>
            {
                Form list = FrmMain.OpenForm(List);
                try
                {
                    Model.Common.ctDate date = Ui.Get<Model.Common.ctDate>(list, "ctDate");
                    // The range is set with times of day on purpose. GL-2 at midnight of the begin
                    // day and GL-3 at 23:59 of the end day still show, so the filter works on
                    // whole days.
                    date.m_dtBegin = new DateTime(2031, 3, 10, 12, 0, 0);
                    date.m_dtEnd = new DateTime(2031, 3, 12, 1, 0, 0);
                    CtData code = Ui.Get<CtData>(list, "txtCode");
                    // Only GL-2 shows at first: GL-1 and GL-4 fall outside the days, and GL-3 is
                    // printed, which the initial status choice leaves out.
                    Ui.Enter(code, "GL-");
                    Assert.Equal(new[] { "GL-2" }, Shown(list, "c_Code"));
                    Status(list, "已打印", true);
                    Click(list, "刷新");
                    Assert.Equal(new[] { "GL-2", "GL-3" }, Shown(list, "c_Code"));
                    // 乙 matches GL-3's goods 乙型, so part of the name is enough.
                    Ui.Enter(Ui.Get<CtData>(list, "txtGoods"), "乙");
                    Assert.Equal(new[] { "GL-3" }, Shown(list, "c_Code"));
                    Ui.Enter(Ui.Get<CtData>(list, "txtGoods"), "");

                    // rbTM lists one row per barcode, and the status filter then uses each
                    // barcode's own IsPrint. GL-2b counts as printed although its bill GL-2 does
                    // not.
                    Ui.Get<RadioButton>(list, "rbTM").Checked = true;
                    Ui.Enter(code, "GL-");
                    Assert.Equal(new[] { "GL-2a", "GL-2b", "GL-3a" }, Shown(list, "c_BarCode_Goods"));
                    Status(list, "已打印", false);
                    Click(list, "刷新");
                    Assert.Equal(new[] { "GL-2a" }, Shown(list, "c_BarCode_Goods"));
                    Status(list, "未打印", false);
                    Status(list, "已打印", true);
                    Click(list, "刷新");
                    Assert.Equal(new[] { "GL-2b", "GL-3a" }, Shown(list, "c_BarCode_Goods"));

                    // 修改 on a barcode row opens its bill: GL-3, with its goods and its one detail
                    // row.
                    SelectRow(list, "c_BarCode_Goods", "GL-3a");
                    Click(list, "修改");
                    FrmSet_BarCode_Goods f = Application.OpenForms.OfType<FrmSet_BarCode_Goods>().Last();
                    try
                    {
                        Assert.Equal("GL-3", f.BillNo);
                        Assert.Equal("乙型", Ui.Get<ctBar_Goods_Main>(f, "ctMain").ctGoods.CtText);
                        Assert.Equal(1, Ui.Get<DataGridView>(Ui.Get<ctBar_Goods_Detail>(f, "ctDetail"), "grdList").Rows.Count);
                    }
                    finally { f.Close(); }
                }
                finally { list.Close(); }
            });
        }

        [Fact]
        public void VoidInTheListOrTheBillTakesANewBillOutOfTheBillViewAndIsRefusedOtherwise()
        {
            // Dated now so the bills show without changing the list's date range.
            string today = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Bill("GV-1", today, "作废甲", 0, "新建", "GV-1a");
            Bill("GV-2", today, "作废乙", 0, "新建", "GV-2a");
            Ui.Run(() =>
            {
                Form list = FrmMain.OpenForm(List);
                try
                {
                    Ui.Enter(Ui.Get<CtData>(list, "txtCode"), "GV-");
                    Assert.Equal(new[] { "GV-1", "GV-2" }, Shown(list, "c_Code"));
                    SelectRow(list, "c_Code", "GV-1");
                    // 作废 on the list voids the selected new bill with no message and removes it
                    // from the list.
                    Assert.Empty(Ui.Dialogs(() => Click(list, "作废")));
                    Assert.Equal(new[] { "GV-2" }, Shown(list, "c_Code"));

                    FrmSet_BarCode_Goods f = new FrmSet_BarCode_Goods();
                    try
                    {
                        f.ShowForm("GV-2");
                        // Voiding in the form succeeds once. The second try is refused because the
                        // status is no longer 新建.
                        Assert.Empty(Ui.Dialogs(() => Click(f, "作废")));
                        // The status has no title, so its value takes the control's whole width.
                        CtData status = Ui.Get<CtData>(Ui.Get<ctBar_Goods_Main>(f, "ctMain"), "ctStatus");
                        Assert.Equal(status.Width, status.Controls.OfType<Label>().Single(l => l.Text == "作废").Width);
                        Assert.Equal(new[] { "单据状态不是新建,不能作废!" }, Ui.Dialogs(() => Click(f, "作废")));
                    }
                    finally { f.Close(); }
                    // After a refresh, neither view shows the voided bills or their barcodes.
                    Click(list, "刷新");
                    Assert.Empty(Shown(list, "c_Code"));
                    Ui.Get<RadioButton>(list, "rbTM").Checked = true;
                    Click(list, "刷新");
                    Assert.Empty(Shown(list, "c_BarCode_Goods"));
                }
                finally { list.Close(); }
            });
            // Both bills end with BillStatus 作废: one voided from the list and one from the form.
            Assert.Equal(2, Convert.ToInt32(Db.SQLSearch("SELECT COUNT(*) FROM T_BarCode_Goods_Main WHERE c_Code LIKE 'GV-%' AND BillStatus = '作废'").Tables[0].Rows[0][0]));
        }

        private static void Tick(Form list, string column, params string[] values)
        {
            // Ticks IsSelect on every row whose value is among values; rows not named keep their
            // current tick.
            foreach (DataGridViewRow r in Grid(list).Rows)
                if (values.Contains(r.Cells[column].Value.ToString())) r.Cells["IsSelect"].Value = true;
        }

        [Fact]
        public void PrintingTickedBillsOrBarcodesPrintsOneLabelEachAndMarksOnlyThose()
        {
            string today = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Bill("GP-1", today, "打印甲", 0, "新建", "GP-1a", "GP-1b");
            Bill("GP-2", today, "打印乙", 0, "新建", "GP-2a", "GP-2b");
            Bill("GP-3", today, "打印丙", 0, "新建", "GP-3a");
            // Label output goes to a temp file through the variable the label stub reads. The
            // finally clears the variable and deletes the file even when an assertion fails.
            string log = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("GRPRO_PRINT_LOG", log);
            try
            {
                Ui.Run(() =>
                {
                    Form list = FrmMain.OpenForm(List);
                    try
                    {
                        Ui.Enter(Ui.Get<CtData>(list, "txtCode"), "GP-");
                        // With nothing ticked, 整单打印 shows no message and prints nothing, so the
                        // log stays empty.
                        Assert.Empty(Ui.Dialogs(() => Click(list, "整单打印")));
                        Assert.Empty(File.ReadAllLines(log));

                        Tick(list, "c_Code", "GP-1", "GP-3");
                        // Printing GP-1 and GP-3 writes one line per barcode of those bills; each
                        // line holds the label's name=value pairs.
                        Click(list, "整单打印");
                        Assert.Equal(new[]
                        {
                            "BarCode=GP-1a\tGoodsName=打印甲\tYS=白\tCSJ=300\tZYQ=左",
                            "BarCode=GP-1b\tGoodsName=打印甲\tYS=白\tCSJ=300\tZYQ=左",
                            "BarCode=GP-3a\tGoodsName=打印丙\tYS=白\tCSJ=300\tZYQ=左"
                        }, File.ReadAllLines(log));
                        // The printed bills leave the list, leaving GP-2.
                        Assert.Equal(new[] { "GP-2" }, Shown(list, "c_Code"));
                        Tick(list, "c_Code", "GP-2");
                        // 条码打印 in the bill view is refused with 请选择条码!, even with a bill ticked.
                        Assert.Equal(new[] { "请选择条码!" }, Ui.Dialogs(() => Click(list, "条码打印")));

                        Ui.Get<RadioButton>(list, "rbTM").Checked = true;
                        Click(list, "刷新");
                        Assert.Equal(new[] { "GP-2a", "GP-2b" }, Shown(list, "c_BarCode_Goods"));
                        // The log is emptied so that only the next print's lines are compared.
                        File.WriteAllText(log, "");
                        Tick(list, "c_BarCode_Goods", "GP-2b");
                        Click(list, "条码打印");
                        Assert.Equal(new[] { "BarCode=GP-2b\tGoodsName=打印乙\tYS=白\tCSJ=300\tZYQ=左" }, File.ReadAllLines(log));
                        // Printing GP-2b alone marks only that barcode; GP-2a stays unprinted and
                        // listed.
                        Assert.Equal(new[] { "GP-2a" }, Shown(list, "c_BarCode_Goods"));
                    }
                    finally { list.Close(); }
                });
            }
            finally { Environment.SetEnvironmentVariable("GRPRO_PRINT_LOG", null); File.Delete(log); }
            DataTable dt = Db.SQLSearch("SELECT c_Code, IsPrint FROM T_BarCode_Goods_Main WHERE c_Code LIKE 'GP-%' ORDER BY c_Code").Tables[0];
            // IsPrint on the main rows: GP-1 and GP-3 are 1 from whole-bill printing, while GP-2
            // stays 0 although one of its barcodes was printed.
            Assert.Equal(new object[] { 1, 0, 1 }, dt.Rows.Cast<DataRow>().Select(r => r["IsPrint"]));
        }
}
}
