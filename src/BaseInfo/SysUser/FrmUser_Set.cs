/*
 * Edits B_SysUser records through the inherited bill-table form. The constructor names the table
 * and hands the ctMain panel to the base as its data control. The toolbar buttons route to the
 * inherited load and save. A record with no bill number takes the code typed in the panel as its
 * number just before saving.
 */
using System;
using CommonAll.CommonFun;
using CommonAll.DataDB;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Model.BaseInfo.SysUser {
    /// <summary>
    /// 用户管理窗口
    /// </summary>
    public partial class FrmUser_Set : CommonAll.MyForm.FrmV1_Bill_Table1 {
        /// <summary>
        /// 构造窗口
        /// </summary>
        public FrmUser_Set() {
            InitializeComponent();

            UTableName = "B_SysUser";
            // ctMain exists only after InitializeComponent has run, so this assignment must come
            // after it.
            CtData = this.ctMain;

        }
        #region ======重写父窗体方法======
        /// <summary>
        /// 初始化按钮
        /// </summary>
        /// <param name="bar"></param>
        public override void InitButton(Bar bar) {
            // The base buttons are placed on the bar first, and refresh, save and exit are
            // appended after them.
            base.InitButton(bar);

            ButtonItem btnRef = BizToolBar.AddButton(bar, MyRes.刷新, "刷新");
            btnRef.Click += new EventHandler(this.btn_RefreshClick);

            ButtonItem btnSave = BizToolBar.AddButton(bar, MyRes.保存, "保存");
            btnSave.Click += new EventHandler(this.btnSave_Click);

            ButtonItem btnExit = BizToolBar.AddButton(bar, MyRes.退出, "退出");
            btnExit.Click += new EventHandler(this.btnExit_Click);
        }

        /// <summary>
        /// 数据加载
        /// </summary>
        protected override void DataLoad() {
            base.DataLoad();
        }
        #endregion
        #region ======工具栏事件======
        /// <summary>
        /// 保存单据
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e) {
            // With an empty BillNo, the typed code becomes the bill number and is copied into
            // c_Code of the first row, so the base save writes it.
            if (this.BillNo == "") {
                this.BillNo = ctMain.txtCode.CtValue.ToString();
                DataSource.Tables[0].Rows[0]["c_Code"] = BillNo;
            }

            DataSave();
        }
        /// <summary>
        /// 退出窗口
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e) {
            this.Close();
        }
        /// <summary>
        /// 刷新
        /// </summary>
        private void btn_RefreshClick(object sender, EventArgs e) {
            DataLoad();
        }
        #endregion
    }
}
