/*
 * Lists B_Info_CSJ records in a read-only grid and opens FrmSet_CSJ to add or change one. DataLoad
 * queries by the text in txtName, binds the result, relabels the five known columns and applies
 * the grid's stored layout. Finishing input in txtName and the refresh button both reload the
 * list. Double-click and the edit button pass the selected row's c_Code to the editor, while the
 * new button opens it without a code.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CommonAll.GridTools;
using DevComponents.DotNetBar;
using CommonAll.DataDB;
using CommonAll.MyControl;
using CommonAll.CommonFun;
using CommonAll.MyForm;

namespace Model.BaseInfo.CSJ
{
    public partial class FrmList_CSJ : FrmV1_List
    {

        public FrmList_CSJ()
        {
            InitializeComponent();

            // Both base-form flags are cleared here; within this form, data is loaded by the
            // handlers that call DataLoad.
            UAutoDataLoad = false;
            UIsPage = false;

            // This tag is the key DataLoad passes to StyleLoad, so it must be set before the first
            // load.
            grdList.Tag = "Model.BaseInfo.CSJ.FrmList_CSJ";
            grdList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            // Each finished entry in the name box triggers a full reload.
            txtName.u_InputFinsh += new CommonAll.MyControl.CtData.U_InputFinsh(txtName_u_InputFinsh);
            grdList.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(grdList_CellMouseDoubleClick);
        }

        protected override void InitButton()
        {
            ButtonItem item = null;

            // The first four buttons are given grdList so they act on that grid; only refresh,
            // new, edit and exit get click handlers here.
            item = BizToolBar.AddButton(this.barMain, ToolBarButtons.刷新, grdList);
            item.Click += new EventHandler(btnRef_Click);

            item = BizToolBar.AddButton(this.barMain, ToolBarButtons.列设置, grdList);
            item = BizToolBar.AddButton(this.barMain, ToolBarButtons.保存格式, grdList);
            item = BizToolBar.AddButton(this.barMain, ToolBarButtons.过滤, grdList);
            item = BizToolBar.AddButton(this.barMain, MyRes.添加, "新建");
            item.Click += new System.EventHandler(btnNew_Click);
            item = BizToolBar.AddButton(this.barMain, MyRes.编辑, "修改");
            item.Click += new System.EventHandler(btnUpdate_Click);
            item = BizToolBar.AddButton(this.barMain, MyRes.退出, "退出");
            item.Click += new System.EventHandler(btnExit_Click);

        }

        protected override void DataLoad()
        {
            try
            {
                string sql = @"
SELECT 
	 c_Code
	,c_Name
	,c_Memo
	,c_CreateMan
	,CreateDate
FROM B_Info_CSJ
WHERE   (c_Code LIKE '%{0}%' OR c_Name LIKE '%{0}%')

ORDER BY c_Code
                        ";
                // Single quotes are doubled before the value fills both LIKE patterns. Typing A'B
                // gives c_Code LIKE '%A''B%' OR c_Name LIKE '%A''B%', and an empty box gives '%%',
                // which matches every row whose code or name is not null.
                sql = string.Format(sql, txtName.CtValue.ToString().Replace("'", "''"));
                DataSource = CommonAll.DataDB.BizCommon.SQLSearch(sql).Tables[0];
                grdList.DataSource = DataSource.DefaultView;

                // Every column becomes read-only; the five selected columns get headers and any
                // other column is hidden.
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

                // Column refresh and the stored layout run after the headers are set, with the
                // layout looked up by the constructor's tag.
                FunCommon.RefreshColumns(grdList);
                CommonAll.GridTools.BizCommon.StyleLoad(grdList, grdList.Tag.ToString());
            }
            catch (System.Exception)
            {
                // Errors are rethrown unchanged, so a failed query surfaces in the handler that
                // started the load.
                throw;
            }
        }

        #region ---- 按钮事件 ----
        private void txtName_u_InputFinsh(CtData obj)
        {
            DataLoad();
        }

        private void txtPerName_u_InputFinsh(CtData obj)
        {
            DataLoad();
        }

        /// <summary>
        /// A null selection ends the handler. The list is not reloaded after the editor opens; the
        /// refresh button does that.
        /// </summary>
        private void grdList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataRow row = CommonAll.GridTools.BizCommon.GridSelectRow(grdList);
            if (row == null) return;

            FrmSet_CSJ frm = new FrmSet_CSJ();
            frm.ShowForm(row["c_Code"].ToString());
        }

        #endregion
        #region ---- 按钮事件 ----
        private void btnRef_Click(object sender, EventArgs e)
        {
            DataLoad();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            FrmSet_CSJ frm = new FrmSet_CSJ();
            frm.ShowForm();
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            DataRow row = CommonAll.GridTools.BizCommon.GridSelectRow(grdList);
            if (row == null) return;

            FrmSet_CSJ frm = new FrmSet_CSJ();
            frm.ShowForm(row["c_Code"].ToString());
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

    }
}
