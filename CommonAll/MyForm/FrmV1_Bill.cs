/*
 * Base windows for editing one bill. FrmV1_Bill adds its toolbar once and reloads the bill every
 * time the form loads, and ShowForm sets BillNo beforehand so that load knows which bill to fetch
 * or whether to start a new one. FrmV1_Bill_Table1 fills in that flow for a single table. Its
 * DataLoad queries the row whose c_Code equals BillNo, or adds a blank row marked with ID 0, and
 * hands it to a CtPanel_Data_One. Its DataSave lets the panel write back, stores the DataSet and
 * reloads.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CommonAll.CommonFun;
using CommonAll.MyControl;
using DevComponents.DotNetBar;

namespace CommonAll.MyForm
{
    /// <summary>
    /// 单据窗口：BillNo 为空即新单；打开时建工具栏并加载
    /// </summary>
    [DesignerCategory("Code")]
    public class FrmV1_Bill : Form
    {
        protected Bar barMain = new Bar();
        private bool buttonsReady;

        public FrmV1_Bill()
        {
            Controls.Add(barMain);
        }

        public string BillNo { get; set; } = "";
        public DataSet DataSource { get; set; }

        /// <summary>
        /// 以对话框打开
        /// </summary>
        public bool UIsShowDialog { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!buttonsReady)
            {
                buttonsReady = true;
                InitButton(barMain);
            }
            // Load fires only the first time a form is shown, so a BillNo set later takes effect
            // at the next explicit DataLoad.
            DataLoad();
        }

        public virtual void InitButton(Bar bar)
        {
        }

        protected virtual void DataLoad()
        {
        }

        protected virtual void DataSave()
        {
        }

        public virtual void ShowForm()
        {
            ShowForm("");
        }

        public virtual void ShowForm(string code)
        {
            // BillNo is set before showing because the first showing raises Load, which calls
            // DataLoad with it; a null code becomes an empty string, meaning a new bill.
            BillNo = code ?? "";
            // ShowDialog blocks until the window closes; Show returns at once.
            if (UIsShowDialog) ShowDialog();
            else
            {
                Show();
                Activate();
            }
        }
    }

    /// <summary>
    /// 单表单行窗口：表 UTableName 的一行（按 c_Code）由面板 CtData 编辑
    /// </summary>
    [DesignerCategory("Code")]
    public class FrmV1_Bill_Table1 : FrmV1_Bill
    {
        public string UTableName { get; set; }
        public CtPanel_Data_One CtData { get; set; }

        public override void InitButton(Bar bar)
        {
            BizToolBar.AddButton(bar, null, "新增").Click += (s, e) =>
            {
                BillNo = "";
                // 面板加载只会锁住编码（txtCode），新单要先解开
                foreach (CtData ct in CtData.Controls.Find("txtCode", true).OfType<CtData>()) ct.CtReadOnly = false;
                DataLoad();
            };
        }

        protected override void DataLoad()
        {
            try
            {
                // BillNo is passed as parameter @p0; an empty BillNo still runs the query, and the
                // new-row branch below supplies the row.
                DataSource = DataDB.BizCommon.SQLSearch("SELECT * FROM " + UTableName + " WHERE c_Code = @p0", BillNo);
                DataTable dt = DataSource.Tables[0];
                // The table takes the name in UTableName before the DataSet is later handed to
                // DataSave.
                dt.TableName = UTableName;
                if (BillNo != "" && dt.Rows.Count == 0)
                {
                    BizMessage.ShowInfoMessage("单据未找到!");
                    // Returns without touching the panel, so it keeps showing whatever row it
                    // already had.
                    return;
                }
                if (BillNo == "")
                {
                    DataRow dr = dt.NewRow();
                    // ID 0 marks the row as not yet stored; DataSave checks it to decide whether a
                    // failed save is still a new bill.
                    dr["ID"] = 0;
                    if (dt.Columns.Contains("c_CreateMan")) dr["c_CreateMan"] = UserSys.UserInfo.UserName;
                    if (dt.Columns.Contains("CreateDate")) dr["CreateDate"] = DateTime.Now;
                    dt.Rows.Add(dr);
                }
                CtData.DataSource = dt.Rows[0];
                CtData.DataLoad();
            }
            catch (Exception)
            {
                // Any failure while querying or binding, including an unset CtData, ends here with
                // only a message.
                BizMessage.ShowErrorMessage("数据读取错误！");
            }
        }

        protected override void DataSave()
        {
            // The panel must write its controls into the row before the DataSet is saved.
            CtData.DataSave();
            if (!DataDB.BizCommon.DataSave(DataSource))
            {
                BizMessage.ShowInfoMessage("保存失败");
                // 未存入的新单仍是新单，保留所填内容
                if (Convert.ToInt32(DataSource.Tables[0].Rows[0]["ID"]) == 0) { BillNo = ""; return; }
            }
            // Also reached when saving an already stored bill fails, so in that case the row is
            // read again from the database and the unsaved edits are replaced.
            DataLoad();
        }
    }
}
