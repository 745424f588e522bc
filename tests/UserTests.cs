/*
 * Exercises user administration through FrmUser_List and FrmUser_Set. It covers filtering,
 * creating and editing users with encoded passwords, deleting after confirmation, ticking function
 * and scope rights, and copying rights between users. It also checks that login, FrmMain's menu
 * and new barcode bills follow what was saved. Pick, Tick and Ticked act on a dialog's grdList,
 * and OpenSet runs an action and returns the newest FrmUser_Set from Application.OpenForms. Tests
 * that log in as another user restore the admin login in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommonAll.CommonFun;
using CommonAll.MyControl;
using CommonAll.UserSys;
using Db = CommonAll.DataDB.BizCommon;
using Model;
using Model.BaseInfo.SysUser;
using static Tests.BaseInfoTests;
using Xunit;

namespace Tests
{
    public class UserTests
    {
        /// <summary>
        /// Opens the user list and narrows it with the given text in txtName.
        /// </summary>
        private static Form OpenList(string filter)
        {
            Form f = FrmMain.OpenForm("Model.BaseInfo.SysUser.FrmUser_List");
            Ui.Enter(Ui.Get<CtData>(f, "txtName"), filter);
            return f;
        }

        /// <summary>
        /// Returns the last FrmUser_Set in Application.OpenForms; Last throws if the action opened
        /// none, which fails the test.
        /// </summary>
        private static FrmUser_Set OpenSet(Action open)
        {
            open();
            return Application.OpenForms.OfType<FrmUser_Set>().Last();
        }

        /// <summary>
        /// Handles the picker that SelectRow shows by making the row whose c_Code equals code
        /// current and pressing btnOK; First throws if the code is not listed.
        /// </summary>
        private static void Pick(CtData_Select_Table ct, string code)
        {
            Ui.Dialogs(() => ct.SelectRow(), dlg =>
            {
                DataGridView grid = Ui.Find<DataGridView>(dlg, "grdList");
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => code.Equals(r.Cells["c_Code"].Value)).Cells["c_Code"];
                Ui.Find<Button>(dlg, "btnOK").PerformClick();
            });
        }

        /// <summary>
        /// Ticks exactly these codes in the rights dialog and saves it.
        /// </summary>
        private static Action<Form> Tick(params string[] codes)
        {
            // Every row not named gets false, so earlier ticks are cleared: Tick("Dep", "YS",
            // "SysUser") on a user holding WH and Dep leaves WH unticked.
            return dlg =>
            {
                DataTable list = (DataTable)Ui.Find<DataGridView>(dlg, "grdList").DataSource;
                foreach (DataRow dr in list.Rows) dr["IsSelect"] = codes.Contains(dr["c_Code"].ToString());
                Ui.Click(dlg, "保存");
            };
        }

        private static string[] Ticked(Form dlg)
        {
            DataTable list = (DataTable)Ui.Find<DataGridView>(dlg, "grdList").DataSource;
            // true.Equals counts only a boolean true, so a null or DBNull IsSelect reads as
            // unticked; codes come back in table row order.
            return list.Rows.Cast<DataRow>().Where(r => true.Equals(r["IsSelect"])).Select(r => r["c_Code"].ToString()).ToArray();
        }

        [Fact]
        public void ListFiltersAndOpensTheUser()
        {
            Db.SQLSearchNo("INSERT INTO B_SysUser (c_Code, c_Name) VALUES ('ul-1', '列表甲'), ('ul-2', '列表乙')");
            Ui.Run(() =>
            {
                Form f = OpenList("列表甲");
                try
                {
                    Assert.Equal(new object[] { "ul-1" }, Codes(f));
                    Assert.Equal("账号", Ui.Get<DataGridView>(f, "grdList").Columns["c_Code"].HeaderText);
                    // ul-2 now also contains 列表甲, but it is expected only after 刷新 reruns the
                    // filter.
                    Db.SQLSearchNo("UPDATE B_SysUser SET c_Name = '列表甲改' WHERE c_Code = 'ul-2'");
                    Ui.Click(f, "刷新");
                    Assert.Equal(new object[] { "ul-1", "ul-2" }, Codes(f));
                    Select(f, "ul-2");
                    using (FrmUser_Set set = OpenSet(() => Ui.Click(f, "查看")))
                        Assert.Equal("列表甲改", Ui.Find<CtData>(set, "txtPerName").CtValue);
                    Select(f, "ul-1");
                    DataGridView grid = Ui.Get<DataGridView>(f, "grdList");
                    // OnMouseDoubleClick is protected, so it is invoked through reflection; the
                    // double click must open the current row, ul-1.
                    using (FrmUser_Set set = OpenSet(() => typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 50, 30, 0) })))
                        Assert.Equal("列表甲", Ui.Find<CtData>(set, "txtPerName").CtValue);
                }
                finally { f.Close(); }
            });
        }

        [Fact]
        public void NewUserIsSavedWithItsPasswordEncodedAndShownDecoded()
        {
            // A department, supplier and warehouse are seeded so the three pickers below have a
            // row to choose.
            Db.SQLSearchNo("INSERT INTO B_Info_Dep (c_Code, c_Name) VALUES ('UN-D', '用户部门')");
            Db.SQLSearchNo("INSERT INTO B_Info_Sup (c_Code, c_Name) VALUES ('UN-S', '用户供应商')");
            Db.SQLSearchNo("INSERT INTO B_Info_WH (c_Code, c_Name) VALUES ('UN-W', '用户仓库')");
            Ui.Run(() =>
            {
                Form f = OpenList("un-");
                try
                {
                    using (FrmUser_Set set = OpenSet(() => Ui.Click(f, "新增")))
                    {
                        CtData code = Ui.Find<CtData>(set, "txtCode");
                        // A new user's account is editable, and it must turn read-only once saved.
                        Assert.False(code.CtReadOnly);
                        code.CtValue = "un-1";
                        Ui.Find<CtData>(set, "txtPerName").CtValue = "新用户";
                        Ui.Find<CtData>(set, "ctStatus").CtValue = "停用";
                        Ui.Find<CtData>(set, "txtPwd").CtValue = "密码pw1";
                        Pick(Ui.Find<CtData_Select_Table>(set, "ctDep"), "UN-D");
                        Pick(Ui.Find<CtData_Select_Table>(set, "ctGYS"), "UN-S");
                        Pick(Ui.Find<CtData_Select_Table>(set, "ctWH"), "UN-W");
                        Ui.Find<CtData>(set, "txtUF").CtValue = "uf-name";
                        Ui.Find<CtData>(set, "txtMemo").CtValue = "备注";
                        Ui.Click(set, "保存");
                        Assert.True(code.CtReadOnly);

                        // the set form's own 新增 starts another user with the account open again
                        Ui.Click(set, "新增");
                        // 新增 inside the set form must clear the account, unlock it and clear the
                        // password.
                        Assert.Equal(new object[] { "", false, "" }, new object[] { code.CtValue, code.CtReadOnly, Ui.Find<CtData>(set, "txtPwd").CtValue });
                        code.CtValue = "un-2";
                        Ui.Click(set, "保存");
                    }
                    // CONCAT_WS joins the stored fields with "|" in the listed column order, so
                    // one string checks every saved field.
                    Assert.Equal("新用户|停用|UN-D|用户部门|UN-S|用户供应商|UN-W|用户仓库|uf-name|备注",
                        Cell("SELECT CONCAT_WS('|', c_Name, c_Status, c_DepCode, c_DepName, c_SupCode, c_SupName, c_WHCode, c_WHName, c_UFName, c_Memo) FROM B_SysUser WHERE c_Code = 'un-1'"));
                    string stored = Cell("SELECT c_Pwd FROM B_SysUser WHERE c_Code = 'un-1'");
                    // The stored password must differ from the typed one and BizEncoder.GetCode
                    // must turn it back into the typed one.
                    Assert.NotEqual("密码pw1", stored);
                    Assert.Equal("密码pw1", BizEncoder.GetCode(stored));
                    Assert.NotNull(Cell("SELECT ID FROM B_SysUser WHERE c_Code = 'un-2'"));

                    Ui.Click(f, "刷新");
                    Select(f, "un-1");
                    using (FrmUser_Set set = OpenSet(() => Ui.Click(f, "查看")))
                    {
                        // Reopening shows a read-only account, the decoded password, the status
                        // and the supplier name as ctGYS text.
                        Assert.Equal(new object[] { "un-1", true, "密码pw1", "停用", "用户供应商" }, new object[] {
                            Ui.Find<CtData>(set, "txtCode").CtValue, Ui.Find<CtData>(set, "txtCode").CtReadOnly,
                            Ui.Find<CtData>(set, "txtPwd").CtValue, Ui.Find<CtData>(set, "ctStatus").CtValue, Ui.Find<CtData>(set, "ctGYS").CtText });
                        Ui.Find<CtData>(set, "txtPerName").CtValue = "改名";
                        Ui.Find<CtData>(set, "txtPwd").CtValue = "pw2";
                        Ui.Click(set, "保存");
                    }
                    // Editing must save the new name and store pw2 in a form that GetCode decodes
                    // again.
                    Assert.Equal("改名|pw2", Cell("SELECT c_Name FROM B_SysUser WHERE c_Code = 'un-1'") + "|" + BizEncoder.GetCode(Cell("SELECT c_Pwd FROM B_SysUser WHERE c_Code = 'un-1'")));
                }
                finally { f.Close(); }
            });
        }

        [Fact]
        public void DeleteAsksAndDeletesOnlyOnYes()
        {
            Db.SQLSearchNo("INSERT INTO B_SysUser (c_Code, c_Name) VALUES ('ud-1', '待删')");
            Ui.Run(() =>
            {
                Form f = OpenList("ud-1");
                try
                {
                    Select(f, "ud-1");
                    // Answering No shows only the question and keeps the row; the second click
                    // must show the question and a success message and remove the row.
                    Assert.Equal(new[] { "确认删除？" }, Ui.Dialogs(() => Ui.Click(f, "删除"), Ui.Answer(DialogResult.No)));
                    Assert.NotNull(Cell("SELECT ID FROM B_SysUser WHERE c_Code = 'ud-1'"));
                    Assert.Equal(new[] { "确认删除？", "删除成功!" }, Ui.Dialogs(() => Ui.Click(f, "删除")));
                    Assert.Null(Cell("SELECT ID FROM B_SysUser WHERE c_Code = 'ud-1'"));
                    // The list is expected to be empty right after deletion, with no manual
                    // refresh.
                    Assert.Empty(Codes(f));
                }
                finally { f.Close(); }
            });
        }

        [Fact]
        public void RightsAreTickedSavedCopiedAndFollowedByTheMenuAtLogin()
        {
            Db.SQLSearchNo("INSERT INTO B_SysUser (c_Code, c_Name, c_Pwd) VALUES ('ur-1', '权限甲', @p0), ('ur-2', '权限乙', @p0)", BizEncoder.SetCode("pw"));
            // ur-1 starts with the WH and Dep rights, which the rights dialog must show ticked.
            Db.SQLSearchNo("INSERT INTO B_SysRight (c_UserCode, c_RightCode) VALUES ('ur-1', 'WH'), ('ur-1', 'Dep')");
            Db.SQLSearchNo("INSERT INTO B_Info_WH (c_Code, c_Name) VALUES ('UR-W1', '范围一'), ('UR-W2', '范围二')");
            // The finally block logs admin back in even when an assertion fails, since this test
            // logs in as ur-1.
            try
            {
                Ui.Run(() =>
                {
                    Form f = OpenList("ur-");
                    try
                    {
                        Select(f, "ur-1");
                        Ui.Dialogs(() => Ui.Click(f, "功能权限"), dlg =>
                        {
                            // The function-rights dialog lists fourteen rights.
                            Assert.Equal(14, Ui.Find<DataGridView>(dlg, "grdList").Rows.Count);
                            Assert.Equal(new[] { "WH", "Dep" }, Ticked(dlg));
                            // The ticks are replaced by Dep, YS and SysUser and saved.
                            Tick("Dep", "YS", "SysUser")(dlg);
                        });
                        Ui.Dialogs(() => Ui.Click(f, "范围权限"), dlg =>
                        {
                            // The scope dialog lists the seeded warehouses with none ticked; only
                            // UR-W2 is then ticked and saved.
                            Assert.Contains("UR-W2", ((DataTable)Ui.Find<DataGridView>(dlg, "grdList").DataSource).Rows.Cast<DataRow>().Select(r => r["c_Code"]));
                            Assert.Empty(Ticked(dlg));
                            Tick("UR-W2")(dlg);
                        });
                        // Reopening must show UR-W2 still ticked; the dialog is closed without
                        // saving.
                        Ui.Dialogs(() => Ui.Click(f, "范围权限"), dlg => { Assert.Equal(new[] { "UR-W2" }, Ticked(dlg)); dlg.Close(); });

                        Select(f, "ur-2");
                        // Runs 权限复制 for the current user, ur-2, and picks the source user in the
                        // dialog's grid.
                        Func<string, List<string>> copyFrom = code => Ui.Dialogs(() => Ui.Click(f, "权限复制"), dlg =>
                        {
                            DataGridView grid = Ui.Find<DataGridView>(dlg, "grdList");
                            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => code.Equals(r.Cells["c_Code"].Value)).Cells["c_Code"];
                            Ui.Find<Button>(dlg, "btnOK").PerformClick();
                        });
                        Assert.Equal(new[] { "[选择复制权限的用户]", "权限复制成功!" }, copyFrom("ur-1"));
                        // Copying from the user itself keeps its rights.
                        Assert.Equal(new[] { "[选择复制权限的用户]" }, copyFrom("ur-2"));
                        // With ur-2 selected, both its function and scope ticks must now equal
                        // ur-1's, so the copy covers both kinds of right.
                        Ui.Dialogs(() => Ui.Click(f, "功能权限"), dlg => { Assert.Equal(new[] { "Dep", "YS", "SysUser" }, Ticked(dlg)); dlg.Close(); });
                        Ui.Dialogs(() => Ui.Click(f, "范围权限"), dlg => { Assert.Equal(new[] { "UR-W2" }, Ticked(dlg)); dlg.Close(); });
                    }
                    finally { f.Close(); }

                    string msg = "";
                    // ur-1's menu must list exactly three entries, matching its three saved
                    // function rights.
                    Assert.True(UserInfo.Login("ur-1", "pw", ref msg));
                    using (FrmMain main = new FrmMain())
                        Assert.Equal(new[] { "部门档案", "颜色档案", "用户管理" }, main.mnuFun.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                });
            }
            finally { Ui.Run(() => { string msg = ""; UserInfo.Login("admin", "admin", ref msg); }); }
        }

        [Fact]
        public void LoginFollowsTheSavedStatusAndNewBarcodeBillsTakeTheUsersSupplier()
        {
            // The user starts 停用 and carries the supplier US-S.
            Db.SQLSearchNo("INSERT INTO B_SysUser (c_Code, c_Name, c_Pwd, c_Status, c_SupCode, c_SupName) VALUES ('us-1', '供应商用户', @p0, '停用', 'US-S', '登录供应商')", BizEncoder.SetCode("pw"));
            try
            {
                Ui.Run(() =>
                {
                    string msg = "";
                    // A disabled user cannot log in, even with the right password.
                    Assert.False(UserInfo.Login("us-1", "pw", ref msg));
                    Form f = OpenList("us-1");
                    try
                    {
                        Select(f, "us-1");
                        using (FrmUser_Set set = OpenSet(() => Ui.Click(f, "查看")))
                        {
                            Ui.Find<CtData>(set, "ctStatus").CtValue = "正常";
                            Ui.Click(set, "保存");
                        }
                    }
                    finally { f.Close(); }
                    // After the status is saved as 正常, a wrong password still fails and the right
                    // one succeeds.
                    Assert.False(UserInfo.Login("us-1", "wrong", ref msg));
                    Assert.True(UserInfo.Login("us-1", "pw", ref msg));
                    // For both barcode bill forms, ShowForm must raise no dialogs and must fill
                    // ctSup inside ctMain with the logged-in user's supplier code and name.
                    foreach (CommonAll.MyForm.FrmV1_Bill bill in new CommonAll.MyForm.FrmV1_Bill[] {
                        new Model.BillList.BarCode.Goods.FrmSet_BarCode_Goods(), new Model.BillList.BarCode.Package.FrmSet_BarCode_Package() })
                    {
                        using (bill)
                        {
                            Assert.Empty(Ui.Dialogs(() => bill.ShowForm()));
                            CtData_Select_Table sup = Ui.Get<CtData_Select_Table>(Ui.Get<Control>(bill, "ctMain"), "ctSup");
                            Assert.Equal("US-S|登录供应商", sup.CtValue + "|" + sup.CtText);
                        }
                    }
                });
            }
            finally { Ui.Run(() => { string msg = ""; UserInfo.Login("admin", "admin", ref msg); }); }
        }
    }
}
