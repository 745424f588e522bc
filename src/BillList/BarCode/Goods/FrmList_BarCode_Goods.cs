/*
 * Lists goods barcode bills whose status is 新建, either one row per bill or one row per barcode
 * detail joined to its bill. The rows are filtered by bill date range, bill code, goods name and
 * print status. DataLoad builds the query from the filter controls, stores the result in the
 * inherited DataSource table, binds it to grdList, captions the known columns and hides the rest.
 * Refresh, finishing input in either text filter, cancel and both print actions all call DataLoad
 * again. Editing opens FrmSet_BarCode_Goods by the selected row's c_Code, and both print actions
 * send the checked rows as XML to P_Print_BarCode_Goods and print every returned row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CommonAll.MyControl;
using CommonAll.CommonFun;
using CommonAll.GridTools;
using CommonAll.DataDB;
using Model.Common;
namespace Model.BillList.BarCode.Goods
{
    /// <summary>
    /// 存货条码列表
    /// </summary>
    public class FrmList_BarCode_Goods : CommonAll.MyForm.FrmV1_List
    {
        /// <summary>
        /// Designer component container; Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Supplies m_dtBegin and m_dtEnd, which DataLoad formats to whole days for the date
        /// filter.
        /// </summary>
        private Model.Common.ctDate ctDate;
        private CommonAll.MyControl.CtData_Txt txtCode;
        private CommonAll.MyControl.CtData_Txt txtGoods;
        private CommonAll.MyControl.CtData_Status ctStatus;
        /// <summary>
        /// DataLoad picks the barcode query when this is checked and rbDJ is not; rbDJ starts
        /// checked, so the first query is per bill.
        /// </summary>
        private System.Windows.Forms.RadioButton rbTM;
        private System.Windows.Forms.RadioButton rbDJ;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout of panBt, panTop and the two numeric controls is suspended while the filters are
        /// placed, and resumed once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtCode = new CommonAll.MyControl.CtData_Txt();
            this.txtGoods = new CommonAll.MyControl.CtData_Txt();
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
            this.panTop.Controls.Add(this.txtGoods);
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
            // txtGoods
            // 
            this.txtGoods.CtColumnCode = "c_Code";
            this.txtGoods.CtColumnName = "c_Name";
            this.txtGoods.CtEnable = true;
            this.txtGoods.CtOrderIndex = 1;
            this.txtGoods.CtReadOnly = false;
            this.txtGoods.CtText = "";
            this.txtGoods.CtTextColor = System.Drawing.SystemColors.WindowText;
            this.txtGoods.CtTitle = "存    货";
            this.txtGoods.CtValue = "";
            this.txtGoods.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.txtGoods.Location = new System.Drawing.Point(575, 10);
            this.txtGoods.Name = "txtGoods";
            this.txtGoods.Size = new System.Drawing.Size(240, 21);
            this.txtGoods.TabIndex = 9;
            this.txtGoods.UStyle = true;
            this.txtGoods.UStyle_1_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtGoods.UStyle_1_Width = 60;
            this.txtGoods.UStyle_2_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtGoods.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.txtGoods.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            this.txtGoods.UTableColumn = "c_Code";
            this.txtGoods.UTableName = "";
            this.txtGoods.UWhereFormat = " AND c_Code LIKE '%{0}%'";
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
            this.ctStatus.UColorTitle = System.Drawing.Color.Black;
            this.ctStatus.UStatusList = "";
            this.ctStatus.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.ctStatus.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            // 
            // FrmList_BarCode_Goods
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1007, 496);
            this.DoubleBuffered = true;
            this.Name = "FrmList_BarCode_Goods";
            this.Text = "存货条码列表";
            this.panBt.ResumeLayout(false);
            this.panBt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nPageNum)).EndInit();
            this.panTop.ResumeLayout(false);
            this.panTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPageCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barMain)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public FrmList_BarCode_Goods()
        {
            InitializeComponent();
            // Rows reach the grid only through DataLoad, whose query has no paging clause, so the
            // whole result is bound at once.
            UAutoDataLoad = false;
            UIsPage = false;
            // This tag is the key StyleLoad receives at the end of DataLoad, so it must stay the
            // same for this grid's styles to be found again.
            grdList.Tag = "Model.BillList.BarCode.Goods.FrmList_BarCode_Goods";
            grdList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            //默认单据日期
            ctDate.m_dtBegin = DateTime.Now;
            // Both ends default to today, so the first load keeps only bills dated today because
            // the query compares by calendar day.
            ctDate.m_dtEnd = DateTime.Now;

            // ctStatus turns the checked entries into USQLIn, which fills the IN list compared
            // with the CASE that maps IsPrint 0 to 未打印 and any other value to 已打印.
            ctStatus.UStatusList = "未打印~,已打印";

            // Finishing input in either text filter reloads the list at once.
            txtCode.u_InputFinsh += new CtData.U_InputFinsh(txtCode_u_InputFinsh);
            txtGoods.u_InputFinsh += new CtData.U_InputFinsh(txtGoods_u_InputFinsh);

        }

        /// <summary>
        /// 初始化按钮
        /// </summary>
        protected override void InitButton()
        {
            //刷新
            DevComponents.DotNetBar.ButtonItem btn = null;
            // Only the buttons added with a caption get a handler here; the ToolBarButtons entries
            // are given grdList and get their behaviour from BizToolBar.
            btn = BizToolBar.AddButton(this.barMain, MyRes.刷新, "刷新");
            btn.Click += new EventHandler(btnRef_Click);

            btn = BizToolBar.AddButton(this.barMain, ToolBarButtons.显示细节, grdList);
            btn = BizToolBar.AddButton(this.barMain, ToolBarButtons.全选, grdList);
            btn = BizToolBar.AddButton(this.barMain, ToolBarButtons.反选, grdList);
            btn = BizToolBar.AddButton(this.barMain, ToolBarButtons.列设置, grdList);
            btn = BizToolBar.AddButton(this.barMain, ToolBarButtons.导出EXCEL, grdList);
            btn = BizToolBar.AddButton(this.barMain, ToolBarButtons.打印, grdList);

            //新建
            btn = BizToolBar.AddButton(this.barMain, MyRes.添加, "新建");
            btn.Click += new EventHandler(btnNew_Click);

            btn = BizToolBar.AddButton(this.barMain, MyRes.编辑, "修改");
            btn.Click += new EventHandler(btnModify_Click);

            btn = BizToolBar.AddButton(this.barMain, MyRes.弃审, "作废");
            btn.Click += new EventHandler(btnCancel_Click);

            btn = BizToolBar.AddButton(this.barMain, MyRes.打印, "整单打印");
            btn.Click += new EventHandler(btnPrint_DJ_Click);

            btn = BizToolBar.AddButton(this.barMain, MyRes.打印, "条码打印");
            btn.Click += new EventHandler(btnPrint_TM_Click);

            //退出
            btn = BizToolBar.AddButton(this.barMain, MyRes.退出, "退出");
            btn.Click += new EventHandler(btnExit_Click);
        }

        /// <summary>
        /// 加载
        /// </summary>
        protected override void DataLoad()
        {

            try
            {
                // The old binding and rows are dropped first, so columns from the other mode, such
                // as c_BarCode_Goods and ID, do not carry over.
                grdList.DataSource = null;
                grdList.Rows.Clear();

                string strSQL = "";

                //单据
                if (rbDJ.Checked)
                {
                    // Both DATEDIFF tests count whole days, so both bounds are inclusive: begin on
                    // the 5th and end on the 7th keeps any d_Date on the 5th, 6th or 7th, whatever
                    // its time.
                    strSQL = @"
SELECT c_Code
,d_Date
,c_CreateMan
,c_GoodsCode
,c_GoodsName
,c_YS
,c_CSJ
,c_ZYQ
,i_Qty
,IsPrint
FROM T_BarCode_Goods_Main  WITH(NOLOCK)
WHERE BillStatus = '新建'
AND DATEDIFF(DAY,'{0}',d_Date)>=0
AND DATEDIFF(DAY,d_Date,'{1}')>=0
AND ('{2}' = '' OR c_Code LIKE '%{2}%')
AND ('{3}' = '' OR c_GoodsName LIKE '%{3}%')
AND CASE WHEN IsPrint = 0 THEN '未打印'
ELSE '已打印' END IN ({4})
";

                    // Placeholders 2 and 3 each appear twice in the template and string.Format
                    // fills both; doubling quotes keeps the text inside its SQL literal, so O'Neil
                    // becomes O''Neil.
                    strSQL = string.Format(strSQL
                    , this.ctDate.m_dtBegin.ToString("yyyy-MM-dd")
                    , this.ctDate.m_dtEnd.ToString("yyyy-MM-dd")
                    , this.txtCode.CtValue.ToString().Trim().Replace("'", "''")
                    , this.txtGoods.CtValue.ToString().Trim().Replace("'", "''")
                    , this.ctStatus.USQLIn
                    );
                }
                else if (rbTM.Checked)
                {
                     // The inner join returns one row per detail barcode, so a bill with no detail
                     // rows is left out, and print status is read per barcode from B.IsPrint.
                     strSQL = @"
SELECT 
A.c_Code
,A.d_Date
,A.c_CreateMan
,A.c_GoodsCode
,A.c_GoodsName
,A.c_YS
,A.c_CSJ
,A.c_ZYQ
,A.i_Qty
,B.c_BarCode_Goods
,B.IsPrint
,B.ID
FROM T_BarCode_Goods_Main AS A WITH(NOLOCK)
INNER JOIN T_BarCode_Goods_Detail AS B WITH(NOLOCK) ON A.c_Code = B.c_PCode
WHERE A.BillStatus = '新建'
AND DATEDIFF(DAY,'{0}',A.d_Date)>=0
AND DATEDIFF(DAY,A.d_Date,'{1}')>=0
AND ('{2}' = '' OR A.c_Code LIKE '%{2}%')
AND ('{3}' = '' OR A.c_GoodsName LIKE '%{3}%')
AND CASE WHEN B.IsPrint = 0 THEN '未打印'
ELSE '已打印' END IN ({4})
";

                     strSQL = string.Format(strSQL
                     , this.ctDate.m_dtBegin.ToString("yyyy-MM-dd")
                     , this.ctDate.m_dtEnd.ToString("yyyy-MM-dd")
                     , this.txtCode.CtValue.ToString().Trim().Replace("'", "''")
                     , this.txtGoods.CtValue.ToString().Trim().Replace("'", "''")
                     , this.ctStatus.USQLIn
                     );
                }
                else
                {
                    // When neither option is checked, the grid stays empty after the clear above.
                    return;
                }   
                //获取源数据
                DataSource = CommonAll.DataDB.BizCommon.SQLSearch(strSQL).Tables[0];
                // btnPrint_TM_Click later checks this table's columns to tell which mode was
                // loaded last.
                grdList.DataSource = DataSource.DefaultView;

                //初始化表头
                foreach (DataGridViewColumn dc in grdList.Columns)
                {
                    // Every column is read-only; only the names listed below stay visible with a
                    // caption, and the others, ID among them, are hidden.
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
                        case "c_GoodsCode":
                            dc.HeaderText = "存货编号";
                            break;
                        case "c_GoodsName":
                            dc.HeaderText = "存货名称";
                            break;
                        case "c_YS":
                            dc.HeaderText = "颜色";
                            break;
                        case "c_ZYQ":
                            dc.HeaderText = "左右裙";
                            break;
                        case "c_CSJ":
                            dc.HeaderText = "出水距";
                            break;
                        case "i_Qty":
                            dc.HeaderText = "数量";
                            // N0 is the .NET numeric format with no decimals, kept in the column's
                            // Tag.
                            dc.Tag = "N0";
                            break;
                        case "c_CreateMan":
                            dc.HeaderText = "制单人";
                            break;
                        case "CreateDate":
                            dc.HeaderText = "制单时间";
                            break;
                        case "c_BarCode_Goods":
                            dc.HeaderText = "存货条码";
                            break;
                        case "IsPrint":
                            dc.HeaderText = "打印?";
                            break;
                        default:
                            dc.Visible = false;
                            break;
                    }
                }

                FunCommon.RefreshColumns(grdList);

                // The selection check column is added after binding; both print actions read the
                // checked rows through GetSelectRowList.
                CommonAll.GridTools.BizCommon.AddColumnChk_IsSelect(grdList);
                CommonAll.GridTools.BizCommon.StyleLoad(grdList, grdList.Tag.ToString());
            }
            catch (Exception)
            {
                // Any failure in the query or the binding only shows this message, and the grid
                // stays cleared.
                BizMessage.ShowErrorMessage("数据读取错误！");
            }
        }

        #region 按钮

        /// <summary>
        /// 刷新
        /// </summary>
        private void btnRef_Click(object sender, EventArgs e)
        {
            DataLoad();
        }

        /// <summary>
        /// 新建
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            FrmSet_BarCode_Goods frmSet = new FrmSet_BarCode_Goods();
            BizForm.FormOpenSet(frmSet);
            frmSet.ShowForm();
        }

        /// <summary>
        /// 修改
        /// </summary>
        private void btnModify_Click(object sender, EventArgs e)
        {
            // A null row means there is nothing to edit.
            DataRow dr = CommonAll.GridTools.BizCommon.GridSelectRow(grdList);
            if (dr == null) return;
            FrmSet_BarCode_Goods frmSet = new FrmSet_BarCode_Goods();
            BizForm.FormOpenSet(frmSet);
            // The bill code is passed, so in barcode mode any barcode row of a bill opens that
            // same bill.
            frmSet.ShowForm(dr["c_Code"].ToString());
            
        }

        /// <summary>
        /// 作废
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DataRow dr = CommonAll.GridTools.BizCommon.GridSelectRow(grdList);
            if (dr == null) return;
            // The bill is cancelled by code and the list is reloaded afterwards.
            BizCommon.Cancel(dr["c_Code"].ToString());
            DataLoad();
        }

        /// <summary>
        /// 退出
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 打印(单据)
        /// </summary>
        private void btnPrint_DJ_Click(object sender, EventArgs e)
        {
            // Works in either mode, because only c_Code is collected from the checked rows.
            List<DataRow> listSelect = CommonAll.GridTools.BizCommon.GetSelectRowList(grdList);
            if (listSelect == null || listSelect.Count == 0) return;

            DataSet dsPrint = new DataSet();
            DataTable dtPrint1 = new DataTable();
            dtPrint1.Columns.Add("c_Code", typeof(string));
            
            dsPrint.Tables.Add(dtPrint1);
            // GetXml uses the table name as the element name, so the XML holds one Table1 element
            // with a c_Code child for each bill.
            dsPrint.Tables[0].TableName = "Table1";

            foreach (DataRow dr in listSelect)
            {
                // The Select check drops repeated bill codes; three checked barcodes from bill A
                // give a single A row.
                if (dsPrint.Tables[0].Select("c_Code ='" + dr["c_Code"].ToString() + "'").Length == 0)
                {
                    DataRow r = dtPrint1.NewRow();
                    r["c_Code"] = dr["c_Code"].ToString();
                    dtPrint1.Rows.Add(r);
                }
            }
            //调用存储过程
            string strSQL = "EXEC P_Print_BarCode_Goods 'DJ','{0}'";
            // Quotes in the XML are doubled, so the XML stays one SQL string literal.
            strSQL = string.Format(strSQL, dsPrint.GetXml().Replace("'", "''"));
            DataSet ds = CommonAll.DataDB.BizCommon.SQLSearch(strSQL);
            // A null or empty result shows a message and skips the reload.
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show("获取打印数据失败!");
                return;
            }
            Print p = new Print();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // Each returned row is printed on its own with the goods layout, and after the
                // loop the list is reloaded.
                p.PrintNowEx(dr, "goods");
            }

            DataLoad();
        }

        /// <summary>
        /// 打印（条码）
        /// </summary>
        private void btnPrint_TM_Click(object sender, EventArgs e)
        {
            List<DataRow> listSelect = CommonAll.GridTools.BizCommon.GetSelectRowList(grdList);
            if (listSelect == null || listSelect.Count == 0) return;
            // Only the barcode view has a row, with its ID, per barcode.
            if (!DataSource.Columns.Contains("ID")) { MessageBox.Show("请选择条码!"); return; }

            DataSet dsPrint = new DataSet();
            DataTable dtPrint1 = new DataTable();
            dtPrint1.Columns.Add("c_Code", typeof(string));
            dtPrint1.Columns.Add("ID", typeof(int));

            dsPrint.Tables.Add(dtPrint1);
            dsPrint.Tables[0].TableName = "Table1";

            foreach (DataRow dr in listSelect)
            {
                // Duplicates are dropped by ID, because several checked rows can come from one
                // bill; the ID text is used as a number in the filter expression.
                if (dsPrint.Tables[0].Select("ID =" + dr["ID"].ToString()).Length == 0)
                {
                    DataRow r = dtPrint1.NewRow();
                    r["c_Code"] = dr["c_Code"].ToString();
                    // The ID text is stored in an int column, so the DataRow converts it on
                    // assignment.
                    r["ID"] = dr["ID"].ToString();
                    dtPrint1.Rows.Add(r);
                }
            }
            //调用存储过程
            string strSQL = "EXEC P_Print_BarCode_Goods 'TM','{0}'";
            // The mode argument TM, instead of DJ, and the ID column are the only differences from
            // the bill print call.
            strSQL = string.Format(strSQL, dsPrint.GetXml().Replace("'", "''"));
            DataSet ds = CommonAll.DataDB.BizCommon.SQLSearch(strSQL);
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show("获取打印数据失败!");
                return;
            }
            Print p = new Print();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                p.PrintNowEx(dr, "goods");
            }

            // The reload runs only after every returned row has been printed.
            DataLoad();
        }
        #endregion

        /// <summary>
        /// 输入完成事件
        /// </summary>
        private void txtGoods_u_InputFinsh(CtData obj)
        {
            // Reloads with the current filters, just like finishing input in the code box.
            this.DataLoad();
        }

        /// <summary>
        /// 输入完成事件
        /// </summary>
        void txtCode_u_InputFinsh(CtData obj)
        {
            // Reloads with the current filters, just like finishing input in the goods box.
            this.DataLoad();
        }

    }
}
