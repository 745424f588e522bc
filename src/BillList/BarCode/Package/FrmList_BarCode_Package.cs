/*
 * A list form for package barcode bills that can show either one row per bill or one row per
 * barcode, depending on which radio button is checked. DataLoad builds a filtered SQL query from
 * the date range, bill code, supplier and print-status controls and binds the result to grdList.
 * That same DataTable, kept in DataSource, is what the print handlers later check for an ID
 * column. The print buttons collect the checked rows, send them as DataSet XML to
 * P_Print_BarCode_Package, and print each returned row. The refresh button, cancelling a bill,
 * printing, and finishing input in either text filter all reload the grid.
 */
using System;
using System.Windows.Forms;
using System.Data;
using DevComponents.DotNetBar;
using System.Collections.Generic;

namespace Model.BillList.BarCode.Package
{
    public class FrmList_BarCode_Package : CommonAll.MyForm.FrmV1_List
    {
        /// <summary>
        /// Date-range filter; its begin and end days bound d_Date in both queries.
        /// </summary>
        Model.Common.ctDate ctDate;
        private CommonAll.MyControl.CtData_Txt txtCode;
        private CommonAll.MyControl.CtData_Txt txtSup;
        private CommonAll.MyControl.CtData_Status ctStatus;
        /// <summary>
        /// Barcode mode: one row per detail barcode, with B.ID.
        /// </summary>
        private RadioButton rbTM;
        /// <summary>
        /// Bill mode, checked by default: one row per main bill. No handler is attached to either
        /// radio here, so a mode change takes effect on the next load.
        /// </summary>
        private RadioButton rbDJ;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
            this.txtCode = new CommonAll.MyControl.CtData_Txt();
            this.txtSup = new CommonAll.MyControl.CtData_Txt();
            this.ctDate = new Model.Common.ctDate();
            this.rbDJ = new System.Windows.Forms.RadioButton();
            this.rbTM = new System.Windows.Forms.RadioButton();
            this.ctStatus = new CommonAll.MyControl.CtData_Status();
            
