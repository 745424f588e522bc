/*
 * Lists bills from T_DB_Main with a date range, a creator, a bill-status filter and an
 * accounting-document filter, then lets the user void the ticked bills. DataLoad builds one of two
 * queries: a header query with package and goods counts per bill, or a detail query with one row
 * per detail line. Which one runs depends on the two radio buttons. The result is bound to
 * grdList, which gets renamed headers, a tick column and a saved layout. The void button reads
 * c_Code from the ticked rows, voids each bill once, and then reloads so the grid matches the
 * database again.
 */
using CommonAll;
using CommonFun = CommonAll.CommonFun;
using CommonAll.CommonFun;
using CommonAll.DataDB;
using CommonAll.MyControl;
using CommonAll.MyForm;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


namespace Model.BillList.DB
{
    /// <summary>
    /// List form built on FrmV1_List; the base class owns grdList, barMain and the panels that the
    /// designer code lays out.
    /// </summary>
    public class FrmList_DB : FrmV1_List
    {
        #region 初始化
        public FrmList_DB()
        {
            InitializeComponent();
            // Both base switches are turned off, and rows appear only when DataLoad runs from
            // refresh, from finishing the creator input, or after a void.
            UAutoDataLoad = false;
            UIsPage = false;
            // This key is passed to StyleLoad at the end of DataLoad, so saved column layouts are
            // stored under this form's name.
            grdList.Tag = "Model.BillList.DB.FrmList_DB";
            grdList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            // Both ends default to today, which replaces the fixed values the designer assigns;
            // the query compares whole days, so all of today's bills match.
            ctDate.m_dtBegin = DateTime.Now;
            ctDate.m_dtEnd = DateTime.Now;
            // The ~ marks the statuses ticked at first, so new bills and those with no accounting
            // document are shown by default. The accounting-document filter compares against the
            // same two words that the CASE in the query returns.
            ctStatus.UStatusList = "新建~,作废";
            ctStatus_UF.UStatusList = "未生成~,已生成";
            // Finishing input in the creator box reloads at once, without pressing refresh.
            txtCreateMan.u_InputFinsh += txtCreateMan_u_InputFinsh;
        }
        void txtCreateMan_u_InputFinsh(CtData obj)
        {
            DataLoad();
        }

