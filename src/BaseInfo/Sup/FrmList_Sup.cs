/*
 * Lists suppliers from B_Info_Sup in a read-only grid filtered by the text in txtName, and opens
 * FrmSet_Sup to add or edit one. DataLoad reruns the query when input in the filter box is
 * finished or refresh is pressed. It then relabels the columns and applies the saved grid style,
 * keyed by the grid's Tag. Double-click and the 修改 button open the editor with the selected row's
 * c_Code, while 新建 opens it with no code.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CommonAll.CommonFun;
using CommonAll.DataDB;
using CommonAll.GridTools;
using CommonAll.MyForm;
using CommonAll.MyControl;
using DevComponents.DotNetBar;

namespace Model.BaseInfo.Sup
{
    public partial class FrmList_Sup : FrmV1_List
    {
        #region 窗体加载＆控件初始化
        public FrmList_Sup()
        {
            InitializeComponent();

            this.UAutoDataLoad = false;//关闭数据库的自动装载
            this.UIsPage = false;
            //datagridview样式加载必备条件
            this.grdList.Tag = "Model.BaseInfo.Sup.FrmList_Sup";//绑定调用代码
            this.grdList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            //查询
            this.txtName.u_InputFinsh += new CommonAll.MyControl.CtData.U_InputFinsh(txtName_u_InputFinsh);
            //双击查询细节
            this.grdList.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grdList_CellMouseDoubleClick);
        }

        //加载工具栏
        protected override void InitButton()
        {
            ButtonItem btn = null;
            btn = BizToolBar.AddButton(this.barMain, MyRes.刷新, "刷新"); btn.Click += new EventHandler(btnRef_Click);
            // These three calls pass the grid instead of a click handler, so BizToolBar binds the
            // separator, column settings and print buttons to grdList.
            btn = BizToolBar.AddButton(this.barMain, ToolBarButtons.分隔符, this.grdList);
            btn = BizToolBar.AddButton(this.barMain, ToolBarButtons.列设置, this.grdList);
            btn = BizToolBar.AddButton(this.barMain, ToolBarButtons.打印, this.grdList);
            btn = BizToolBar.AddButton(this.barMain, MyRes.添加, "新建"); btn.Click += new EventHandler(this.btnNew_Click);
            btn = BizToolBar.AddButton(this.barMain, MyRes.编辑, "修改"); btn.Click += new EventHandler(this.btnUpdate_Click);
            btn = BizToolBar.AddButton(this.barMain, MyRes.退出, "退出"); btn.Click += new EventHandler(this.btnExit_Click);
        }
        #endregion
        #region 绑定数据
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
FROM B_Info_Sup
WHERE   (c_Code LIKE '%{0}%' OR c_Name LIKE '%{0}%')

ORDER BY c_Code
                        ";
                // The filter text goes into both LIKE patterns with quotes doubled. Typing ab'c
                // gives '%ab''c%', which matches rows whose code or name contains ab'c. An empty
                // box gives '%%', which matches every row whose code or name is not null.
                strSql = string.Format(strSql,
                    this.txtName.CtValue.ToString().Replace("'", "''")
                    );

                this.DataSource = CommonAll.DataDB.BizCommon.SQLSearch(strSql).Tables[0];
                this.grdList.DataSource = this.DataSource.DefaultView;
                // Every column is made read-only. The five queried columns get Chinese headers and
                // any other column is hidden, so a column added to the query stays invisible until
                // a case is added here.
                foreach (DataGridViewColumn item in this.grdList.Columns)
                {
                    item.ReadOnly = true;
                    switch (item.Name)
                    {
                        case "c_Code":
                            item.HeaderText = "编码";
                            break;
                        case "c_Name":
                            item.HeaderText = "名称";
                            break;
                        case "c_Memo":
                            item.HeaderText = "备注";
                            break;
                        case "c_CreateMan":
                            item.HeaderText = "制单人";
                            break;
                        case "CreateDate":
                            item.HeaderText = "制单时间";
                            break;
                        default:
                            item.Visible = false;
                            break;
                    }
                }
                // Runs after the headers and visibility are set; the saved style is looked up by
                // the Tag string set in the constructor.
                FunCommon.RefreshColumns(this.grdList);
                CommonAll.GridTools.BizCommon.StyleLoad(grdList, this.grdList.Tag.ToString());
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #region 数据查询
        private void txtName_u_InputFinsh(CommonAll.MyControl.CtData obj)
        {
            this.DataLoad();
        }

        private void txtPerName_u_InputFinsh(CommonAll.MyControl.CtData obj)
        {
            this.DataLoad();
        }
        #endregion
        #region grd列事件
        //明细双击查看事件
        private void grdList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A null row from GridSelectRow ends the handler without opening an editor.
            DataRow dr = CommonAll.GridTools.BizCommon.GridSelectRow(this.grdList);
            if (dr == null) return;
            FrmSet_Sup frm = new FrmSet_Sup();
            frm.ShowForm(dr["c_Code"].ToString());
        }
        #endregion
        #region 按钮事件
        private void btnRef_Click(object sender, EventArgs e)
        {
            this.DataLoad();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // With no code, the editor opens for a new supplier. The list is not reloaded here, so
            // a new row shows only after a refresh or a new filter.
            FrmSet_Sup frm = new FrmSet_Sup();
            frm.ShowForm();
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Same path as the double-click: the selected row's c_Code opens the supplier editor,
            // and a null selection does nothing.
            DataRow dr = CommonAll.GridTools.BizCommon.GridSelectRow(this.grdList);
            if (dr == null)
                return;
            FrmSet_Sup frm = new FrmSet_Sup();
            frm.ShowForm(dr["c_Code"].ToString());
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
