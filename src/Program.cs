/*
 * Starts the application: the login dialog must close with OK before the MDI main window runs.
 * FrmLogin passes the trimmed account and the untrimmed password to UserInfo.Login. FrmMain fills
 * its 功能 menu with the menu rows the logged-in user has rights to, and each item opens its form
 * through OpenForm by type name.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CommonAll.CommonFun;
using CommonAll.MyForm;
using CommonAll.UserSys;

namespace Model
{
    static class Program
    {
        /// <summary>
        /// 登录，然后打开主窗口
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            using (FrmLogin login = new FrmLogin())
            {
                // Cancel, Escape or closing the dialog ends the program without a main window; the
                // using block disposes the dialog before Application.Run.
                if (login.ShowDialog() != DialogResult.OK) return;
            }
            Application.Run(new FrmMain());
        }
    }

    /// <summary>
    /// 登录：账号、密码，状态须为正常
    /// </summary>
    public class FrmLogin : Form
    {
        public readonly TextBox txtCode = new TextBox { Left = 80, Top = 20, Width = 160 };
        public readonly TextBox txtPwd = new TextBox { Left = 80, Top = 52, Width = 160, UseSystemPasswordChar = true };
        public readonly Button btnLogin = new Button { Text = "登录", Left = 80, Top = 88, Width = 75 };
        private readonly Button btnExit = new Button { Text = "退出", Left = 165, Top = 88, Width = 75, DialogResult = DialogResult.Cancel };

        public FrmLogin()
        {
            Text = "登录";
            ClientSize = new Size(280, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.AddRange(new Control[] {
                new Label { Text = "账号", Left = 20, Top = 23, Width = 55 }, txtCode,
                new Label { Text = "密码", Left = 20, Top = 55, Width = 55 }, txtPwd, btnLogin, btnExit });
            AcceptButton = btnLogin;
            CancelButton = btnExit;
            btnLogin.Click += (s, e) =>
            {
                string msg = "";
                // Setting DialogResult closes the modal dialog with OK. On failure, msg carries
                // Login's reason and the dialog stays open for another try.
                if (UserInfo.Login(txtCode.Text.Trim(), txtPwd.Text, ref msg)) DialogResult = DialogResult.OK;
                else BizMessage.ShowErrorMessage(msg);
            };
        }
    }

    /// <summary>
    /// 主窗口：菜单列出用户有权限的功能，点击打开
    /// </summary>
    public class FrmMain : Form
    {
        public readonly ToolStripMenuItem mnuFun = new ToolStripMenuItem("功能");

        public FrmMain()
        {
            Text = "条码管理 - " + UserInfo.UserName;
            IsMdiContainer = true;
            Size = new Size(1260, 880);
            WindowState = FormWindowState.Maximized;
            MenuStrip menu = new MenuStrip();
            menu.Items.Add(mnuFun);
            menu.Items.Add(new ToolStripMenuItem("退出", null, (s, e) => Close()));
            MainMenuStrip = menu;
            Controls.Add(menu);

            // The rights table name from UserInfo.Table_Right is joined into the SQL text, while
            // the user code goes in as @p0. Menu items follow i_Order.
            DataTable dt = CommonAll.DataDB.BizCommon.SQLSearch(@"
SELECT A.c_Code, A.c_Name, A.c_Form
FROM B_SysMenu AS A
INNER JOIN " + UserInfo.Table_Right + @" AS B ON A.c_Code = B.c_RightCode
WHERE B.c_UserCode = @p0
ORDER BY A.i_Order", UserInfo.UserCode).Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                // Read here so the click handler captures the class name string rather than the
                // DataRow.
                string form = dr["c_Form"].ToString();
                mnuFun.DropDownItems.Add(new ToolStripMenuItem(dr["c_Name"].ToString(), null, (s, e) => OpenForm(form)));
            }
        }

        /// <summary>
        /// 打开功能的窗口：列表窗口作为子窗口
        /// </summary>
        public static Form OpenForm(string className)
        {
            // Type.GetType with true throws if className cannot be resolved, and the cast throws
            // if the type is not a Form. List forms get the BizForm opening setup. Any other form
            // is cast to FrmV1_Bill, so it must be one.
            Form f = (Form)Activator.CreateInstance(Type.GetType(className, true));
            if (f is FrmV1_List)
            {
                BizForm.FormOpenSet(f);
                ((FrmV1_List)f).ShowForm();
            }
            else ((FrmV1_Bill)f).ShowForm();
            return f;
        }
    }
}
