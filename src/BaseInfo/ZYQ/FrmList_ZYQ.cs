/*
 * Lists the records in B_Info_ZYQ, filtered by code or name, in a grid whose column layout is
 * restored from a saved style. The toolbar offers refresh, search, Excel export, print, new, edit
 * and exit. New and edit, like a double-click on a cell, open FrmSet_ZYQ, with or without the
 * selected row's c_Code. The constructor turns off the base form's automatic loading and paging.
 * DataLoad then runs from Refresh or when input in the name box finishes, and load errors are
 * rethrown to the caller.
 */
using System;
using System.Data;
using CommonAll.CommonFun;
using System.Windows.Forms;
using CommonAll.DataDB;
using CommonAll.MyForm;
using DevComponents.DotNetBar;
using System.Drawing;
using CommonAll.MyControl;
using CommonAll.GridTools;
using CommonFun = CommonAll.CommonFun;
using GridTools = CommonAll.GridTools;

namespace Model.BaseInfo.ZYQ
{
    /// <summary>
    /// 左右裙列表
    /// </summary> 
    public class FrmList_ZYQ : CommonAll.MyForm.FrmV1_List
    {
        private CommonAll.MyControl.CtData_Txt txtName;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 左右裙列表
        /// </summary>
        public FrmList_ZYQ()
        {
            InitializeComponent();

            // These base-class flags switch off automatic data loading and paging for this list.
            this.UAutoDataLoad = false;
            this.UIsPage = false;

            // The Tag string is the key that StyleLoad uses at the end of DataLoad to apply this
            // grid's saved style.
            this.grdList.Tag = "Model.BaseInfo.ZYQ.FrmList_ZYQ";
            // Auto-sizing is turned off so that column widths come from the loaded style and not
            // from the cell contents.
            this.grdList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.None;


            this.txtName.u_InputFinsh += new CommonAll.MyControl.CtData.U_InputFinsh(txtName_u_InputFinsh);

            this.grdList.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(grdList_CellMouseDoubleClick);
        }

        protected override void InitButton()
        {
            ButtonItem btn = null;
            btn = CommonFun.BizToolBar.AddButton(barMain, MyRes.刷新, "刷新");
            btn.Click += new System.EventHandler(this.btnRef_Click);

            btn = CommonFun.BizToolBar.AddButton(barMain, ToolBarButtons.查找, grdList);
            btn = CommonFun.BizToolBar.AddButton(barMain, ToolBarButtons.导出EXCEL, grdList);
            btn = CommonFun.BizToolBar.AddButton(barMain, ToolBarButtons.打印, grdList);


            btn = CommonFun.BizToolBar.AddButton(barMain, MyRes.添加, "新建");
            btn.Click += new EventHandler(btnNew_Click);

            btn = CommonFun.BizToolBar.AddButton(barMain, MyRes.编辑, "修改");
            btn.Click += new EventHandler(btnUpdate_Click);


            btn = CommonFun.BizToolBar.AddButton(barMain, MyRes.退出, "退出");
            btn.Click += new EventHandler(btnExit_Click);
        }


        protected override void DataLoad()
        {
            try
            {
                // There is no empty-filter test here. With an empty filter the pattern is '%%',
                // which matches every non-null code or name, so almost all rows come back. Results
                // are ordered by code.
                string sqlText = @"
SELECT 
	 c_Code
	,c_Name
	,c_Memo
	,c_CreateMan
	,CreateDate
FROM B_Info_ZYQ
WHERE   (c_Code LIKE '%{0}%' OR c_Name LIKE '%{0}%')

ORDER BY c_Code
                        ";
                // The one filter value fills every {0} placeholder.
                sqlText = CommonFun.BizString.SQLFormat(sqlText, txtName.CtValue.ToString());
                DataSource = CommonAll.DataDB.BizCommon.SQLSearch(sqlText).Tables[0];
                grdList.DataSource = DataSource.DefaultView;


                // All columns are read-only. The five queried columns get Chinese headers, and any
                // other column is hidden.
                foreach (DataGridViewColumn col in grdList.Columns)
                {
                    col.ReadOnly = true;
                    switch (col.Name)
                    {
                        case "c_Code":
                            col.HeaderText = "编码";
                            break;
                        case "c_Name":
                            col.HeaderText = "名称";
                            break;
                        case "c_Memo":
                            col.HeaderText = "备注";
                            break;
                        case "c_CreateMan":
                            col.HeaderText = "制单人";
                            break;
                        case "CreateDate":
                            col.HeaderText = "制单时间";
                            break;
                        default:
                            col.Visible = false;
                            break;
                    }
                }

                // Columns are refreshed and the saved style is applied only after the headers and
                // visibility are set, so the style works on the final column set.
                FunCommon.RefreshColumns(grdList);
                GridTools.BizCommon.StyleLoad(this.grdList, this.grdList.Tag.ToString());
            }
            catch (Exception)
            {
                // Load errors are rethrown unchanged to the caller. No message is shown and the
                // grid is not cleared.
                throw;
            }
        }




        private void txtName_u_InputFinsh(CommonAll.MyControl.CtData obj)
        {
            this.DataLoad();
        }

        private void txtPerName_u_InputFinsh(CommonAll.MyControl.CtData obj)
        {
            this.DataLoad();
        }

        /// <summary>
        /// A double-click on any cell opens the edit form for the selected row, just as the Edit
        /// button does.
        /// </summary>
        private void grdList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataRow dr = GridTools.BizCommon.GridSelectRow(grdList);
            if (dr == null) return;


            FrmSet_ZYQ frm = new FrmSet_ZYQ();
            frm.ShowForm(dr["c_Code"].ToString());
        }

        private void btnRef_Click(object sender, EventArgs e)
        {
            this.DataLoad();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            FrmSet_ZYQ frm = new FrmSet_ZYQ();
            // Opening FrmSet_ZYQ with no code starts a new record.
            frm.ShowForm();
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            DataRow dr = GridTools.BizCommon.GridSelectRow(grdList);
            if (dr == null) return;


            FrmSet_ZYQ frm = new FrmSet_ZYQ();
            // The selected row's code is passed so that FrmSet_ZYQ opens that record for editing.
            frm.ShowForm(dr["c_Code"].ToString());
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose, and the base form then
            // releases the inherited controls.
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
            // 
            // panTop
            // 
            this.panTop.Controls.Add(this.txtName);
            this.panTop.Location = new System.Drawing.Point(0, 29);
            this.panTop.Size = new System.Drawing.Size(867, 46);
            this.panTop.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panTop.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panTop.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panTop.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panTop.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panTop.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panTop.Style.GradientAngle = 90;
            // 
            // barMain
            // 
            this.barMain.Size = new System.Drawing.Size(867, 29);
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
            this.txtName.Location = new System.Drawing.Point(12, 13);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(240, 21);
            this.txtName.TabIndex = 0;
            this.txtName.UStyle = true;
            this.txtName.UStyle_1_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtName.UStyle_1_Width = 60;
            this.txtName.UStyle_2_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtName.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.txtName.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            this.txtName.UTableColumn = "c_Code";
            this.txtName.UTableName = "";
            this.txtName.UWhereFormat = " AND c_Code LIKE \'%{0}%\'";
            // 
            // FrmList_ZYQ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(867, 566);
            this.DoubleBuffered = true;
            this.Name = "FrmList_ZYQ";
            this.Text = "左右裙列表";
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
