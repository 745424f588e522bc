/*
 * Edits one goods record, loading it from B_Info_Goods by code into a single-row DataSet and
 * binding that row to the ctMain panel. An empty BillNo means a new record. DataLoad runs on
 * refresh, on new, and after each save attempt except a failed save of a new record. DataSave
 * copies the panel's values into the row, fixes a new record's code into BillNo and c_Code, stores
 * the DataSet, then reloads by that code.
 */
using System;
using DevComponents.DotNetBar;
using CommonAll.CommonFun;
using CommonAll.DataDB;
using CommonAll.MyForm;
using System.Data;
using System.Windows.Forms;

namespace Model.BaseInfo.Goods
{
    public partial class FrmSet_Goods : FrmV1_Bill
    {
        public FrmSet_Goods()
        {
            InitializeComponent();
            this.UIsShowDialog = true;
        }

        #region 加载工具栏
        public override void InitButton(Bar bar)
        {
            ButtonItem btn = null;
            // Buttons appear in call order: refresh, new, save, exit.
            btn = BizToolBar.AddButton(bar, MyRes.刷新, "刷新"); btn.Click += new EventHandler(this.btnRef_Click);
            btn = BizToolBar.AddButton(bar, MyRes.添加, "新增"); btn.Click += new EventHandler(this.btnNew_Click);
            btn = BizToolBar.AddButton(bar, MyRes.保存, "保存"); btn.Click += new EventHandler(this.btnSave_Click);
            btn = BizToolBar.AddButton(bar, MyRes.退出, "退出"); btn.Click += new EventHandler(this.btnExit_Click);
        }
        protected override void DataLoad()
        {
            try
            {
                string sql = @"
SELECT TOP 1 * FROM B_Info_Goods WHERE c_Code = '{0}'
";
                // Single quotes are doubled, so the code A'1 is queried as 'A''1'; a null BillNo
                // queries the empty code.
                sql = string.Format(sql, (this.BillNo ?? string.Empty).Replace("'", "''"));
                this.DataSource = BizCommon.SQLSearch(sql);
                this.DataSource.Tables[0].TableName = "B_Info_Goods";

                // A code that matches no row stops here, before the panel is rebound, so the panel
                // keeps showing what it held before.
                if (this.BillNo != string.Empty && this.DataSource.Tables[0].Rows.Count == 0)
                {
                    BizMessage.ShowInfoMessage("单据未找到!");
                    return;
                }

                if (this.BillNo == string.Empty)
                {
                    // A new record gets ID 0, along with its creator and creation time; DataSave
                    // reads ID 0 to tell an unsaved new record from a stored one.
                    DataRow newDataRow = this.DataSource.Tables[0].NewRow();
                    newDataRow["ID"] = 0;
                    newDataRow["c_CreateMan"] = CommonAll.UserSys.UserInfo.UserName;
                    newDataRow["CreateDate"] = DateTime.Now;
                    this.DataSource.Tables[0].Rows.Add(newDataRow);
                }

                // The panel edits Rows[0] directly; its DataSave writes the controls back into it.
                this.ctMain.DataSource = this.DataSource.Tables[0].Rows[0];
                this.ctMain.DataLoad();
            }
            catch (Exception)
            {
                BizMessage.ShowErrorMessage("数据读取错误！");
            }
        }
        protected override void DataSave()
        {
            try
            {
                // The code is required because for a new record it becomes BillNo, the key used to
                // reload the record.
                if (this.ctMain.txtCode.CtValue.ToString() == "")
                {
                    MessageBox.Show("编号未填写!");
                    return;
                }

                // Copies the panel's values into Rows[0]; the steps after this work on that row,
                // not on the controls.
                this.ctMain.DataSave();

                if (this.BillNo == "")
                {
                    // The typed code becomes BillNo, so the reload after saving fetches the stored
                    // row by that code.
                    this.BillNo = this.ctMain.txtCode.CtValue.ToString();
                    this.DataSource.Tables[0].Rows[0]["c_Code"] = this.BillNo;
                }
                if (BizCommon.DataSave(this.DataSource))
                { }
                else
                {
                    BizMessage.ShowInfoMessage("保存失败");
                    // A new record that was not stored stays new, with what was typed.
                    if (Convert.ToInt32(this.DataSource.Tables[0].Rows[0]["ID"]) == 0) { this.BillNo = string.Empty; return; }
                }
                // Reloading runs even when the save of a stored record failed, replacing unsaved
                // edits with what is stored.
                this.DataLoad();
            }
            catch
            {
                // Any exception while checking, copying or storing ends with the form closed.
                BizMessage.ShowInfoMessage("数据异常，请重新打开");
                this.Close();
            }

        }
        #endregion
        #region 按钮事件
        private void btnRef_Click(object sender, EventArgs e)
        {
            this.DataLoad();
        }
        private void btnNew_Click(object sender, EventArgs e)
        {
            this.BillNo = string.Empty;
            // The code box is made editable so the new record's code can be typed.
            this.ctMain.txtCode.CtReadOnly = false;
            this.DataLoad();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            this.DataSave();
        }
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
