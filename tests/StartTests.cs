/*
 * Covers startup. FrmLogin must reject a wrong password and a user whose status is 停用, each with a
 * message dialog, and accept a valid user with DialogResult.OK. A new FrmMain then builds its
 * function menu from that user's B_SysRight rows, so the menu follows whoever logged in last.
 * After switching to admin through UserInfo.Login, every menu item is clicked and must open
 * exactly one MDI child or show only the [存货档案] dialog. The second test opens the warehouse list
 * and checks its seeded rows and a column header.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CommonAll.CommonFun;
using Db = CommonAll.DataDB.BizCommon;
using CommonAll.MyControl;
using Model;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void LoginChecksPasswordAndStatusAndTheMenuFollowsTheRights()
        {
            // Both users get the password pw through BizEncoder.SetCode, bound to @p0; only their
            // status differs.
            Db.SQLSearchNo("INSERT INTO B_SysUser (c_Code, c_Name, c_Pwd, c_Status) VALUES ('st1', '停用者', @p0, '停用'), ('st2', '只读者', @p0, '正常')", BizEncoder.SetCode("pw"));
            // st2 receives only the rights whose menu form ends in FrmList_WH, which is why its
            // menu below holds one entry.
            Db.SQLSearchNo("INSERT INTO B_SysRight (c_UserCode, c_RightCode) SELECT 'st2', c_Code FROM B_SysMenu WHERE c_Form LIKE '%FrmList_WH'");
            Ui.Run(() =>
            {
                using (FrmLogin login = new FrmLogin())
                {
                    login.Show();
                    login.txtCode.Text = "st2";
                    login.txtPwd.Text = "wrong";
                    Assert.Equal(new[] { "密码错误!" }, Ui.Dialogs(() => login.btnLogin.PerformClick()));
                    login.txtCode.Text = "st1";
                    login.txtPwd.Text = "pw";
                    // st1 has the right password but a 停用 status; the status message shows the
                    // status is checked on its own.
                    Assert.Equal(new[] { "用户已停用!" }, Ui.Dialogs(() => login.btnLogin.PerformClick()));
                    // txtPwd still holds "pw" from the step above, so this login is valid.
                    login.txtCode.Text = "st2";
                    login.btnLogin.PerformClick();
                    Assert.Equal(DialogResult.OK, login.DialogResult);
                }
                // The menu is asserted without Show, so it must already be filled once the
                // constructor returns.
                using (FrmMain main = new FrmMain())
                {
                    Assert.Equal(new[] { "仓库档案" }, main.mnuFun.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                }
                string msg = "";
                Assert.True(CommonAll.UserSys.UserInfo.Login("admin", "admin", ref msg));
                using (FrmMain main = new FrmMain())
                {
                    main.Show();
                    foreach (ToolStripItem item in main.mnuFun.DropDownItems)
                    {
                        // The child count is taken before each click, so every item must add
                        // exactly one MDI child unless its only dialog is [存货档案].
                        int children = main.MdiChildren.Length;
                        List<string> dialogs = Ui.Dialogs(() => item.PerformClick());
                        Assert.True(main.MdiChildren.Length == children + 1 || dialogs.SequenceEqual(new[] { "[存货档案]" }), item.Text);
                    }
                    // Thirteen children remain open after all items have been clicked.
                    Assert.Equal(13, main.MdiChildren.Length);
                }
            });
        }

        [Fact]
        public void AListScreenOpensFromTheMenuAndLoadsRows()
        {
            Db.SQLSearchNo("INSERT INTO B_Info_WH (c_Code, c_Name) VALUES ('WH-S1', '一号库'), ('WH-S2', '二号库')");
            Ui.Run(() =>
            {
                Form f = FrmMain.OpenForm("Model.BaseInfo.WH.FrmList_WH");
                try
                {
                    // The filter gets the code prefix WH-S, yet both rows are expected even though
                    // their names do not contain it.
                    Ui.Enter(Ui.Get<CtData>(f, "txtName"), "WH-S");
                    DataGridView grid = Ui.Get<DataGridView>(f, "grdList");
                    Assert.Equal(new[] { "一号库", "二号库" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["c_Name"].Value));
                    Assert.Equal("名称", grid.Columns["c_Name"].HeaderText);
                }
                finally { f.Close(); }
            });
        }
    }
}
