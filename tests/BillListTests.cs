/*
 * Seeds bills of the four document kinds straight into their main and detail tables, then drives
 * the list forms through the UI. Tick, Range and Rows are the shared ways to set the status boxes,
 * set the date range and read the grid. Rows reads the bound DataRowView, so it sees the data even
 * for columns the grid hides. Each test uses its own code prefix and distinct dates, so the rows
 * it seeded are the only ones its filters let through.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using CommonAll.MyControl;
using Db = CommonAll.DataDB.BizCommon;
using Model;
using Model.Common;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The other-inbound, other-outbound, transfer and purchase-inbound lists: query, void, and the
    /// purchase receipts sent to the ERP.
    /// </summary>
    public class BillListTests
    {
        private static string FormOf(string type)
        {
            // For QTRK this gives Model.BillList.QTRK.FrmList_QTRK.
            return "Model.BillList." + type + ".FrmList_" + type;
        }

        /// <summary>A bill of T_{type}_Main with its barcode lines (goods code "" makes a package line).</summary>
        private static void Bill(string type, string code, string date, string man, string status, string codeUF, params string[] goods)
        {
            Db.SQLSearchNo("INSERT INTO T_" + type + "_Main (c_Code, d_Date, c_CreateMan, BillStatus, c_CodeUF, c_WHCode, c_WHName) VALUES (@p0, @p1, @p2, @p3, @p4, 'WH1', '一号库')",
                code, DateTime.Parse(date), man, status, codeUF);
            // Barcodes are the bill code, a hyphen and the line index, each with quantity 1. Goods
            // names are 存货 followed by the goods code.
            for (int i = 0; i < goods.Length; i++)
            {
                Db.SQLSearchNo("INSERT INTO T_" + type + "_Detail (c_PCode, c_BarCode, c_GoodsCode, c_GoodsName, i_Qty) VALUES (@p0, @p1, @p2, @p3, 1)",
                    code, code + "-" + i, goods[i], goods[i] == "" ? "包装" : "存货" + goods[i]);
            }
        }

        /// <summary>
        /// Ticks exactly the listed boxes and unticks the rest. When no texts are passed, every box
        /// ends up unticked.
        /// </summary>
        private static void Tick(Form f, string status, params string[] ticked)
        {
            foreach (CheckBox c in Ui.Get<FlowLayoutPanel>(Ui.Get<CtData_Status>(f, status), "panItems").Controls.OfType<CheckBox>())
                c.Checked = ticked.Contains(c.Text);
        }

        private static DataGridView Grid(Form f)
        {
            return Ui.Get<DataGridView>(f, "grdList");
        }

        private static List<string> Rows(Form f, string column = "c_Code")
        {
            // Convert.ToString turns a DBNull field into an empty string.
            return Grid(f).Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(((DataRowView)r.DataBoundItem)[column])).ToList();
        }

        private static void Range(Form f, string begin, string end)
        {
            ctDate d = Ui.Get<ctDate>(f, "ctDate");
            d.m_dtBegin = DateTime.Parse(begin);
            d.m_dtEnd = DateTime.Parse(end);
        }

        [Theory]
        [InlineData("QTRK")]
        [InlineData("QTCK")]
        [InlineData("DB")]
        [InlineData("CGRK")]
        public void QueryFiltersByDaysCreatorAndStatusInBillAndLineView(string type)
        {
            string p = "bq" + type;
            Bill(type, p + "-before", "2031-03-09 23:59:59", p + "甲", "新建", null, "G1");
            Bill(type, p + "-first", "2031-03-10 00:00:00", p + "甲", "新建", null, "", "G1", "G2");
            Bill(type, p + "-last", "2031-03-12 23:59:59", p + "乙", "新建", "", "G1");
            Bill(type, p + "-after", "2031-03-13 00:00:00", p + "甲", "新建", null, "G1");
            Bill(type, p + "-void", "2031-03-11 10:00:00", p + "甲", "作废", null, "G1");
            Bill(type, p + "-sent", "2031-03-11 11:00:00", p + "甲", "新建", "0000000001", "G1");
            Bill(type, p + "-empty", "2031-03-11 12:00:00", p + "丙", "新建", null);
            Ui.Run(() =>
            {
                Form f = FrmMain.OpenForm(FormOf(type));
                try
                {
                    // Only the days count: 18:30 on the first day and 06:00 on the last still
                    // cover both days in full, which keeps -before and -after out.
                    Range(f, "2031-03-10 18:30", "2031-03-12 06:00");
                    CtData man = Ui.Get<CtData>(f, "txtCreateMan");
                    Ui.Enter(man, p);
                    // Bills are listed newest first. -void and -sent are hidden by default, and
                    // -last is listed because an empty c_CodeUF counts as not sent, like null.
                    Assert.Equal(new[] { p + "-last", p + "-empty", p + "-first" }, Rows(f));
                    // -first has one package line and two goods lines, and -last has one goods
                    // line. -empty has no lines, so both of its counts are blank.
                    Assert.Equal(new[] { "", "", "1" }, Rows(f, "i_Qty_Package"));
                    Assert.Equal(new[] { "1", "", "2" }, Rows(f, "i_Qty_Goods"));
                    Assert.Equal(new[] { "选择", "用友单号", "单据日期", "单据状态", "制单人", "包装", "存货" },
                        Grid(f).Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).Select(c => c.HeaderText));

                    Ui.Enter(man, "甲");
                    // 甲 leaves only -first, because -before and -after are out of range and -void
                    // and -sent are filtered out.
                    Assert.Equal(new[] { p + "-first" }, Rows(f));

                    Tick(f, "ctStatus", "作废");
                    Tick(f, "ctStatus_UF", "未生成", "已生成");
                    Ui.Click(f, "刷新");
                    // Ticking 作废 with both ERP states shows only the voided bill.
                    Assert.Equal(new[] { p + "-void" }, Rows(f));
                    Tick(f, "ctStatus", "新建");
                    Tick(f, "ctStatus_UF", "已生成");
                    Ui.Click(f, "刷新");
                    Assert.Equal(new[] { p + "-sent" }, Rows(f));
                    // With no ERP state ticked, or later with no bill status ticked, nothing is
                    // listed.
                    Tick(f, "ctStatus_UF");
                    Ui.Click(f, "刷新");
                    Assert.Empty(Rows(f));
                    Tick(f, "ctStatus_UF", "未生成");
                    Tick(f, "ctStatus");
                    Ui.Click(f, "刷新");
                    Assert.Empty(Rows(f));

                    Tick(f, "ctStatus", "新建");
                    Ui.Get<RadioButton>(f, "rbTM").Checked = true;
                    Ui.Enter(man, p);
                    // In barcode view each line is a row, with the newest bill first and lines in
                    // their order. -empty has no lines, so it does not appear.
                    Assert.Equal(new[] { p + "-last", p + "-first", p + "-first", p + "-first" }, Rows(f));
                    Assert.Equal(new[] { "存货G1", "包装", "存货G1", "存货G2" }, Rows(f, "c_GoodsName"));
                }
                finally { f.Close(); }
            });
        }

        [Theory]
        [InlineData("QTRK")]
        [InlineData("QTCK")]
        [InlineData("DB")]
        [InlineData("CGRK")]
        public void VoidVoidsEachTickedBillOnceAndShowsTheRefusal(string type)
        {
            string p = "bv" + type;
            Bill(type, p + "-new", "2032-04-01 09:00", p, "新建", null, "G1", "G2");
            Bill(type, p + "-void", "2032-04-01 10:00", p, "作废", null, "G1");
            Bill(type, p + "-other", "2032-04-01 11:00", p, "新建", null, "G1");
            Ui.Run(() =>
            {
                Form f = FrmMain.OpenForm(FormOf(type));
                try
                {
                    // Using the same day at both ends covers that whole day.
                    Range(f, "2032-04-01", "2032-04-01");
                    Ui.Get<RadioButton>(f, "rbTM").Checked = true;
                    Ui.Enter(Ui.Get<CtData>(f, "txtCreateMan"), p);
                    Tick(f, "ctStatus", "新建", "作废");
                    Ui.Click(f, "刷新");
                    // Ticks every line except that of -other, so -new is ticked twice and -void
                    // once.
                    foreach (DataGridViewRow r in Grid(f).Rows)
                        r.Cells["IsSelect"].Value = !((DataRowView)r.DataBoundItem)["c_Code"].Equals(p + "-other");
                    // -new is voided once despite having two ticked lines, and the only refusal is
                    // for the bill that was already void.
                    Assert.Equal(new[] { "单据状态不是新建,不能作废!" }, Ui.Dialogs(() => Ui.Click(f, "作废")));
                    // After the reload the rows are -other, -void and the two lines of -new,
                    // newest first.
                    Assert.Equal(new[] { "新建", "作废", "作废", "作废" }, Rows(f, "BillStatus"));

                    // A database error is shown, by the void and by the reload after it.
                    Db.SQLSearchNo("RENAME TABLE T_" + type + "_Main TO T_" + type + "_Gone");
                    try
                    {
                        Grid(f).Rows[0].Cells["IsSelect"].Value = true;
                        Assert.Equal(new[] { "作废失败!", "数据读取错误！" }, Ui.Dialogs(() => Ui.Click(f, "作废")));
                    }
                    finally { Db.SQLSearchNo("RENAME TABLE T_" + type + "_Gone TO T_" + type + "_Main"); }
                }
                finally { f.Close(); }
            });
        }

        [Fact]
        public void PurchaseReceiptsGoToTheErpOnceAndARefusalLeavesThemUnsent()
        {
            // -ok has a package line and goods G2, G1 and G2. -nogoods has only a package line,
            // and -void is voided.
            Bill("CGRK", "bu-ok", "2033-05-01 09:00", "bu甲", "新建", null, "", "G2", "G1", "G2");
            Bill("CGRK", "bu-nogoods", "2033-05-01 10:00", "bu甲", "新建", null, "");
            Bill("CGRK", "bu-void", "2033-05-01 08:00", "bu甲", "作废", null, "G3");
            string sent = null;
            // The stub ERP listens on the EAIUrl address from the configuration, so the form's
            // requests reach it, and it records the documents it accepts.
            Stubs.U8Eai.EaiServer eai = new Stubs.U8Eai.EaiServer();
            eai.Start(ConfigurationManager.AppSettings["EAIUrl"]);
            try
            {
                Ui.Run(() =>
                {
                    Form f = FrmMain.OpenForm(FormOf("CGRK"));
                    try
                    {
                        Range(f, "2033-05-01", "2033-05-01");
                        Ui.Get<RadioButton>(f, "rbTM").Checked = true;
                        Ui.Enter(Ui.Get<CtData>(f, "txtCreateMan"), "bu甲");
                        Ui.Click(f, "全选");
                        // The bill with only a package line is refused as having no body lines,
                        // while -ok is sent. -void is not ticked, because the default status
                        // filter hides it.
                        Assert.Equal(new[] { "CGRK: 单据缺少表体行" }, Ui.Dialogs(() => Ui.Click(f, "生成用友单据")));
                        // -ok, now sent, drops out under the default unsent filter.
                        Assert.Equal(new[] { "bu-nogoods" }, Rows(f));
                        Tick(f, "ctStatus_UF", "已生成");
                        Ui.Click(f, "刷新");
                        // Every line of -ok carries the returned ERP number.
                        Assert.Equal(new[] { "0000000001" }, Rows(f, "c_CodeUF").Distinct());
                        sent = eai.LastDocument;

                        // Sent or voided receipts are refused with the reason; the others are still sent.
                        Tick(f, "ctStatus", "新建", "作废");
                        Tick(f, "ctStatus_UF", "未生成", "已生成");
                        Ui.Click(f, "刷新");
                        Ui.Click(f, "全选");
                        // Sent and voided bills are refused with their reasons, and nothing new is
                        // sent.
                        Assert.Equal(new[] { "CGRK: 单据缺少表体行", "CGRK: 单据bu-ok已生成用友单据0000000001,不能重复生成!", "CGRK: 单据bu-void状态不是新建,不能生成!" },
                            Ui.Dialogs(() => Ui.Click(f, "生成用友单据")));
                        Assert.Equal(new[] { "", "0000000001" }, Rows(f, "c_CodeUF").Distinct());
                    }
                    finally { f.Close(); }
                });
                // Only the first document was accepted across both rounds.
                Assert.Equal(1, eai.AcceptedCount);
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(sent);
                XmlNode bill = doc.SelectSingleNode("ufinterface/storein");
                Assert.Equal("bu-ok", bill.Attributes["code"].Value);
                // The header fields are joined with spaces, and Trim drops any spaces the join
                // leaves at either end.
                Assert.Equal("bu-ok 2033-05-01 WH1 一号库 bu甲", string.Join(" ", bill.SelectSingleNode("header").ChildNodes.Cast<XmlNode>().Select(n => n.InnerText)).Trim());
                // Body entries leave out the package line and sum the lines per goods code, sorted
                // by code. G2 shows quantity 2 from its two lines and is listed after G1, though
                // it came first.
                Assert.Equal(new[] { "bu-ok G1 存货G1 1", "bu-ok G2 存货G2 2" },
                    bill.SelectNodes("body/entry").Cast<XmlNode>().Select(e => string.Join(" ", e.ChildNodes.Cast<XmlNode>().Select(n => n.InnerText))));
            }
            finally { eai.Stop(); }
        }
    }
}
