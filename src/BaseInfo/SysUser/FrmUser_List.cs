/*
 * Shows the user accounts stored in B_SysUser in a filterable grid, with a toolbar that opens the
 * user edit form, deletes an account, and opens the permission dialogs for the selected account.
 * The constructor sets paging limits, builds the controls, and wires the grid double-click and the
 * name box's input-finished event. Opening the form, finishing input in the name box and pressing
 * Refresh all run DataLoad, which queries, binds and relabels the grid. Every row action reads
 * c_Code from the selected row and does nothing when no row is selected.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using DevComponents.DotNetBar;
using CommonAll.CommonFun;
using CommonAll.MyForm;
using CommonAll.MyControl;
using CommonAll.UserSys;
using CommonAll.DataDB;
using CommonFun = CommonAll.CommonFun;
using GridTools = CommonAll.GridTools;

namespace Model.BaseInfo.SysUser
{
    /// <summary>
    /// 用户列表
    /// </summary>
    public class FrmUser_List : CommonAll.MyForm.FrmV1_List
    {
        private CommonAll.MyControl.CtData_Txt txtName;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 用户列表
        /// </summary>
        public FrmUser_List()
        {
            // Maximum is set before Value, so 100 falls inside the Minimum..Maximum range that
            // NumericUpDown enforces when Value is assigned.
            this.numPageCount.Maximum = 9999;
            this.numPageCount.Minimum = 1;
            this.numPageCount.Value = 100;

            InitializeComponent();

            // A double-click on the grid does the same as the View button.
            this.grdList.MouseDoubleClick += new MouseEventHandler(grdList_MouseDoubleClick);


            // Finishing input in the name box reloads the list with the new filter text.
            this.txtName.u_InputFinsh += new CommonAll.MyControl.CtData.U_InputFinsh(txtName_u_InputFinsh);

        }

        private void txtName_u_InputFinsh(CommonAll.MyControl.CtData obj)
        {
            this.DataLoad();
        }

        /// <summary>
        /// The order of the AddButton calls is the left-to-right order on the toolbar. The Find and
        /// Print buttons are bound to grdList and get no click handler here.
        /// </summary>
        protected override void InitButton()
        {
            ButtonItem btn;

            btn = CommonFun.BizToolBar.AddButton(barMain, MyRes.刷新, "刷新");
            btn.Click += new EventHandler(btnRefresh_Click);

            btn = CommonFun.BizToolBar.AddButton(barMain, ToolBarButtons.查找, grdList);
            btn = CommonFun.BizToolBar.AddButton(barMain, ToolBarButtons.打印, grdList);

            btn = CommonFun.BizToolBar.AddButton(barMain, MyRes.新建, "新增");
            btn.Click += new EventHandler(btnNew_Click);

            btn = CommonFun.BizToolBar.AddButton(barMain, MyRes.查看, "查看");
            btn.Click += new EventHandler(btnLook_Click);

            btn = CommonFun.BizToolBar.AddButton(barMain, MyRes.删除, "删除");
            btn.Click += new EventHandler(btnDel_Click);

            btn = CommonFun.BizToolBar.AddButton(barMain, MyRes.目录, "功能权限");
            btn.Click += new EventHandler(btnFunRight_Click);

            btn = CommonFun.BizToolBar.AddButton(barMain, MyRes.目录, "范围权限");
            btn.Click += new EventHandler(btnScopeRight_Click);

            btn = CommonFun.BizToolBar.AddButton(barMain, MyRes.目录, "权限复制");
            btn.Click += new EventHandler(btnCopy_Click);

            btn = CommonFun.BizToolBar.AddButton(barMain, MyRes.退出, "退出");
            btn.Click += new EventHandler(btnExit_Click);
        }

        protected override void DataLoad()
        {
            try
            {
                // When the filter is empty, '{0}' = '' is true and every user is returned.
                // Otherwise the filter matches any account whose code or name contains it, so "ad"
                // matches the code "admin".
                string sqlText = @"SELECT 
                             A.c_Code
		                    ,A.c_Name
		                    ,A.c_Status
		                    ,A.c_Memo
                    FROM B_SysUser AS A
                    WHERE ('{0}' = '' OR c_Code LIKE '%{0}%' OR A.c_Name LIKE '%{0}%')
                                ";
                // The same filter value fills all three {0} placeholders.
                sqlText = CommonFun.BizString.SQLFormat(sqlText, txtName.CtValue);



                // The table is kept in DataSource, and the grid is bound to its DefaultView.
                DataSource = BizCommon.SQLSearch(sqlText).Tables[0];
                grdList.DataSource = DataSource.DefaultView;

                // All columns are read-only. Only the four queried columns get Chinese headers;
                // any other column is hidden.
                foreach (DataGridViewColumn col in grdList.Columns)
                {
                    col.ReadOnly = true;
                    switch (col.Name)
                    {
                        case "c_Code":
                            col.HeaderText = "账号";
                            break;
                        case "c_Name":
                            col.HeaderText = "姓名";
                            break;
                        case "c_Status":
                            col.HeaderText = "状态";
                            break;
                        case "c_Memo":
                            col.HeaderText = "备注";
                            break;
                        default:
                            col.Visible = false;
                            break;

                    }
                }
            }
            catch
            {
                // Both bindings and the rows are cleared, so a failed load leaves an empty grid
                // instead of the previous results.
                this.DataSource = null;
                grdList.DataSource = null;
                grdList.Rows.Clear();
                MessageBox.Show("读取数据错误!");
            }
        }


        public override void ShowForm()
        {
            base.ShowForm();

            // The data loads after the base ShowForm has run.
            this.DataLoad();
        }



        private void btnRefresh_Click(object sender, System.EventArgs e)
        {
            this.DataLoad();
        }
        private void btnNew_Click(object sender, EventArgs e)
        {
            // Opening FrmUser_Set with no code starts a new user.
            FrmUser_Set frm = new FrmUser_Set();
            frm.ShowForm();
        }
        private void btnLook_Click(object sender, EventArgs e)
        {
            DataRow dr = GridTools.BizCommon.GridSelectRow(grdList);
            if (dr == null) return;

            FrmUser_Set frm = new FrmUser_Set();
            // The selected account's code is passed so that FrmUser_Set opens that user.
            frm.ShowForm(BizDataConvert.ToString(dr["c_Code"]));
        }
        private void btnDel_Click(object sender, EventArgs e)
        {
            DataRow dr = GridTools.BizCommon.GridSelectRow(grdList);
            if (dr == null) return;

            try
            {
                // If the user declines, the method returns before the reload at the end.
                if (BizMessage.ShowQuestion("确认删除？") == false) return;
                // The batch deletes the account and then selects 'Y', so a 'Y' result means the
                // batch ran to its end. Any other result is reported as a failure.
                string sqlText = "DELETE FROM B_SysUser WHERE c_Code = '{0}' SELECT 'Y'";
                sqlText = CommonFun.BizString.SQLFormat(sqlText, BizDataConvert.ToString(dr["c_Code"]));
                if (BizCommon.SQLSearchObj(sqlText).ToUpper() == "Y")
                {
                    BizMessage.ShowInfoMessage("删除成功!");
                }
                else
                {
                    BizMessage.ShowErrorMessage("删除失败!");
                }
            }
            catch
            {
                BizMessage.ShowErrorMessage("删除失败!");
            }

            // The list reloads after success, failure or an exception, but not after the user
            // cancels.
            this.DataLoad();
        }

        private void btnFunRight_Click(object sender, EventArgs e)
        {
            DataRow dr = GridTools.BizCommon.GridSelectRow(grdList);
            if (dr == null) return;


            // Only the function-permission action sets these UserInfo table names before its call.
            // The scope and copy actions call UserInfo without setting them.
            UserInfo.Table_User = "B_SysUser";
            UserInfo.Table_Right = "B_SysRight";

            UserInfo.ShowRightCode_Grid(BizDataConvert.ToString(dr["c_Code"]));
        }

        private void btnScopeRight_Click(object sender, EventArgs e)
        {
            DataRow dr = GridTools.BizCommon.GridSelectRow(grdList);
            if (dr == null) return;

            UserInfo.ShowUserRightItem(BizDataConvert.ToString(dr["c_Code"]));
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            DataRow dr = GridTools.BizCommon.GridSelectRow(grdList);
            if (dr == null) return;

            UserInfo.ShowRightCode_Copy(BizDataConvert.ToString(dr["c_Code"]));
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void grdList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Null arguments are passed because btnLook_Click uses neither of them.
            btnLook_Click(null, null);
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtName = new CommonAll.MyControl.CtData_Txt();
            this.panBt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nPageNum)).BeginInit();
            this.panTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPageCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barMain)).BeginInit();
            this.SuspendLayout();
            // 
            // panBt
            // 
            this.panBt.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panBt.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panBt.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panBt.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panBt.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panBt.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panBt.Style.GradientAngle = 90;
            this.panBt.Controls.SetChildIndex(this.nPageNum, 0);
            this.panBt.Controls.SetChildIndex(this.numPageCount, 0);
            // 
            // panTop
            // 
            this.panTop.Controls.Add(this.txtName);
            this.panTop.Size = new System.Drawing.Size(867, 36);
            this.panTop.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panTop.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panTop.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panTop.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panTop.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panTop.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panTop.Style.GradientAngle = 90;
            // 
            // txtName
            // 
            this.txtName.CtColumnCode = "c_Code";
            this.txtName.CtColumnName = "c_Name";
            this.txtName.CtEnable = true;
            this.txtName.CtOrderIndex = 1;
            this.txtName.CtReadOnly = false;
            this.txtName.CtText = "";
            this.txtName.CtTextColor = System.Drawing.SystemColors.WindowText;
            this.txtName.CtTitle = "名    称";
            this.txtName.CtValue = "";
            this.txtName.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.txtName.Location = new System.Drawing.Point(3, 3);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(190, 30);
            this.txtName.TabIndex = 0;
            this.txtName.UStyle = false;
            this.txtName.UStyle_1_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtName.UStyle_1_Width = 53;
            this.txtName.UStyle_2_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtName.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.txtName.UTableColumn = "c_Code";
            this.txtName.UTableName = "";
            this.txtName.UWhereFormat = " AND c_Code LIKE \'%{0}%\'";
            // 
            // FrmUser_List
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(867, 566);
            this.Name = "FrmUser_List";
            this.Text = "用户列表";
            this.panBt.ResumeLayout(false);
            this.panBt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nPageNum)).EndInit();
            this.panTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numPageCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barMain)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