            this.panBt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nPageNum)).BeginInit();
            this.panTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPageCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barMain)).BeginInit();
            this.SuspendLayout();
            // 
            // panBt
            // 
            this.panBt.Location = new System.Drawing.Point(0, 467);
            this.panBt.Size = new System.Drawing.Size(1007, 29);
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
            this.panTop.Controls.Add(this.ctStatus);
            this.panTop.Controls.Add(this.rbTM);
            this.panTop.Controls.Add(this.rbDJ);
            this.panTop.Controls.Add(this.txtSup);
            this.panTop.Controls.Add(this.ctDate);
            this.panTop.Controls.Add(this.txtCode);
            this.panTop.Location = new System.Drawing.Point(0, 29);
            this.panTop.Size = new System.Drawing.Size(1007, 77);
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
            this.barMain.Size = new System.Drawing.Size(1007, 29);
            // 
            // txtCode
            // 
            this.txtCode.CtColumnCode = "c_Code";
            this.txtCode.CtColumnName = "c_Name";
            this.txtCode.CtEnable = true;
            this.txtCode.CtOrderIndex = 1;
            this.txtCode.CtReadOnly = false;
            this.txtCode.CtText = "";
            this.txtCode.CtTextColor = System.Drawing.SystemColors.WindowText;
            this.txtCode.CtTitle = "单据编号";
            this.txtCode.CtValue = "";
            this.txtCode.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.txtCode.Location = new System.Drawing.Point(329, 10);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(240, 21);
            this.txtCode.TabIndex = 7;
            this.txtCode.UStyle = true;
            this.txtCode.UStyle_1_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCode.UStyle_1_Width = 60;
            this.txtCode.UStyle_2_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCode.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.txtCode.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            this.txtCode.UTableColumn = "c_Code";
            this.txtCode.UTableName = "";
            this.txtCode.UWhereFormat = " AND c_Code LIKE '%{0}%'";
            // 
            // txtSup
            // 
            this.txtSup.CtColumnCode = "c_Code";
            this.txtSup.CtColumnName = "c_Name";
            this.txtSup.CtEnable = true;
            this.txtSup.CtOrderIndex = 1;
            this.txtSup.CtReadOnly = false;
            this.txtSup.CtText = "";
            this.txtSup.CtTextColor = System.Drawing.SystemColors.WindowText;
            this.txtSup.CtTitle = "供 应 商";
            this.txtSup.CtValue = "";
            this.txtSup.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.txtSup.Location = new System.Drawing.Point(575, 10);
            this.txtSup.Name = "txtSup";
            this.txtSup.Size = new System.Drawing.Size(240, 21);
            this.txtSup.TabIndex = 9;
            this.txtSup.UStyle = true;
            this.txtSup.UStyle_1_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSup.UStyle_1_Width = 60;
            this.txtSup.UStyle_2_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSup.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.txtSup.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            this.txtSup.UTableColumn = "c_Code";
            this.txtSup.UTableName = "";
            this.txtSup.UWhereFormat = " AND c_Code LIKE '%{0}%'";
            // 
            // ctDate
            // 
            this.ctDate.IsEnable = true;
            this.ctDate.Location = new System.Drawing.Point(12, 6);
            this.ctDate.m_dtBegin = new System.DateTime(2017, 6, 1, 15, 49, 55, 319);
            this.ctDate.m_dtEnd = new System.DateTime(2017, 6, 1, 15, 49, 55, 319);
            this.ctDate.m_Text = "单据日期";
            this.ctDate.Name = "ctDate";
            this.ctDate.Size = new System.Drawing.Size(311, 30);
            this.ctDate.TabIndex = 8;
            // 
            // rbDJ
            // 
            this.rbDJ.AutoSize = true;
            this.rbDJ.Checked = true;
            this.rbDJ.Location = new System.Drawing.Point(12, 42);
            this.rbDJ.Name = "rbDJ";
            this.rbDJ.Size = new System.Drawing.Size(47, 16);
            this.rbDJ.TabIndex = 10;
            this.rbDJ.TabStop = true;
            this.rbDJ.Text = "单据";
            this.rbDJ.UseVisualStyleBackColor = true;
            // 
            // rbTM
            // 
            this.rbTM.AutoSize = true;
            this.rbTM.Location = new System.Drawing.Point(75, 42);
            this.rbTM.Name = "rbTM";
            this.rbTM.Size = new System.Drawing.Size(47, 16);
            this.rbTM.TabIndex = 11;
            this.rbTM.Text = "条码";
            this.rbTM.UseVisualStyleBackColor = true;
            // 
            // ctStatus
            // 
            this.ctStatus.BackColor = System.Drawing.Color.Transparent;
            this.ctStatus.CtColumnCode = "c_Code";
            this.ctStatus.CtColumnName = "c_Name";
            this.ctStatus.CtEnable = true;
            this.ctStatus.CtOrderIndex = 1;
            this.ctStatus.CtReadOnly = true;
            this.ctStatus.CtText = "";
            this.ctStatus.CtTitle = "";
            this.ctStatus.CtValue = "";
            this.ctStatus.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.ctStatus.IsScroll = false;
            this.ctStatus.Location = new System.Drawing.Point(329, 37);
            this.ctStatus.Name = "ctStatus";
            this.ctStatus.Size = new System.Drawing.Size(486, 30);
            this.ctStatus.TabIndex = 12;
            this.ctStatus.UColorTitle = System.Drawing.SystemColors.ControlText;
            this.ctStatus.UStatusList = "";
            this.ctStatus.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.ctStatus.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            // 
            // FrmList_BarCode_Package
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1007, 496);
            this.DoubleBuffered = true;
            this.Name = "FrmList_BarCode_Package";
            this.Text = "包装条码列表";
            this.panBt.ResumeLayout(false);
            this.panBt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nPageNum)).EndInit();
            this.panTop.ResumeLayout(false);
            this.panTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPageCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barMain)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion

        private System.ComponentModel.IContainer components = null;
        public FrmList_BarCode_Package()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            // Automatic loading and paging are turned off, so the grid fills only through the
            // explicit DataLoad calls in this form.
            UAutoDataLoad = false;
            UIsPage = false;

            // The tag is the key that StyleLoad uses to find the saved grid layout.
            grdList.Tag = "Model.BillList.BarCode.Goods.FrmList_BarCode_Package";
            grdList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.None;

            // Both ends default to now, so the first query covers only today.
            ctDate.m_dtBegin = System.DateTime.Now;
            ctDate.m_dtEnd = System.DateTime.Now;

            // Sets the print-status choices; USQLIn from this control fills the IN (...) list that
            // DataLoad matches against the CASE on IsPrint.
            ctStatus.UStatusList = "未打印~,已打印";

            // Finishing input in either text filter reloads at once.
            txtCode.u_InputFinsh += new CommonAll.MyControl.CtData.U_InputFinsh(txtCode_u_InputFinsh);
            txtSup.u_InputFinsh += new CommonAll.MyControl.CtData.U_InputFinsh(txtSup_u_InputFinsh);
        }

        protected override void InitButton()
        {
            ButtonItem btn = null;

            btn = CommonAll.CommonFun.BizToolBar.AddButton(barMain, MyRes.刷新, "刷新");
            btn.Click += new System.EventHandler(btnRef_Click);

            // These standard buttons get grdList and no Click handler here, so BizToolBar wires
            // their behaviour to the grid itself.
            btn = CommonAll.CommonFun.BizToolBar.AddButton(barMain, CommonAll.CommonFun.ToolBarButtons.导出EXCEL, grdList);
            btn = CommonAll.CommonFun.BizToolBar.AddButton(barMain, CommonAll.CommonFun.ToolBarButtons.列宽重置, grdList);
            btn = CommonAll.CommonFun.BizToolBar.AddButton(barMain, CommonAll.CommonFun.ToolBarButtons.全选, grdList);
            btn = CommonAll.CommonFun.BizToolBar.AddButton(barMain, CommonAll.CommonFun.ToolBarButtons.显示细节, grdList);
            btn = CommonAll.CommonFun.BizToolBar.AddButton(barMain, CommonAll.CommonFun.ToolBarButtons.列设置, grdList);
            btn = CommonAll.CommonFun.BizToolBar.AddButton(barMain, CommonAll.CommonFun.ToolBarButtons.保存格式, grdList);

            btn = CommonAll.CommonFun.BizToolBar.AddButton(barMain, MyRes.添加, "新建");
            btn.Click += new System.EventHandler(btnNew_Click);

            btn = CommonAll.CommonFun.BizToolBar.AddButton(barMain, MyRes.编辑, "修改");
            btn.Click+=new EventHandler(btnModify_Click);

            btn = CommonAll.CommonFun.BizToolBar.AddButton(barMain, MyRes.弃审, "作废");
            btn.Click += new EventHandler(btnCancel_Click);

            // Both print buttons use the same icon; they differ in the key (DJ or TM) sent to the
            // print procedure.
            btn = CommonAll.CommonFun.BizToolBar.AddButton(barMain, MyRes.打印, "整单打印");
            btn.Click += new EventHandler(btnPrint_DJ_Click);

            btn = CommonAll.CommonFun.BizToolBar.AddButton(barMain, MyRes.打印, "条码打印");
            btn.Click += new EventHandler(btnPrint_TM_Click);

            btn = CommonAll.CommonFun.BizToolBar.AddButton(barMain, MyRes.退出, "退出");
            btn.Click += new EventHandler(btnExit_Click);
        }
        /// <summary>
        /// 数据加载
        /// </summary>
        protected override void DataLoad()
        {
            //查询主表信息
            try
            {
                // Unbinds and clears first, so a failed or skipped query leaves an empty grid
                // rather than stale rows.
                grdList.DataSource = null;
                grdList.Rows.Clear();
                string sql = "";

                if (rbDJ.Checked)
                {
                    // Bill query: each date test is DATEDIFF by day, so a row dated on the begin
                    // or end day gives 0 and is kept, making both ends inclusive regardless of
                    // time of day.
                    sql = @"
SELECT c_Code
,d_Date
,c_CreateMan
,c_SupName
,c_Memo
,i_Qty
,IsPrint
FROM T_BarCode_Package_Main  WITH(NOLOCK)
WHERE DATEDIFF(DAY,'{0}',d_Date)>=0
AND DATEDIFF(DAY,d_Date,'{1}')>=0
AND ('{2}' = '' OR c_Code LIKE '%{2}%')
AND ('{3}' = '' OR c_SupName LIKE '%{3}%')
AND CASE WHEN IsPrint = 0 THEN '未打印'
ELSE '已打印' END IN ({4})
";
                    // Single quotes in user text are doubled so they stay inside the SQL string
                    // literals. An empty filter makes the ('{n}' = '' OR ...) test true, so that
                    // filter is skipped.
                    sql = string.Format(sql, ctDate.m_dtBegin.ToString("yyyy-MM-dd")
                        , ctDate.m_dtEnd.ToString("yyyy-MM-dd")
                        , txtCode.CtValue.ToString().Trim().Replace("'", "''")
                        , txtSup.CtValue.ToString().Trim().Replace("'", "''")
                        , ctStatus.USQLIn);
                }
                else if (rbTM.Checked)
                {
                    // Barcode query: an inner join yields one row per detail line, so a bill with
                    // three barcodes appears three times, and a bill with no detail lines does not
                    // appear. IsPrint here is the barcode's own flag, not the bill's.
                    sql = @"
SELECT 
A.c_Code
,A.d_Date
,A.c_CreateMan
,A.c_SupName
,A.c_Memo
,A.i_Qty
,B.c_BarCode_Package
,B.IsPrint
,B.ID
FROM T_BarCode_Package_Main AS A WITH(NOLOCK)
INNER JOIN T_BarCode_Package_Detail AS B WITH(NOLOCK) ON A.c_Code = B.c_PCode
WHERE DATEDIFF(DAY,'{0}',A.d_Date)>=0
AND DATEDIFF(DAY,A.d_Date,'{1}')>=0
AND ('{2}' = '' OR A.c_Code LIKE '%{2}%')
AND ('{3}' = '' OR A.c_SupName LIKE '%{3}%')
AND CASE WHEN B.IsPrint = 0 THEN '未打印'
ELSE '已打印' END IN ({4})
";
                    sql = string.Format(sql, ctDate.m_dtBegin.ToString("yyyy-MM-dd")
                        , ctDate.m_dtEnd.ToString("yyyy-MM-dd")
                        , txtCode.CtValue.ToString().Trim().Replace("'", "''")
                        , txtSup.CtValue.ToString().Trim().Replace("'", "''")
                        , ctStatus.USQLIn);
                }
                else
                {
                    // With neither radio checked, nothing is queried and the grid stays cleared.
                    return;
                }

                

                // Kept in DataSource so btnPrint_TM_Click can tell which query produced the
                // current rows.
                DataSource = CommonAll.DataDB.BizCommon.SQLSearch(sql).Tables[0];

                grdList.DataSource = DataSource.DefaultView;

                foreach (DataGridViewColumn dc in grdList.Columns)
                {
                    // Every column is read-only. Any column not named below is hidden, which hides
                    // B.ID in barcode mode while it stays in the data.
                    dc.ReadOnly = true;

                    switch (dc.Name)
                    {
                        case "c_Code":
                            dc.HeaderText = "单据编号";
                            break;
                        case "d_Date":
                            dc.HeaderText = "单据日期";
                            break;
                        case "BillStatus":
                            dc.HeaderText = "单据状态";
                            break;
                        case "c_SupName":
                            dc.HeaderText = "供应商";
                            break;
                        case "c_Memo":
                            dc.HeaderText = "包装说明";
                            break;
                        case "i_Qty":
                            dc.HeaderText = "数量";
                            // The tag carries "N0" for this numeric column, for the grid helpers
                            // to use.
                            dc.Tag = "N0";
                            break;
                        case "c_CreateMan":
                            dc.HeaderText = "制单人";
                            break;
                        case "CreateDate":
                            dc.HeaderText = "制单时间";
                            break;
                        case "c_BarCode_Package":
                            dc.HeaderText = "包装条码";
                            break;
                        case "IsPrint":
                            dc.HeaderText = "打印?";
                            break;
                        default:
                            dc.Visible = false;
                            break;
                    }
                }
                // Runs after the headers are set. It adds the IsSelect check column that
                // GetSelectRowList reads, then applies any saved layout.
                FunCommon.RefreshColumns(grdList);
                CommonAll.GridTools.BizCommon.AddColumnChk_IsSelect(grdList);
                CommonAll.GridTools.BizCommon.StyleLoad(grdList, grdList.Tag.ToString());
            }
            catch (Exception)
            {
                //单据查询错误
                CommonAll.CommonFun.BizMessage.ShowErrorMessage("数据读取错误！");
            }
        }
        #region 公共

        void btnRef_Click(object sender, EventArgs e)
        {
            DataLoad();
        }
        void btnNew_Click(object sender, EventArgs e)
        {
            FrmSet_BarCode_Package frmSet = new FrmSet_BarCode_Package();
            CommonAll.CommonFun.BizForm.FormOpenSet(frmSet);
            frmSet.ShowForm();
        }
        void btnModify_Click(object sender, EventArgs e)
        {
            // Returns null when no row is selected, and the handler then does nothing.
            DataRow dr = CommonAll.GridTools.BizCommon.GridSelectRow(grdList);
            if (dr == null) return;

            FrmSet_BarCode_Package frmSet = new FrmSet_BarCode_Package();
            CommonAll.CommonFun.BizForm.FormOpenSet(frmSet);
            // Opens the edit form on the selected bill code. With no code, btnNew_Click opens it
            // for a new bill.
            frmSet.ShowForm(dr["c_Code"].ToString());
        }
        void btnCancel_Click(object sender, EventArgs e)
        {
            DataRow dr = CommonAll.GridTools.BizCommon.GridSelectRow(grdList);
            if (dr == null) return;

            // Reloads after cancelling so the grid shows the bill's new state.
            BizCommon.Cancel(dr["c_Code"].ToString());
            DataLoad();
        }
        void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        void btnPrint_DJ_Click(object sender, EventArgs e)
        {
            // Works on the checked rows, not the current row; with none checked, it returns
            // silently.
            List<DataRow> listSelect = CommonAll.GridTools.BizCommon.GetSelectRowList(grdList);
            if (listSelect == null || listSelect.Count == 0) return;

            DataSet ds = new DataSet();
            DataTable dtMain = new DataTable();
            dtMain.Columns.Add("c_Code", typeof(string));
            ds.Tables.Add(dtMain);
            // Naming the table Table1 makes each row serialise as a Table1 element in the XML that
            // GetXml produces.
            ds.Tables[0].TableName = "Table1";


            foreach (DataRow dr in listSelect)
            {
                // In barcode mode one bill can be checked several times, once per barcode, so each
                // code is added only once. Quotes are doubled because Select parses a filter
                // expression.
                if (ds.Tables[0].Select("c_Code ='" + dr["c_Code"].ToString().Replace("'", "''") + "'").Length == 0)
                {
                    DataRow dr1 = dtMain.NewRow();
                    dr1["c_Code"] = dr["c_Code"].ToString();
                    dtMain.Rows.Add(dr1);
                }
            }

            string sql = "EXEC P_Print_BarCode_Package 'DJ','{0}'";
            // The XML is embedded as an SQL string literal, so its quotes are doubled as well.
            sql = string.Format(sql, ds.GetXml().Replace("'", "''"));
            DataSet dsPrint = CommonAll.DataDB.BizCommon.SQLSearch(sql);
            // An empty result shows a failure message, and the grid is not reloaded.
            if (dsPrint == null || dsPrint.Tables[0].Rows.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("获取打印数据失败!");
            }
            else
            {
                Print print = new Print();
                foreach (DataRow dr in dsPrint.Tables[0].Rows)
                {
                    // Each returned row is printed separately with the "package" layout. The grid
                    // is then reloaded so fields such as IsPrint show the current data.
                    print.PrintNowEx(dr, "package");
                }

                DataLoad();
            }

        }
        void btnPrint_TM_Click(object sender, EventArgs e)
        {
            List<DataRow> listSelect = CommonAll.GridTools.BizCommon.GetSelectRowList(grdList);
            if (listSelect == null || listSelect.Count == 0) return;
            // Only the barcode view has a row, with its ID, per barcode.
            if (!DataSource.Columns.Contains("ID"))
            {
                System.Windows.Forms.MessageBox.Show("请选择条码!");
                return;
            }

            DataSet ds = new DataSet();
            DataTable dtMain = new DataTable();
            dtMain.Columns.Add("c_Code", typeof(string));
            dtMain.Columns.Add("ID", typeof(int));
            ds.Tables.Add(dtMain);
            ds.Tables[0].TableName = "Table1";


            foreach (DataRow dr in listSelect)
            {
                // Deduplicates on ID. ID comes from an integer column, so it is inserted unquoted,
                // and the string assigned below is converted into the int column.
                if (ds.Tables[0].Select("ID =" + dr["ID"].ToString()).Length == 0)
                {
                    DataRow dr1 = dtMain.NewRow();
                    dr1["c_Code"] = dr["c_Code"].ToString();
                    dr1["ID"] = dr["ID"].ToString();
                    dtMain.Rows.Add(dr1);
                }
            }

            string sql = "EXEC P_Print_BarCode_Package 'TM','{0}'";
            sql = string.Format(sql, ds.GetXml().Replace("'", "''"));
            DataSet dsPrint = CommonAll.DataDB.BizCommon.SQLSearch(sql);
            if (dsPrint == null || dsPrint.Tables[0].Rows.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("获取打印数据失败!");
            }
            else
            {
                Print print = new Print();
                foreach (DataRow dr in dsPrint.Tables[0].Rows)
                {
                    print.PrintNowEx(dr, "package");
                }

                DataLoad();
            }
        }

        #endregion

        void txtSup_u_InputFinsh(CommonAll.MyControl.CtData obj)
        {
            DataLoad();
        }

        void txtCode_u_InputFinsh(CommonAll.MyControl.CtData obj)
        {
            DataLoad();
        }
    }
}
