/*
 * A list form for bills in T_QTRK_Main. It filters them by date range, creator text, bill status,
 * and whether c_CodeUF is filled. Radio buttons choose one of two views: one row per bill with
 * package and goods counts, or one row per detail line. DataLoad queries the database, binds the
 * result, and then sets captions, the selection column and the saved style. It runs on refresh,
 * when creator input finishes, and after voiding. Voiding gathers the distinct c_Code values of
 * the selected rows, cancels each one, and then reloads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CommonAll.CommonFun;
using CommonAll.GridTools;
using DevComponents.DotNetBar;
using CommonAll.DataDB;
using Model.Common;
using CommonAll.MyControl;

namespace Model.BillList.QTRK
{
    public class FrmList_QTRK : CommonAll.MyForm.FrmV1_List
    {
        /// <summary>
        /// 日期选择
        /// </summary>
        private Model.Common.ctDate ctDate;
        /// <summary>
        /// 制单人
        /// </summary>
        private CommonAll.MyControl.CtData_Txt txtCreateMan;
        /// <summary>
        /// 单据状态
        /// </summary>
        private CommonAll.MyControl.CtData_Status ctStatus;
        /// <summary>
        /// 明细
        /// </summary>
        private RadioButton rbTM;
        /// <summary>
        /// 单据
        /// </summary>
        private RadioButton rbDJ;
        /// <summary>
        /// A second status filter, keyed on whether a bill has a c_CodeUF value. Its USQLIn fills
        /// the {4} IN list of both queries.
        /// </summary>
        private CtData_Status ctStatus_UF;
        private System.ComponentModel.IContainer components = null;

        public FrmList_QTRK()
        {
            InitializeComponent();

            // Both base flags are set to false. In this form DataLoad is called explicitly from
            // refresh, creator input and void.
            base.UAutoDataLoad = false;
            base.UIsPage = false;
            // DataLoad passes this Tag string to StyleLoad at its end. If the Tag is null,
            // ToString throws, and the catch block reports a read error.
            this.grdList.Tag = "Model.BillList.QTRK.FrmList_QTRK";
            this.grdList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            // Both ends of the range default to today, which replaces the fixed date set by the
            // designer.
            ctDate.m_dtBegin = DateTime.Now;
            ctDate.m_dtEnd = DateTime.Now;
            ctStatus.UStatusList = "新建~,作废";
            ctStatus_UF.UStatusList = "未生成~,已生成";
            // Finishing input in the creator field reloads the list with the new filter.
            txtCreateMan.u_InputFinsh += new CtData_Txt.U_InputFinsh(txtCreateMan_u_InputFinsh);
        }

        void txtCreateMan_u_InputFinsh(CtData obj)
        {
            this.DataLoad();
        }

        protected override void InitButton()
        {
            ButtonItem bt = null;
            bt = BizToolBar.AddButton(this.barMain, MyRes.刷新, "刷新");
            bt.Click += new EventHandler(btnRef_Click);
            bt = BizToolBar.AddButton(this.barMain, ToolBarButtons.查找, this.grdList);
            bt = BizToolBar.AddButton(this.barMain,ToolBarButtons.全选,this.grdList);
            bt = BizToolBar.AddButton(this.barMain, ToolBarButtons.过滤, this.grdList);
            bt = BizToolBar.AddButton(this.barMain, ToolBarButtons.反选, this.grdList);
            bt = BizToolBar.AddButton(this.barMain, ToolBarButtons.导出EXCEL, this.grdList);
            bt = BizToolBar.AddButton(this.barMain, ToolBarButtons.打印, this.grdList);

            bt = BizToolBar.AddButton(this.barMain, MyRes.审核, "生成用友单据");
            bt.Click += new EventHandler(btnUF_Click);

            bt = BizToolBar.AddButton(this.barMain, MyRes.弃审, "撤销");
            bt.Click += new EventHandler(btnUFUn_Click);

            bt = BizToolBar.AddButton(this.barMain, MyRes.删除, "作废");
            bt.Click += new EventHandler(btnCancel_Click);

            bt = BizToolBar.AddButton(this.barMain, MyRes.退出, "退出");
            bt.Click += new EventHandler(btnExit_Click);

        }

        void btnUF_Click(object sender, EventArgs e)
        {
             
        }

        void btnUFUn_Click(object sender, EventArgs e)
        {
            
        }
        protected override void DataLoad()
        {
            try
            {
                // The DataSource is cleared first because the rows of a data-bound DataGridView
                // cannot be cleared directly.
                this.grdList.DataSource = null;
                this.grdList.Rows.Clear();
                string SqlSelect = "";
                if (this.rbDJ.Checked)
                {
                    // Bill view. Subquery B counts the detail lines named '包装' that have an empty
                    // goods code, and C counts the lines that have a goods code. The LEFT JOINs
                    // keep bills with neither kind, which get NULL counts. Each DATEDIFF compares
                    // whole days, so when begin and end are both today, a bill dated today at any
                    // time of day is kept.
                    SqlSelect = @"
SELECT	
        A.c_Code
        ,A.c_CodeUF
        ,A.d_Date
		,A.BillStatus
		,A.c_CreateMan
		,B.i_Qty AS i_Qty_Package
		,C.i_Qty AS i_Qty_Goods
FROM	T_QTRK_Main AS A WITH(NOLOCK)
LEFT JOIN 
(
	SELECT c_PCode,COUNT(c_PCode) AS i_Qty
	FROM T_QTRK_Detail WITH(NOLOCK)
	WHERE	c_GoodsName = '包装' 
			AND c_GoodsCode = ''
	GROUP BY c_PCode
) AS B ON A.c_Code = B.c_PCode
LEFT JOIN 
(
	SELECT c_PCode,COUNT(c_PCode) AS i_Qty
	FROM T_QTRK_Detail WITH(NOLOCK)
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
                }
                else if (this.rbTM.Checked)
                {
                    // Detail view. The INNER JOIN drops bills that have no detail lines and yields
                    // one row per line, sorted by date and then by goods name.
                    SqlSelect = @"
SELECT	A.c_Code
        ,A.c_CodeUF
		,A.d_Date
		,A.BillStatus
		,A.c_CreateMan
		,B.c_BarCode
		,B.c_GoodsName
FROM	T_QTRK_Main AS A WITH(NOLOCK)
INNER JOIN T_QTRK_Detail AS B WITH(NOLOCK) ON A.c_Code = B.c_PCode
WHERE DATEDIFF(DAY,'{0}',A.d_Date)>=0
AND DATEDIFF(DAY,A.d_Date,'{1}')>=0
AND ('{2}' = '' OR A.c_CreateMan LIKE '%{2}%')
AND A.BillStatus IN ({3})
AND CASE WHEN ISNULL(A.c_CodeUF,'') = '' THEN '未生成'
        ELSE '已生成' END  IN ({4})
ORDER BY A.d_Date DESC,B.c_GoodsName
";
                }
                else
                {
                    // When neither view is checked, the grid stays cleared and nothing is queried.
                    return;
                }


                // The creator text is trimmed and its single quotes are doubled, so O'Neil becomes
                // O''Neil inside the literal. An empty value satisfies '{2}' = '' and matches
                // every creator.
                DataSource = CommonAll.DataDB.BizCommon.SQLSearch(string.Format(SqlSelect
        , this.ctDate.m_dtBegin.ToString("yyyy-MM-dd")
        , this.ctDate.m_dtEnd.ToString("yyyy-MM-dd")
        , txtCreateMan.CtValue.ToString().Trim().Replace("'", "''")
        , this.ctStatus.USQLIn
        , this.ctStatus_UF.USQLIn
        )).Tables[0];

                this.grdList.DataSource = DataSource.DefaultView;
                // Only known column names get a caption. All other columns, including c_Code, are
                // hidden but remain in each DataRow, which btnCancel_Click reads.
                foreach (DataGridViewColumn c in this.grdList.Columns)
                {
                    c.ReadOnly = true;
                    switch (c.Name)
                    {
                        case "c_CodeUF":
                            c.HeaderText = "用友单号";
                            break;
                        case "d_Date":
                            c.HeaderText = "单据日期";
                            c.Tag = "D";
                            break;
                        case "BillStatus":
                            c.HeaderText = "单据状态";
                            break;
                        case "c_CreateMan":
                            c.HeaderText = "制单人";
                            break;
                        case "i_Qty_Package":
                            c.HeaderText = "包装";
                            c.Tag = "N0";
                            break;
                        case "i_Qty_Goods":
                            c.HeaderText = "存货";
                            c.Tag = "N0";
                            break;
                        case "c_BarCode":
                            c.HeaderText = "条码";
                            break;
                        case "c_GoodsName":
                            c.HeaderText = "存货";
                            break;
                        default:
                            c.Visible = false;
                            break;
                    }
                }

                FunCommon.RefreshColumns(this.grdList);
                // The order is: refresh the columns, add the selection column, then apply the
                // style looked up by the grid's Tag.
                CommonAll.GridTools.BizCommon.AddColumnChk_IsSelect(this.grdList);
                CommonAll.GridTools.BizCommon.StyleLoad(this.grdList, this.grdList.Tag.ToString());

            }
            catch (Exception)
            {
                // Any failure, whether in the query, the binding or the styling, shows this single
                // message and leaves the grid as it was when the exception occurred.
                BizMessage.ShowErrorMessage("数据读取错误！");
            }
        }

        void btnRef_Click(object sender, EventArgs e)
        {
            this.DataLoad();
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            List<DataRow> rowlist = CommonAll.GridTools.BizCommon.GetSelectRowList(this.grdList);
            // When nothing is selected, no bill is cancelled and no reload happens.
            if (rowlist == null || rowlist.Count == 0)
                return;

            // In the detail view one bill appears on many rows. If three selected lines belong to
            // the same bill, it is still cancelled only once.
            List<string> codelist = new List<string>();
            foreach (DataRow dr in rowlist)
            {
                if (!codelist.Contains(dr["c_Code"].ToString()))
                {
                    codelist.Add(dr["c_Code"].ToString());
                }
            }

            foreach (string c in codelist)
            {
                BizCommon.Cancel(c);
            }
            // A single reload follows all the cancellations, so the grid reflects their combined
            // result.
            this.DataLoad();
        }

        void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            this.txtCreateMan.UWhereFormat = " AND c_Code LIKE '%{0}%'";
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
            // FrmList_QTRK
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1007, 496);
            this.DoubleBuffered = true;
            this.Name = "FrmList_QTRK";
            this.Text = "其他入库";
            this.panBt.ResumeLayout(false);
            this.panBt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nPageNum)).EndInit();
            this.panTop.ResumeLayout(false);
            this.panTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPageCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barMain)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
