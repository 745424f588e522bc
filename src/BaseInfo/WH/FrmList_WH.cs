/*
 * Lists warehouse records from B_Info_WH in a grid and opens FrmSet_WH to create or edit them. The
 * constructor tags the grid and hooks name-box input and grid double-click; InitButton builds the
 * toolbar whose refresh, new, edit and exit buttons reach the handlers below. Refresh and finished
 * name input both rerun DataLoad, which queries by the typed text, binds the result, relabels
 * columns and applies the saved grid style. Double-click and edit open the editor with the
 * selected row's c_Code, while new opens it with no code.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using CommonAll.CommonFun;
using CommonAll;
using CommonAll.MyControl;
using CommonAll.MyForm;
using CommonAll.DataDB;
using GridTools = CommonAll.GridTools.BizCommon;
using DevComponents.DotNetBar;

namespace Model.BaseInfo.WH
{
    public partial class FrmList_WH : FrmV1_List
    {
        public FrmList_WH()
        {
            InitializeComponent();
            base.UAutoDataLoad = false;
            base.UIsPage = false;

            // DataLoad later reads this Tag as the key for the saved grid style, so it must be set
            // before any load runs.
            grdList.Tag = "Model.BaseInfo.WH.FrmList_WH";

            this.grdList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            this.txtName.u_InputFinsh += new CtData.U_InputFinsh(txtName_u_InputFinsh);

            this.grdList.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(grdList_CellMouseDoubleClick);

        }


        protected override void InitButton()
        {
            ButtonItem bi = null;

            bi = BizToolBar.AddButton(this.barMain, MyRes.刷新, "刷新");
            bi.Click += new EventHandler(this.btnRef_Click);
            // These three buttons are given the grid rather than a Click handler here.
            bi = BizToolBar.AddButton(this.barMain, ToolBarButtons.列设置, grdList);
            bi = BizToolBar.AddButton(this.barMain, ToolBarButtons.导出EXCEL, grdList);
            bi = BizToolBar.AddButton(this.barMain, ToolBarButtons.保存格式, grdList);
            bi = BizToolBar.AddButton(this.barMain, MyRes.添加, "新建");
            bi.Click += new EventHandler(this.btnNew_Click);
            bi = BizToolBar.AddButton(this.barMain, MyRes.编辑, "修改");
            bi.Click += new EventHandler(this.btnUpdate_Click);
            bi = BizToolBar.AddButton(this.barMain, MyRes.退出, "退出");
            bi.Click += new EventHandler(this.btnExit_Click);
        }

        protected override void DataLoad()
        {
            try
            {
                string strSql = @"
SELECT 
	 c_Code
	,c_Name
	,c_Memo
	,c_CreateMan
	,CreateDate
FROM B_Info_WH
WHERE   (c_Code LIKE '%{0}%' OR c_Name LIKE '%{0}%')

ORDER BY c_Code
                        ";
                // Single quotes are doubled so typed text stays inside the SQL literal: O'Neil
                // becomes O''Neil. Typing A1 gives LIKE '%A1%' on both code and name, and an empty
                // box gives '%%', which matches every row whose code or name is not null.
                strSql = string.Format(strSql, this.txtName.CtValue.ToString().Replace("'", "''"));
                DataSource = BizCommon.SQLSearch(strSql).Tables[0];
                // The grid is bound to the table's DefaultView, so its columns exist by the time
                // the loop below runs.
                this.grdList.DataSource = DataSource.DefaultView;

                // Every column becomes read-only; the five queried columns get Chinese headers and
                // any other column is hidden.
                foreach (DataGridViewColumn dc in this.grdList.Columns)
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
                FunCommon.RefreshColumns(grdList);

                // The style is applied after the headers are set, keyed by the Tag from the
                // constructor.
                GridTools.StyleLoad(this.grdList, this.grdList.Tag.ToString());
            }
            catch (System.Exception)
            {
                throw;
            }
        }


        private void txtName_u_InputFinsh(CtData obj)
        {
            DataLoad();
        }

        private void txtPerName_u_InputFinsh(CtData obj)
        {
            DataLoad();
        }

        private void grdList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // When no row is selected this gives null and nothing opens.
            DataRow dr = GridTools.GridSelectRow(this.grdList);
            if (dr == null)
                return;

            FrmSet_WH f = new FrmSet_WH();
            // The row's c_Code tells the editor which warehouse to load.
            f.ShowForm(dr["c_Code"].ToString());
        }

        private void btnRef_Click(object sender, EventArgs e)
        {
            DataLoad();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            FrmSet_WH f = new FrmSet_WH();
            // With no code passed, the editor opens for a new record.
            f.ShowForm();
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            DataRow dr = GridTools.GridSelectRow(this.grdList);
            if (dr == null)
                return;

            FrmSet_WH f = new FrmSet_WH();
            f.ShowForm(dr["c_Code"].ToString());
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
