/*
 * Lists colours from B_Info_YS in grdList, filtered by the text in txtName against code or name.
 * DataLoad builds the query, binds the result to the grid, sets the headers, hides other columns,
 * and then applies the grid's saved layout keyed by grdList.Tag. Finishing input in txtName or
 * pressing refresh reruns DataLoad. The new button opens an empty FrmSet_YS, while the edit button
 * and a double-click open it with the selected row's c_Code.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CommonAll;
using CommonAll.CommonFun;
using CommonAll.DataDB;
using CommonAll.GridTools;
using CommonAll.MyForm;
using DevComponents.DotNetBar;

namespace Model.BaseInfo.YS
{
    public partial class FrmList_YS : FrmV1_List
    {
        /// <summary>
        /// Wires up the filter box and the double-click after InitializeComponent has created
        /// txtName. The Tag string set here is the key that DataLoad later hands to StyleLoad, so
        /// changing it changes which stored grid layout is loaded.
        /// </summary>
        public FrmList_YS()
        {
            InitializeComponent();
            this.UAutoDataLoad = false;
            this.UIsPage = false;
            grdList.Tag = "Model.BaseInfo.YS.FrmList_YS";
            grdList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            txtName.u_InputFinsh += new CommonAll.MyControl.CtData.U_InputFinsh(txtName_u_InputFinsh);
            grdList.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(grdList_CellMouseDoubleClick);
        }

        #region 界面

        /// <summary>
        /// Adds toolbar items to barMain in the order shown. Only refresh, new, edit and exit get
        /// click handlers here; the column-settings, save-format and print-preview items are given
        /// grdList to act on.
        /// </summary>
        protected override void InitButton()
        {
            ButtonItem item = null;
            item = BizToolBar.AddButton(this.barMain, MyRes.刷新, "刷新");
            item.Click += new EventHandler(btnRef_Click);
            item = BizToolBar.AddButton(this.barMain, ToolBarButtons.列设置, grdList);
            item = BizToolBar.AddButton(this.barMain, ToolBarButtons.保存格式, grdList);
            item = BizToolBar.AddButton(this.barMain, ToolBarButtons.打印预览, grdList);
            item = BizToolBar.AddButton(this.barMain, MyRes.添加, "新建");
            item.Click += new EventHandler(btnNew_Click);
            item = BizToolBar.AddButton(this.barMain, MyRes.编辑, "修改");
            item.Click += new EventHandler(btnUpdate_Click);
            item = BizToolBar.AddButton(this.barMain, MyRes.退出, "退出");
            item.Click += new EventHandler(btnExit_Click);
        }
        
        #endregion

        #region 数据

        protected override void DataLoad()
        {
            try
            {
                // {0} appears twice, so one filter value matches either column. An empty filter
                // gives LIKE '%%', which keeps every row whose code or name is not null.
                string strSQL = @"
SELECT 
	 c_Code
	,c_Name
	,c_Memo
	,c_CreateMan
	,CreateDate
FROM B_Info_YS
WHERE   (c_Code LIKE '%{0}%' OR c_Name LIKE '%{0}%')

ORDER BY c_Code
                        ";
                // Single quotes are doubled before formatting so the value stays inside the SQL
                // literal; for example, A'B becomes LIKE '%A''B%'.
                strSQL = string.Format(strSQL, txtName.CtValue.ToString().Replace("'", "''"));
                DataSource = CommonAll.DataDB.BizCommon.SQLSearch(strSQL).Tables[0];
                grdList.DataSource = DataSource.DefaultView;
                // Every column is made read-only, and only the five selected columns get headers;
                // any other column is hidden.
                foreach (DataGridViewColumn dc in grdList.Columns)
                {
                    dc.ReadOnly = true;
                    switch (dc.Name)
                    {
                        case "c_Code":
                            dc.HeaderText = "编码";
                            break;
                        case "c_Name":
                            dc.HeaderText = "名称";
                            break;
                        case "c_Memo":
                            dc.HeaderText = "备注";
                            break;
                        case "c_CreateMan":
                            dc.HeaderText = "制单人";
                            break;
                        case "CreateDate":
                            dc.HeaderText = "制单时间";
                            break;
                        default:
                            dc.Visible = false;
                            break;
                    }
                }
                // Runs after the headers are set, so the saved style loaded for this Tag is
                // applied last.
                FunCommon.RefreshColumns(grdList);
                CommonAll.GridTools.BizCommon.StyleLoad(grdList, grdList.Tag.ToString());
            }
            catch (Exception)
            {
                throw;
            }
        }
        
        #endregion

        #region 事件

        #region 控件
        void txtName_u_InputFinsh(CommonAll.MyControl.CtData obj)
        {
            DataLoad();
        }
        void txtPerName_u_InputFinsh(CommonAll.MyControl.CtData obj)
        {
            DataLoad();
        }
        void grdList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // GridSelectRow gives null when no row is selected, and then nothing opens.
            DataRow dr = CommonAll.GridTools.BizCommon.GridSelectRow(grdList);
            if (dr == null) return;
            FrmSet_YS frm = new FrmSet_YS();
            frm.ShowForm(dr["c_Code"].ToString());
        }
        #endregion

        #region 按钮
        private void btnRef_Click(object sender, EventArgs e)
        {
            DataLoad();
        }
        private void btnNew_Click(object sender, EventArgs e)
        {
            FrmSet_YS frm = new FrmSet_YS();
            frm.ShowForm();
        }
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            DataRow dr = CommonAll.GridTools.BizCommon.GridSelectRow(grdList);
            if (dr == null) return;
            FrmSet_YS frm = new FrmSet_YS();
            frm.ShowForm(dr["c_Code"].ToString());
        }
        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #endregion
    }
}