        #endregion
        #region 工具栏：初始化
        /// <summary>
        /// 工具栏初始化
        /// </summary>
        protected override void InitButton()
        {
            DevComponents.DotNetBar.ButtonItem btn = null;
            btn = CommonFun.BizToolBar.AddButton(barMain, MyRes.刷新, "刷新");
            btn.Click += btnRef_Click;
            // These stock buttons receive grdList and act on it directly, so they need no handler
            // here.
            btn = CommonFun.BizToolBar.AddButton(barMain, ToolBarButtons.全选, grdList);
            btn = CommonFun.BizToolBar.AddButton(barMain, ToolBarButtons.反选, grdList);

            btn = CommonFun.BizToolBar.AddButton(barMain, ToolBarButtons.导出EXCEL, grdList);
            btn = CommonFun.BizToolBar.AddButton(barMain, ToolBarButtons.打印, grdList);
            btn = CommonFun.BizToolBar.AddButton(barMain, ToolBarButtons.打印预览, grdList);
            btn = CommonFun.BizToolBar.AddButton(barMain, ToolBarButtons.保存格式, grdList);
            btn = CommonFun.BizToolBar.AddButton(barMain, ToolBarButtons.列设置, grdList);

            btn = CommonFun.BizToolBar.AddButton(barMain, MyRes.审核, "生成用友单据");
            btn.Click += btnUF_Click;
            btn = CommonFun.BizToolBar.AddButton(barMain, MyRes.弃审, "撤销");
            btn.Click +=btnUFUn_Click;
            // The delete icon is labelled as void and runs btnCancel_Click.
            btn = CommonFun.BizToolBar.AddButton(barMain, MyRes.删除, "作废");
            btn.Click += btnCancel_Click;

            btn = CommonFun.BizToolBar.AddButton(barMain, MyRes.退出, "退出");
            btn.Click += btnExit_Click;
        }
        private void btnUF_Click(object sender, EventArgs e)
        {
        }
        private void btnUFUn_Click(object sender, EventArgs e)
        {
        }
        #endregion
        /// <summary>
        /// 数据读取
        /// </summary>
        protected override void DataLoad()
        {
            try
            {
                // Unbinding and clearing first means a new result, with possibly different
                // columns, does not mix with the last one.
                grdList.DataSource = null;
                grdList.Rows.Clear();
                string sql = "";
                // Header mode returns one row per bill. B counts package lines (named 包装 with an
                // empty goods code) and C counts lines with a goods code. The LEFT JOINs keep
                // bills that have no such lines, with a null count.
                if (rbDJ.Checked)
                {
                    sql = @"
SELECT	
        A.c_Code
        ,A.c_CodeUF
        ,A.d_Date
		,A.BillStatus
		,A.c_CreateMan
		,B.i_Qty AS i_Qty_Package
		,C.i_Qty AS i_Qty_Goods
FROM	T_DB_Main AS A WITH(NOLOCK)
LEFT JOIN 
(
	SELECT c_PCode,COUNT(c_PCode) AS i_Qty
	FROM T_DB_Detail WITH(NOLOCK)
	WHERE	c_GoodsName = '包装' 
			AND c_GoodsCode = ''
	GROUP BY c_PCode
) AS B ON A.c_Code = B.c_PCode
LEFT JOIN 
(
	SELECT c_PCode,COUNT(c_PCode) AS i_Qty
	FROM T_DB_Detail WITH(NOLOCK)
	WHERE	c_GoodsCode <> ''
	GROUP BY c_PCode
) AS C ON A.c_Code = C.c_PCode
WHERE DATEDIFF(DAY,'{0}',A.d_Date)>=0
AND DATEDIFF(DAY,A.d_Date,'{1}')>=0
AND ('{2}' = '' OR A.c_CreateMan LIKE '%{2}%')
AND A.BillStatus IN ({3})
AND CASE WHEN ISNULL(A.c_CodeUF,'') = '' THEN '未生成'
        ELSE '已生成' END  IN ({4})
ORDER BY A.d_Date DESC
";
                    // Both DATEDIFF checks use >= 0, so a bill dated on the begin or end day gives
                    // 0 and passes. Doubling quotes keeps a creator such as O'Neil inside the
                    // string literal. An empty creator makes '{2}' = '' true, which skips that
                    // filter. {3} and {4} are the IN lists produced by the two status controls.
                    sql = string.Format(sql,
                                    this.ctDate.m_dtBegin.ToString("yyyy-MM-dd"),
                                    this.ctDate.m_dtEnd.ToString("yyyy-MM-dd"),
                                    this.txtCreateMan.CtValue.ToString().Replace("'", "''"),
                                    ctStatus.USQLIn,
                                    ctStatus_UF.USQLIn
                                    );
                }
                else if (rbTM.Checked)
                {
                    // Detail mode uses an INNER JOIN, so bills without detail rows are left out
                    // and a bill with three lines shows three times.
                    sql = @"
SELECT	A.c_Code
        ,A.c_CodeUF
		,A.d_Date
		,A.BillStatus
		,A.c_CreateMan
		,B.c_BarCode
		,B.c_GoodsName
FROM	T_DB_Main AS A WITH(NOLOCK)
INNER JOIN T_DB_Detail AS B WITH(NOLOCK) ON A.c_Code = B.c_PCode
WHERE DATEDIFF(DAY,'{0}',A.d_Date)>=0
AND DATEDIFF(DAY,A.d_Date,'{1}')>=0
AND ('{2}' = '' OR A.c_CreateMan LIKE '%{2}%')
AND A.BillStatus IN ({3})
AND CASE WHEN ISNULL(A.c_CodeUF,'') = '' THEN '未生成'
        ELSE '已生成' END  IN ({4})
ORDER BY A.d_Date DESC,B.c_GoodsName
";
                    sql = string.Format(sql,
                        this.ctDate.m_dtBegin.ToString("yyyy-MM-dd"),
                        this.ctDate.m_dtEnd.ToString("yyyy-MM-dd"),
                        this.txtCreateMan.CtValue.ToString().Trim().Replace("'", "''"),
                        ctStatus.USQLIn,
                        ctStatus_UF.USQLIn
                        );
                }
                else
                {
                    // With neither radio button checked, nothing is queried and the grid stays
                    // empty.
                    return;
                }
                // The table is kept in DataSource and the grid shows its DefaultView.
                this.DataSource = CommonAll.DataDB.BizCommon.SQLSearch(sql).Tables[0];

                grdList.DataSource = this.DataSource.DefaultView;
                // Every column is read-only. Columns not named below are hidden, c_Code among
                // them, but stay in the rows so btnCancel_Click can read the bill code.
                foreach (DataGridViewColumn column in grdList.Columns)
                {
                    column.ReadOnly = true;
                    switch (column.Name)
                    {
                        case "c_CodeUF":
                            column.HeaderText = "用友单号";
                            break;
                        case "d_Date":
                            column.HeaderText = "单据日期";
                            column.Tag = "D";
                            break;
                        case "BillStatus":
                            column.HeaderText = "单据状态";
                            break;
                        case "c_CreateMan":
                            column.HeaderText = "制单人";
                            break;
                        case "i_Qty_Package":
                            column.HeaderText = "包装";
                            column.Tag = "N0";
                            break;
                        case "i_Qty_Goods":
                            column.HeaderText = "存货";
                            column.Tag = "N0";
                            break;
                        case "c_BarCode":
                            column.HeaderText = "条码";
                            break;

                        case "c_GoodsName":
                            column.HeaderText = "存货";
                            break;
                        default:
                            column.Visible = false;
                            break;
                    }
                }
                FunCommon.RefreshColumns(grdList);
                // The tick column is added after binding; GetSelectRowList reads it when voiding.
                CommonAll.GridTools.BizCommon.AddColumnChk_IsSelect(grdList);
                CommonAll.GridTools.BizCommon.StyleLoad(grdList, grdList.Tag.ToString());
            }
            catch (Exception)
            {
                // Any failure in the query or the binding ends up here with one generic message,
                // and the grid keeps whatever was cleared above.
                BizMessage.ShowErrorMessage("数据读取错误！");
            }
        }

 
        private void btnRef_Click(object sender, EventArgs e)
        {
            DataLoad();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            List<DataRow> selectedRowList = CommonAll.GridTools.BizCommon.GetSelectRowList(grdList);
            // With nothing ticked, the method returns without voiding or reloading.
            if (selectedRowList == null || selectedRowList.Count == 0) return;
            List<string> allCancelIdList = new List<string>();
            foreach (DataRow row in selectedRowList)
            {
                // In detail mode the same bill can be ticked on several lines; three ticked lines
                // of one bill still give one Cancel call.
                if (!allCancelIdList.Contains(row["c_Code"].ToString()))
                {
                    allCancelIdList.Add(row["c_Code"].ToString());
                }
            }
            foreach (string code in allCancelIdList)
            {
                Model.BillList.DB.BizCommon.Cancel(code);
            }
            // The reload shows the new status, and voided bills disappear unless 作废 is ticked in
            // the status filter.
            this.DataLoad();
        }
        
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is null unless the designer added container-owned parts, so only then is
            // it disposed before the base cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtCreateMan = new CommonAll.MyControl.CtData_Txt();
            this.rbDJ = new System.Windows.Forms.RadioButton();
            this.rbTM = new System.Windows.Forms.RadioButton();
            this.ctStatus = new CommonAll.MyControl.CtData_Status();
            this.ctDate = new Model.Common.ctDate();
            this.ctStatus_UF = new CommonAll.MyControl.CtData_Status();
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
            this.panTop.Controls.Add(this.ctStatus_UF);
            this.panTop.Controls.Add(this.ctStatus);
            this.panTop.Controls.Add(this.rbTM);
            this.panTop.Controls.Add(this.rbDJ);
            this.panTop.Controls.Add(this.txtCreateMan);
            this.panTop.Controls.Add(this.ctDate);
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
            // txtCreateMan
            // 
            this.txtCreateMan.CtColumnCode = "c_Code";
            this.txtCreateMan.CtColumnName = "c_Name";
            this.txtCreateMan.CtEnable = true;
            this.txtCreateMan.CtOrderIndex = 1;
            this.txtCreateMan.CtReadOnly = false;
            this.txtCreateMan.CtText = "";
            this.txtCreateMan.CtTextColor = System.Drawing.SystemColors.WindowText;
            this.txtCreateMan.CtTitle = "制 单 人";
            this.txtCreateMan.CtValue = "";
            this.txtCreateMan.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.txtCreateMan.Location = new System.Drawing.Point(329, 10);
            this.txtCreateMan.Name = "txtCreateMan";
            this.txtCreateMan.Size = new System.Drawing.Size(240, 21);
            this.txtCreateMan.TabIndex = 9;
            this.txtCreateMan.UStyle = true;
            this.txtCreateMan.UStyle_1_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCreateMan.UStyle_1_Width = 60;
            this.txtCreateMan.UStyle_2_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCreateMan.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.txtCreateMan.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            this.txtCreateMan.UTableColumn = "c_Code";
            this.txtCreateMan.UTableName = "";
            this.txtCreateMan.UWhereFormat = " AND c_Code LIKE \'%{0}%\'";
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
            this.rbTM.Text = "明细";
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
            this.ctStatus.Size = new System.Drawing.Size(300, 30);
            this.ctStatus.TabIndex = 12;
            this.ctStatus.UColorTitle = System.Drawing.SystemColors.ControlText;
            this.ctStatus.UStatusList = "";
            this.ctStatus.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.ctStatus.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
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
            // ctStatus_UF
            // 
            this.ctStatus_UF.BackColor = System.Drawing.Color.Transparent;
            this.ctStatus_UF.CtColumnCode = "c_Code";
            this.ctStatus_UF.CtColumnName = "c_Name";
            this.ctStatus_UF.CtEnable = true;
            this.ctStatus_UF.CtOrderIndex = 1;
            this.ctStatus_UF.CtReadOnly = true;
            this.ctStatus_UF.CtText = "";
            this.ctStatus_UF.CtTitle = "";
            this.ctStatus_UF.CtValue = "";
            this.ctStatus_UF.CtValueType = CommonAll.CommonFun.DataValueType._数据类型_字符串;
            this.ctStatus_UF.IsScroll = false;
            this.ctStatus_UF.Location = new System.Drawing.Point(635, 37);
            this.ctStatus_UF.Name = "ctStatus_UF";
            this.ctStatus_UF.Size = new System.Drawing.Size(300, 30);
            this.ctStatus_UF.TabIndex = 13;
            this.ctStatus_UF.UColorTitle = System.Drawing.SystemColors.ControlText;
            this.ctStatus_UF.UStatusList = "";
            this.ctStatus_UF.UStyleStatus = CommonAll.MyControl.CtDataStatus.Normal;
            this.ctStatus_UF.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            // 
            // FrmList_DB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1007, 496);
            this.DoubleBuffered = true;
            this.Name = "FrmList_DB";
            this.Text = "调拨";
            this.panBt.ResumeLayout(false);
            this.panBt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nPageNum)).EndInit();
            this.panTop.ResumeLayout(false);
            this.panTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPageCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barMain)).EndInit();
            this.ResumeLayout(false);

        }
        private Model.Common.ctDate ctDate;
        private CtData_Txt txtCreateMan;
        private CtData_Status ctStatus;
        private RadioButton rbTM;
        private RadioButton rbDJ;
        /// <summary>
        /// Filter on whether c_CodeUF is filled; its choices are the two words the query's CASE
        /// yields.
        /// </summary>
        private CtData_Status ctStatus_UF;
        #endregion
    }
}
