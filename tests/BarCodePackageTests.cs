/*
 * Drives the package-barcode list and its bill form through the UI, then checks both the screens
 * and the rows left in T_BarCode_Package_Main and T_BarCode_Package_Detail. Most tests seed bills
 * straight into the database with Bill, open the list by its type name, press toolbar items
 * through Click or Ui.Click, and read results back with Shown, Barcodes or SQL. Every UI step runs
 * inside Ui.Run, and each opened form is closed in a finally block so that a failed assertion does
 * not leave it open for the next test. The first test logs in as a supplier user and always logs
 * back in as admin before it ends.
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
using Model.BillList.BarCode.Package;
using Model.BillList.Package;
using Xunit;
using Db = CommonAll.DataDB.BizCommon;

namespace Tests
{
    public class BarCodePackageTests
    {
        /// <summary>
        /// Full type name handed to FrmMain.OpenForm to open the package-barcode list.
        /// </summary>
        private const string List = "Model.BillList.BarCode.Package.FrmList_BarCode_Package";

        /// <summary>
        /// Presses the item of the form's barMain bar whose text equals the given text exactly.
        /// First throws when no item has that text, so a renamed caption fails the test at this
        /// call.
        /// </summary>
        private static void Click(Control f, string text)
        {
            Ui.Get<Bar>(f, "barMain").Items.Cast<ToolStripItem>().First(i => i.Text == text).PerformClick();
        }

        /// <summary>
        /// Returns the barcodes of one bill in ID order, which is the order they were inserted, so
        /// a later save can be compared with an earlier one position by position.
        /// </summary>
        private static string[] Barcodes(string bill)
        {
            return Db.SQLSearch("SELECT c_BarCode_Package FROM T_BarCode_Package_Detail WHERE c_PCode = @p0 ORDER BY ID", bill)
                .Tables[0].Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
        }

        private static DataGridView Grid(Form list)
        {
            return Ui.Get<DataGridView>(list, "grdList");
        }

        /// <summary>
        /// Returns the values of one column across every grid row, sorted so that assertions do not
        /// depend on the order the list chose. A null cell throws in ToString.
        /// </summary>
        private static string[] Shown(Form list, string column)
        {
            return Grid(list).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value.ToString()).OrderBy(v => v).ToArray();
        }

        /// <summary>
        /// Seeds a bill directly. The supplier code is always 'S', the supplier name is sup, the
        /// memo is the code followed by 箱, and the quantity is the barcode count. A barcode ending
        /// in * is stored without the * and with IsPrint 1, so "PL-2b*" becomes PL-2b marked
        /// printed. The printed argument sets only the main row's IsPrint.
        /// </summary>
        private static void Bill(string code, string date, string sup, int printed, params string[] barcodes)
        {
            Db.SQLSearchNo("INSERT INTO T_BarCode_Package_Main (c_Code, d_Date, c_SupCode, c_SupName, c_Memo, i_Qty, IsPrint) VALUES (@p0, @p1, 'S', @p2, @p3, @p4, @p5)",
                code, DateTime.Parse(date), sup, code + "箱", barcodes.Length, printed);
            foreach (string b in barcodes)
                Db.SQLSearchNo("INSERT INTO T_BarCode_Package_Detail (c_PCode, c_BarCode_Package, IsPrint) VALUES (@p0, @p1, @p2)", code, b.TrimEnd('*'), b.EndsWith("*") ? 1 : 0);
        }

        [Fact]
        public void NewBillTakesUserAndSupplierAndKeepsOneBarcodePerLabelAsTheQuantityChanges()
        {
            // Creates a user tied to supplier PN-S. The password goes through BizEncoder.SetCode
            // so that Login with the plain "pw" matches it.
            Db.SQLSearchNo("INSERT INTO B_SysUser (c_Code, c_Name, c_Pwd, c_Status, c_SupCode, c_SupName) VALUES ('pn-u', '包装员', @p0, '正常', 'PN-S', '包装供应商')", BizEncoder.SetCode("pw"));
            Ui.Run(() =>
            {
                string msg = "";
                Assert.True(CommonAll.UserSys.UserInfo.Login("pn-u", "pw", ref msg), msg);
                Form list = FrmMain.OpenForm(List);
                FrmSet_BarCode_Package f = null;
                try
                {
                    Ui.Click(list, "新建");
                    // 新建 opens the bill form, and the newest open FrmSet_BarCode_Package is taken
                    // to be the one just created. Its creator and supplier come from the logged-in
                    // user.
                    f = Application.OpenForms.OfType<FrmSet_BarCode_Package>().Last();
                    ctBar_Package_Main main = Ui.Get<ctBar_Package_Main>(f, "ctMain");
                    Assert.Equal("包装员", Ui.Get<CtData>(main, "txtCreateMan").CtValue);
                    Assert.Equal("PN-S", main.ctSup.CtValue);
                    Assert.Equal("包装供应商", main.ctSup.CtText);
                    main.txtMemo.CtValue = "十只一箱";
                    main.txtQty.CtValue = "2";
                    Click(f, "保存");
                    string bill = f.BillNo;
                    // The bill number is P, today's date as yyyyMMdd, and six more digits.
                    Assert.Matches("^P" + DateTime.Now.ToString("yyyyMMdd") + "[0-9]{6}$", bill);
                    DataRow r = Db.SQLSearch("SELECT * FROM T_BarCode_Package_Main WHERE c_Code = @p0", bill).Tables[0].Rows[0];
                    Assert.Equal(new object[] { "PN-S", "包装供应商", "包装员", "十只一箱", 2, "新建" },
                        new[] { "c_SupCode", "c_SupName", "c_CreateMan", "c_Memo", "i_Qty", "BillStatus" }.Select(c => r[c]));
                    string[] two = Barcodes(bill);
                    Assert.Equal(2, two.Distinct().Count());
                    // Each package barcode is the supplier code, a hyphen and six digits.
                    Assert.All(two, c => Assert.Matches("^PN-S-[0-9]{6}$", c));

                    // Raising the quantity from 2 to 4 keeps the first two barcodes and appends
                    // two new ones.
                    main.txtQty.CtValue = "4";
                    Click(f, "保存");
                    string[] four = Barcodes(bill);
                    Assert.Equal(4, four.Distinct().Count());
                    Assert.Equal(two, four.Take(2));
                    // Lowering the quantity to 1 leaves a single barcode that is none of the four
                    // before, so shrinking replaces the barcodes rather than trimming the list.
                    main.txtQty.CtValue = "1";
                    Click(f, "保存");
                    string[] one = Barcodes(bill);
                    Assert.Single(one);
                    Assert.DoesNotContain(one[0], four);
                    // Repeated saves keep the bill number and leave one main row for PN-S, so they
                    // update the bill instead of adding another.
                    Assert.Equal(bill, f.BillNo);
                    Assert.Equal(1L, Db.SQLSearch("SELECT COUNT(*) FROM T_BarCode_Package_Main WHERE c_SupCode = 'PN-S'").Tables[0].Rows[0][0]);
                }
                finally
                {
                    if (f != null) f.Close();
                    list.Close();
                    // Logging back in as admin restores the session that later tests expect when
                    // they check the creator.
                    Assert.True(CommonAll.UserSys.UserInfo.Login("admin", "admin", ref msg), msg);
                }
            });
        }

        [Fact]
        public void ListShowsBillsAndBarcodesByDayCodeSupplierAndPrintStatusAndModifyOpensTheBill()
        {
            // PL-1 ends the day before the range and PL-4 starts the day after it, while PL-2 and
            // PL-3 lie on its first and last days.
            Bill("PL-1", "2031-04-09 23:59", "甲厂", 0, "PL-1a");
            Bill("PL-2", "2031-04-10 00:00", "甲厂", 0, "PL-2a", "PL-2b*");
            Bill("PL-3", "2031-04-12 23:59", "乙厂", 1, "PL-3a*");
            Bill("PL-4", "2031-04-13 00:00", "甲厂", 0, "PL-4a");
            Ui.Run(() =>
            {
                Form list = FrmMain.OpenForm(List);
                try
                {
                    Model.Common.ctDate date = Ui.Get<Model.Common.ctDate>(list, "ctDate");
                    // The range starts at noon and ends at one in the morning, yet PL-2 (at
                    // midnight of the first day) and PL-3 (just before midnight of the last day)
                    // are listed. The list therefore filters on whole days and ignores the times
                    // in the range.
                    date.m_dtBegin = new DateTime(2031, 4, 10, 12, 0, 0);
                    date.m_dtEnd = new DateTime(2031, 4, 12, 1, 0, 0);
                    CtData code = Ui.Get<CtData>(list, "txtCode");
                    Control.ControlCollection status = Ui.Get<FlowLayoutPanel>(Ui.Get<CtData_Status>(list, "ctStatus"), "panItems").Controls;
                    // Entering text requeries at once. Only PL-2 shows because PL-3 is printed and
                    // the status boxes start with only 未打印 ticked.
                    Ui.Enter(code, "PL-");
                    Assert.Equal(new[] { "PL-2" }, Shown(list, "c_Code"));
                    status.OfType<CheckBox>().First(c => c.Text == "已打印").Checked = true;
                    Click(list, "刷新");
                    Assert.Equal(new[] { "PL-2", "PL-3" }, Shown(list, "c_Code"));
                    // The supplier box matches part of the name, so 乙 finds 乙厂.
                    Ui.Enter(Ui.Get<CtData>(list, "txtSup"), "乙");
                    Assert.Equal(new[] { "PL-3" }, Shown(list, "c_Code"));
                    Assert.Equal("包装说明", Grid(list).Columns["c_Memo"].HeaderText);

                    // rbTM switches to one row per barcode. Clearing the supplier requeries and
                    // lists the barcodes of PL-2 and PL-3, the two bills in range.
                    Ui.Get<RadioButton>(list, "rbTM").Checked = true;
                    Ui.Enter(Ui.Get<CtData>(list, "txtSup"), "");
                    Assert.Equal(new[] { "PL-2a", "PL-2b", "PL-3a" }, Shown(list, "c_BarCode_Package"));
                    // With only 已打印 left ticked, the filter applies to each barcode's own IsPrint,
                    // so PL-2a drops out while PL-2b stays.
                    status.OfType<CheckBox>().First(c => c.Text == "未打印").Checked = false;
                    Ui.Enter(code, "PL-2");
                    Assert.Equal(new[] { "PL-2b" }, Shown(list, "c_BarCode_Package"));

                    // 修改 opens the bill of the current row even in barcode view, and loads its
                    // memo and both detail lines.
                    Click(list, "修改");
                    FrmSet_BarCode_Package f = Application.OpenForms.OfType<FrmSet_BarCode_Package>().Last();
                    try
                    {
                        Assert.Equal("PL-2", f.BillNo);
                        Assert.Equal("PL-2箱", Ui.Get<ctBar_Package_Main>(f, "ctMain").txtMemo.CtValue);
                        Assert.Equal(2, Ui.Get<DataGridView>(Ui.Get<ctBar_Package_Detail>(f, "ctDetail"), "grdList").Rows.Count);
                    }
                    finally { f.Close(); }
                }
                finally { list.Close(); }
            });
        }

        [Fact]
        public void VoidMarksTheBillVoidedAndIsRefusedTheSecondTime()
        {
            // Dated now so that it falls in the list's date range without setting one.
            Bill("PV-1", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "作废厂", 0, "PV-1a");
            Ui.Run(() =>
            {
                Form list = FrmMain.OpenForm(List);
                try
                {
                    Ui.Enter(Ui.Get<CtData>(list, "txtCode"), "PV-1");
                    // The first void shows no dialog. The second is refused because the bill is no
                    // longer new, and the query after Ui.Run confirms the stored status.
                    Assert.Empty(Ui.Dialogs(() => Click(list, "作废")));
                    Assert.Equal(new[] { "单据状态不是新建,不能作废!" }, Ui.Dialogs(() => Click(list, "作废")));
                }
                finally { list.Close(); }
            });
            Assert.Equal("作废", Db.SQLSearch("SELECT BillStatus FROM T_BarCode_Package_Main WHERE c_Code = 'PV-1'").Tables[0].Rows[0][0]);
        }

        [Fact]
        public void PrintingTickedBillsOrBarcodesPrintsOneLabelEachAndMarksThemPrinted()
        {
            string today = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Bill("PP-1", today, "打印厂", 0, "PP-1a", "PP-1b");
            Bill("PP-2", today, "打印厂", 0, "PP-2a", "PP-2b");
            // Printing writes one line per label to the file named by GRPRO_PRINT_LOG, with
            // BarCode and Memo separated by a tab, which lets the test read back what was printed.
            string log = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("GRPRO_PRINT_LOG", log);
            try
            {
                Ui.Run(() =>
                {
                    Form list = FrmMain.OpenForm(List);
                    try
                    {
                        Ui.Enter(Ui.Get<CtData>(list, "txtCode"), "PP-");
                        // 条码打印 in bill view with nothing ticked prints nothing.
                        Click(list, "条码打印");
                        Assert.Empty(File.ReadAllLines(log));
                        Grid(list).Rows.Cast<DataGridViewRow>().First(r => "PP-1".Equals(r.Cells["c_Code"].Value)).Cells["IsSelect"].Value = true;
                        // 整单打印 prints every barcode of the ticked bill. The reload then drops
                        // PP-1, because it is now printed and the list shows only unprinted bills.
                        Click(list, "整单打印");
                        Assert.Equal(new[] { "BarCode=PP-1a\tMemo=PP-1箱", "BarCode=PP-1b\tMemo=PP-1箱" }, File.ReadAllLines(log));
                        Assert.Equal(new[] { "PP-2" }, Shown(list, "c_Code"));
                        Grid(list).Rows[0].Cells["IsSelect"].Value = true;
                        // Barcode printing in bill view asks for barcodes even when a bill is
                        // ticked.
                        Assert.Equal(new[] { "请选择条码!" }, Ui.Dialogs(() => Click(list, "条码打印")));

                        // Empties the log so the next check sees only the labels printed in this
                        // step.
                        File.WriteAllText(log, "");
                        Ui.Get<RadioButton>(list, "rbTM").Checked = true;
                        Click(list, "刷新");
                        Grid(list).Rows.Cast<DataGridViewRow>().First(r => "PP-2a".Equals(r.Cells["c_BarCode_Package"].Value)).Cells["IsSelect"].Value = true;
                        Click(list, "条码打印");
                        Assert.Equal(new[] { "BarCode=PP-2a\tMemo=PP-2箱" }, File.ReadAllLines(log));
                        Assert.Equal(new[] { "PP-2b" }, Shown(list, "c_BarCode_Package"));
                    }
                    finally { list.Close(); }
                });
            }
            finally { Environment.SetEnvironmentVariable("GRPRO_PRINT_LOG", null); File.Delete(log); }
            // Ordered by barcode, the rows are PP-1a, PP-1b, PP-2a and PP-2b. The whole bill and
            // the single ticked barcode are marked printed, and PP-2b is not.
            Assert.Equal(new object[] { 1, 1, 1, 0 }, Db.SQLSearch("SELECT IsPrint FROM T_BarCode_Package_Detail WHERE c_PCode LIKE 'PP-%' ORDER BY c_BarCode_Package")
                .Tables[0].Rows.Cast<DataRow>().Select(r => r[0]));
        }
    }
}
