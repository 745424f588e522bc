/*
 * Shows and edits one B_Info_WH record keyed by c_Code, with BillNo holding that code. DataLoad
 * fetches the row, or appends a blank row with ID 0 when BillNo is empty, and binds the first row
 * to ctMain. DataSave checks the code and lets the panel write back. It then fixes BillNo for a
 * new entry, passes the whole DataSource to BizCommon.DataSave and reloads. The New button clears
 * BillNo and unlocks the code box before loading, because the panel only ever locks it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CommonAll.CommonFun;
using DevComponents.DotNetBar;

namespace Model.BaseInfo.WH {
    /// <summary>
    /// 仓库档案
    /// </summary>
    public partial class FrmSet_WH : CommonAll.MyForm.FrmV1_Bill {

        /// <summary>
        /// 构造窗口
        /// </summary>
        public FrmSet_WH() {
            InitializeComponent();
            UIsShowDialog = true;
        }

        #region ======重写父窗体方法======
        /// <summary>
        /// 初始化按钮
        /// </summary>
        /// <param name="bar"></param>
        public override void InitButton(Bar bar) {
            ButtonItem btnRef = BizToolBar.AddButton(bar, MyRes.刷新, "刷新");
            btnRef.Click += new EventHandler(this.btnRef_Click);

            ButtonItem btnNew = BizToolBar.AddButton(bar, MyRes.添加, "新增");
            btnNew.Click += new EventHandler(this.btnNew_Click);

            ButtonItem btnSave = BizToolBar.AddButton(bar, MyRes.保存, "保存");
            btnSave.Click += new EventHandler(this.btnSave_Click);

            ButtonItem btnExit = BizToolBar.AddButton(bar, MyRes.退出, "退出");
            btnExit.Click += new EventHandler(this.btnExit_Click);
        }

        /// <summary>
        /// 数据加载
        /// </summary>
        protected override void DataLoad() {
            try {
                string cmdText = @"
SELECT TOP 1 * FROM B_Info_WH WHERE c_Code = '{0}'
";
                // Doubling single quotes keeps the code inside the SQL literal; for example a
                // BillNo of A'1 yields c_Code = 'A''1'.
                cmdText = string.Format(cmdText, (BillNo ?? string.Empty).Replace("'", "''"));
                this.DataSource = CommonAll.DataDB.BizCommon.SQLSearch(cmdText);
                this.DataSource.Tables[0].TableName = "B_Info_WH";

                // The method returns before binding, so a missing record leaves ctMain on whatever
                // row it held before.
                if ((BillNo != string.Empty) && (this.DataSource.Tables[0].Rows.Count == 0)) {
                    CommonAll.CommonFun.BizMessage.ShowInfoMessage("单据未找到!");
                    return;
                }

                // A new entry starts with ID 0, the current user as creator and the current time;
                // DataSave later checks this ID of 0 to tell an unstored entry.
                if (BillNo == string.Empty) {
                    DataRow dr = this.DataSource.Tables[0].NewRow();
                    dr["ID"] = 0;
                    dr["c_CreateMan"] = CommonAll.UserSys.UserInfo.UserName;
                    dr["CreateDate"] = DateTime.Now;
                    this.DataSource.Tables[0].Rows.Add(dr);
                }

                ctMain.DataSource = this.DataSource.Tables[0].Rows[0];
                ctMain.DataLoad();

            } catch (Exception) {
                BizMessage.ShowErrorMessage("数据读取错误！");
            }
        }
        /// <summary>
        /// 数据保存
        /// </summary>
        protected override void DataSave() {
            try {
                if (ctMain.txtCode.CtValue.ToString() == "") {
                    MessageBox.Show("编号未填写!");
                    return;
                }
                ctMain.DataSave();
                if (BillNo == "") {
                    // This runs after ctMain.DataSave, so this value of c_Code is the last one
                    // written before the database save.
                    BillNo = ctMain.txtCode.CtValue.ToString();
                    DataSource.Tables[0].Rows[0]["c_Code"] = BillNo;
                }

                if (CommonAll.DataDB.BizCommon.DataSave(this.DataSource)) {
                } else {
                    CommonAll.CommonFun.BizMessage.ShowInfoMessage("保存失败");
                    // A new entry that was not stored stays new, with what was typed.
                    if (Convert.ToInt32(DataSource.Tables[0].Rows[0]["ID"]) == 0) { BillNo = string.Empty; return; }
                }
                // Reloads by BillNo after a save, and after a failed save of a stored entry.
                DataLoad();

            } catch {
                // Any exception lands here and closes the form, including an ID that
                // Convert.ToInt32 cannot read.
                CommonAll.CommonFun.BizMessage.ShowInfoMessage("数据异常，请重新打开");
                this.Close();
            }

        }
        #endregion
        #region ======工具栏事件======
        private void btnRef_Click(object sender, EventArgs e) {
            DataLoad();
        }
        private void btnNew_Click(object sender, EventArgs e) {
            // Clearing BillNo makes DataLoad build a blank row. The code box is unlocked here
            // because ctWH_Main.DataLoad never unlocks it.
            BillNo = string.Empty;
            ctMain.txtCode.CtReadOnly = false;
            DataLoad();
        }
        private void btnSave_Click(object sender, EventArgs e) {
            DataSave();
        }
        private void btnExit_Click(object sender, EventArgs e) {
            this.Close();
        }
        #endregion
    }
}
