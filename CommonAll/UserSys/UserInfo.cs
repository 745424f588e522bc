/*
 * Holds the signed-in user and edits user permissions. Login reads the user row by code, checks
 * its status and password, and only on success fills UserCode, UserName and UserData, which other
 * windows read for defaults such as the creator name. Permission editing for both menu functions
 * and warehouses goes through one shared checklist dialog, ShowRight. ShowRightCode_Copy replaces
 * one user's rows in both permission tables with another user's rows in a single SQL batch.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonAll.CommonFun;
using CommonAll.MyControl;
using DevComponents.DotNetBar;

namespace CommonAll.UserSys
{
    /// <summary>
    /// 当前用户与权限
    /// </summary>
    public static class UserInfo
    {
        public static string UserCode { get; private set; } = "";
        public static string UserName { get; private set; } = "";

        /// <summary>
        /// 用户表中的这一行
        /// </summary>
        public static DataRow UserData { get; private set; }

        public static string Table_User { get; set; } = "B_SysUser";
        public static string Table_Right { get; set; } = "B_SysRight";

        /// <summary>
        /// 范围权限表（用户可用的仓库）
        /// </summary>
        public const string Table_RightItem = "B_SysRightItem";

        /// <summary>
        /// 登录：账号存在、状态正常、密码相符
        /// </summary>
        public static bool Login(string code, string pwd, ref string msg)
        {
            // Only the first matching row is examined.
            DataTable dt = DataDB.BizCommon.SQLSearch("SELECT * FROM " + Table_User + " WHERE c_Code = @p0", code).Tables[0];
            // Checks run in order, so msg names the first one that fails. The password check
            // compares pwd with BizEncoder.GetCode applied to the stored c_Pwd. msg is left
            // unchanged on success, and a failed attempt keeps the previous user's fields.
            if (dt.Rows.Count == 0) msg = "用户不存在!";
            else if (BizDataConvert.ToString(dt.Rows[0]["c_Status"]) != "正常") msg = "用户已停用!";
            else if (BizEncoder.GetCode(BizDataConvert.ToString(dt.Rows[0]["c_Pwd"])) != pwd) msg = "密码错误!";
            else
            {
                UserData = dt.Rows[0];
                UserCode = BizDataConvert.ToString(UserData["c_Code"]);
                UserName = BizDataConvert.ToString(UserData["c_Name"]);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 功能权限：勾选用户可打开的菜单功能
        /// </summary>
        public static void ShowRightCode_Grid(string user)
        {
            // Items come from B_SysMenu in i_Order order; a ticked item is a Table_Right row
            // holding the menu code in c_RightCode.
            ShowRight("功能权限 - " + user, "SELECT c_Code, c_Name FROM B_SysMenu ORDER BY i_Order", Table_Right, "c_RightCode", user);
        }

        /// <summary>
        /// 范围权限：勾选用户可用的仓库
        /// </summary>
        public static void ShowUserRightItem(string user)
        {
            // Items come from V_Info_WH; a ticked warehouse is a B_SysRightItem row holding its
            // code in c_WHCode.
            ShowRight("范围权限 - " + user, "SELECT c_Code, c_Name FROM V_Info_WH ORDER BY c_Code", Table_RightItem, "c_WHCode", user);
        }

        /// <summary>
        /// 权限复制：选一个用户，把他的功能与范围权限给这个用户
        /// </summary>
        public static void ShowRightCode_Copy(string user)
        {
            // The picker lists Table_User, filtering on code or name with the typed text in place
            // of {0}.
            using (FrmSelect_Table f = new FrmSelect_Table("复制权限的用户", Table_User, "AND (c_Code LIKE '%{0}%' OR c_Name LIKE '%{0}%')", "c_Code", "c_Code", "c_Name"))
            {
                if (f.ShowDialog() != DialogResult.OK || f.SelectRow == null) return;
                string from = BizDataConvert.ToString(f.SelectRow["c_Code"]);
                // Copying a user onto itself is skipped because the batch first deletes the
                // target's rows, so its INSERT would then copy from an emptied set and leave no
                // rights.
                if (from == user) return;
                // @p0 is the target user and @p1 the source; each table is cleared for the target
                // and refilled from the source's rows, functions into c_RightCode and warehouses
                // into c_WHCode.
                DataDB.BizCommon.SQLSearchNo(string.Format(@"
DELETE FROM {0} WHERE c_UserCode = @p0;
INSERT INTO {0} (c_UserCode, c_RightCode) SELECT @p0, c_RightCode FROM {0} WHERE c_UserCode = @p1;
DELETE FROM {1} WHERE c_UserCode = @p0;
INSERT INTO {1} (c_UserCode, c_WHCode) SELECT @p0, c_WHCode FROM {1} WHERE c_UserCode = @p1;", Table_Right, Table_RightItem), user, from);
                BizMessage.ShowInfoMessage("权限复制成功!");
            }
        }

        /// <summary>
        /// 勾选窗口：列出各项，勾上用户已有的；保存时增删权限表的行
        /// </summary>
        private static void ShowRight(string title, string listSql, string table, string column, string user)
        {
            DataTable list = DataDB.BizCommon.SQLSearch(listSql).Tables[0];
            DataSet ds = DataDB.BizCommon.SQLSearch("SELECT * FROM " + table + " WHERE c_UserCode = @p0", user);
            DataTable rights = ds.Tables[0];
            rights.TableName = table;
            // The extra bool column carries the tick state; an item starts ticked when the user's
            // rows already contain its code.
            list.Columns.Add(GridTools.BizCommon.ColumnSelect, typeof(bool));
            // Single quotes in a code are doubled so the DataTable.Select filter still parses; A'B
            // becomes A''B.
            foreach (DataRow dr in list.Rows)
                dr[GridTools.BizCommon.ColumnSelect] = rights.Select(column + " = '" + dr["c_Code"].ToString().Replace("'", "''") + "'").Length > 0;

            using (Form f = new Form { Text = title, Size = new Size(400, 480), StartPosition = FormStartPosition.CenterParent })
            {
                DataGridView grid = new DataGridView { Name = "grdList", Dock = DockStyle.Fill, AllowUserToAddRows = false, DataSource = list };
                Bar bar = new Bar();
                f.Controls.Add(grid);
                f.Controls.Add(bar);
                // Column captions and read-only flags are set on Load, after the bound grid has
                // generated its columns.
                f.Load += (s, e) =>
                {
                    grid.Columns["c_Code"].HeaderText = "编码";
                    grid.Columns["c_Name"].HeaderText = "名称";
                    grid.Columns["c_Code"].ReadOnly = grid.Columns["c_Name"].ReadOnly = true;
                    grid.Columns[GridTools.BizCommon.ColumnSelect].HeaderText = "选择";
                };
                BizToolBar.AddButton(bar, ToolBarButtons.全选, grid);
                BizToolBar.AddButton(bar, ToolBarButtons.反选, grid);
                BizToolBar.AddButton(bar, null, "保存").Click += (s, e) =>
                {
                    // Commits a checkbox still in edit so its value reaches the list row.
                    grid.EndEdit();
                    foreach (DataRow dr in list.Rows)
                    {
                        DataRow[] had = rights.Select(column + " = '" + dr["c_Code"].ToString().Replace("'", "''") + "'");
                        // Only a stored true counts as ticked; DBNull and false both leave the
                        // item unticked.
                        bool tick = true.Equals(dr[GridTools.BizCommon.ColumnSelect]);
                        // A ticked item with no row gets a new one with ID 0; a ticked item that
                        // already has one is left alone.
                        if (tick && had.Length == 0)
                        {
                            DataRow n = rights.NewRow();
                            n["ID"] = 0;
                            n["c_UserCode"] = user;
                            n[column] = dr["c_Code"];
                            rights.Rows.Add(n);
                        }
                        // For an unticked item, the ID of each existing row is negated, so 7
                        // becomes -7, before the whole DataSet goes to DataSave.
                        if (!tick) foreach (DataRow r in had) r["ID"] = -Convert.ToInt32(r["ID"]);
                    }
                    // On success the dialog closes; on failure it stays open with the changes
                    // still in memory.
                    if (DataDB.BizCommon.DataSave(ds)) f.Close();
                    else BizMessage.ShowErrorMessage("保存失败");
                };
                BizToolBar.AddButton(bar, null, "退出").Click += (s, e) => f.Close();
                f.ShowDialog();
            }
        }
    }
}
