/*
 * Lists other outbound bills from T_QTCK_Main in a grid, filtered by date range, creator, bill
 * status and whether c_CodeUF is filled. The list shows either one row per bill with package and
 * goods counts, or one row per detail line. Auto load is switched off, so DataLoad runs only from
 * the refresh button or when creator input finishes. Each load rebuilds the grid's columns, then
 * adds the selection checkbox and restores the saved layout keyed by the grid's Tag. The cancel
 * button voids every distinct selected bill through BizCommon.Cancel and then reloads once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CommonAll.CommonFun;
using CommonAll.GridTools;
using CommonAll.MyForm;
using CommonAll.UserSys;
using DevComponents.DotNetBar;
using CommonAll.DataDB;

namespace Model.BillList.QTCK
{
    public partial class FrmList_QTCK : FrmV1_List
    {
        public FrmList_QTCK()
        {
            InitializeComponent();

            // With auto load off, the grid stays empty until the user refreshes or finishes typing
            // a creator.
            UAutoDataLoad = false;
            UIsPage = false;
            // This string is the key that StyleLoad uses at the end of DataLoad to restore the
            // saved column layout, so changing it loses saved layouts.
            grdList.Tag = "Model.BillList.QTCK.FrmList_QTCK";
            grdList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            // Both ends default to today, so the first load shows only bills dated today.
            ctDate.m_dtBegin = DateTime.Now;
            ctDate.m_dtEnd = DateTime.Now;
            ctStatus.UStatusList = "新建~,作废";
            ctStatus_UF.UStatusList = "未生成~,已生成";

            // Finishing input in the creator box reloads at once, so a creator filter needs no
            // refresh click.
            txtCreateMan.u_InputFinsh += txtCreateMan_u_InputFinsh;
        }

        #region 事件

        private void txtCreateMan_u_InputFinsh(CommonAll.MyControl.CtData obj)
        {
            DataLoad();
        }

        #endregion

        #region 函数
        /// <summary>
        /// 【界面】 初始化按钮
        /// </summary>
        protected override void InitButton()
        {
            ButtonItem btnItem = null;

            btnItem = BizToolBar.AddButton(barMain, MyRes.刷新, "刷新");
            btnItem.Click += btnRef_Click;
            btnItem = BizToolBar.AddButton(barMain, ToolBarButtons.打印, grdList);
            btnItem = BizToolBar.AddButton(barMain, ToolBarButtons.全选, grdList);
            btnItem = BizToolBar.AddButton(barMain, ToolBarButtons.列设置, grdList);
            btnItem = BizToolBar.AddButton(barMain, ToolBarButtons.保存格式, grdList);
            btnItem = BizToolBar.AddButton(barMain, ToolBarButtons.导出EXCEL, grdList);
            btnItem = BizToolBar.AddButton(barMain, ToolBarButtons.查找, grdList);
            btnItem = BizToolBar.AddButton(barMain, MyRes.审核, "生成用友单据");
            btnItem.Click += btnUF_Click;
            btnItem = BizToolBar.AddButton(barMain, MyRes.弃审, "撤销");
            btnItem.Click += btnUFUn_Click;
            btnItem = BizToolBar.AddButton(barMain, MyRes.删除, "作废");
            btnItem.Click += btnCancel_Click;
            btnItem = BizToolBar.AddButton(barMain, MyRes.退出, "退出");
            btnItem.Click += btnExit_Click;
        }

        //【界面】【按钮】【生成U8单据】
        private void btnUF_Click(object sender, EventArgs e)
        {

        }

        //【界面】【按钮】【撤销U8单据】
        private void btnUFUn_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 【界面】【方法】【数据列表加载】
        /// </summary>
        protected override void DataLoad()
        {
            try
            {
                // The DataSource must be cleared first, because WinForms does not allow Rows.Clear
                // on a bound grid.
                grdList.DataSource = null;
                grdList.Rows.Clear();


                string Sql = "";
                if (rbDJ.Checked)
                {
                    // Both DATEDIFF tests count whole days only, so the range includes both end
                    // days whatever the time on d_Date. An empty creator value skips the LIKE
                    // test. Package count B counts detail rows named 包装 with an empty goods code,
                    // and goods count C counts rows with any goods code. The LEFT JOINs leave a
                    // count null when a bill has none of those rows.
                    Sql = @"
SELECT	
        A.c_Code
        ,A.c_CodeUF
        ,A.d_Date
		,A.BillStatus
		,A.c_CreateMan
		,B.i_Qty AS i_Qty_Package
		,C.i_Qty AS i_Qty_Goods
FROM	T_QTCK_Main AS A WITH(NOLOCK)
LEFT JOIN 
(
	SELECT c_PCode,COUNT(c_PCode) AS i_Qty
	FROM T_QTCK_Detail WITH(NOLOCK)
	WHERE	c_GoodsName = '包装' 
			AND c_GoodsCode = ''
	GROUP BY c_PCode
) AS B ON A.c_Code = B.c_PCode
LEFT JOIN 
(
	SELECT c_PCode,COUNT(c_PCode) AS i_Qty
	FROM T_QTCK_Detail WITH(NOLOCK)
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
                    // Quotes in the creator value are doubled so they stay inside the SQL literal,
                    // for example ab'c becomes ab''c. The status controls supply the lists placed
                    // inside the two IN clauses.
                    Sql = string.Format(Sql, ctDate.m_dtBegin.ToString("yyyy-MM-dd")
                                                , ctDate.m_dtEnd.ToString("yyyy-MM-dd")
                                                , txtCreateMan.CtValue.ToString().Replace("'", "''")
                                                , ctStatus.USQLIn
                                                , ctStatus_UF.USQLIn);
                }
                else if (rbTM.Checked)
                {
                    // The INNER JOIN yields one row per detail line, so a bill with no detail rows
                    // is left out of this view and a bill with several lines appears several
                    // times.
                    Sql = @"
SELECT	A.c_Code
        ,A.c_CodeUF
		,A.d_Date
		,A.BillStatus
		,A.c_CreateMan
		,B.c_BarCode
		,B.c_GoodsName
FROM	T_QTCK_Main AS A WITH(NOLOCK)
INNER JOIN T_QTCK_Detail AS B WITH(NOLOCK) ON A.c_Code = B.c_PCode
WHERE DATEDIFF(DAY,'{0}',A.d_Date)>=0
AND DATEDIFF(DAY,A.d_Date,'{1}')>=0
AND ('{2}' = '' OR A.c_CreateMan LIKE '%{2}%')
AND A.BillStatus IN ({3})
AND CASE WHEN ISNULL(A.c_CodeUF,'') = '' THEN '未生成'
        ELSE '已生成' END  IN ({4})
ORDER BY A.d_Date DESC,B.c_GoodsName
";
                    Sql = string.Format(Sql, ctDate.m_dtBegin.ToString("yyyy-MM-dd")
                                                , ctDate.m_dtEnd.ToString("yyyy-MM-dd")
                                                , txtCreateMan.CtValue.ToString().Trim().Replace("'", "''")
                                                , ctStatus.USQLIn
                                                , ctStatus_UF.USQLIn);
                }
                else
                {
                    // With neither view chosen, the grid is left cleared and nothing is queried.
                    return;
                }

                // DataSource keeps the whole table, and the grid is bound to its DefaultView.
                DataSource = CommonAll.DataDB.BizCommon.SQLSearch(Sql).Tables[0];

                grdList.DataSource = DataSource.DefaultView;

                // Every column becomes read only. Columns not listed here are hidden, including
                // c_Code, which stays in the row data and is still read by the cancel button.
                foreach (DataGridViewColumn item in grdList.Columns)
                {
                    item.ReadOnly = true;
                    switch (item.Name)
                    {
                        case "c_CodeUF":
                            item.HeaderText = "用友单号";
                            break;
                        case "d_Date":
                            item.HeaderText = "单据日期";
                            item.Tag = "D";
                            break;
                        case "BillStatus":
                            item.HeaderText = "单据状态";
                            break;
                        case "c_CreateMan":
                            item.HeaderText = "制单人";
                            break;
                        case "i_Qty_Package":
                            item.HeaderText = "包装";
                            item.Tag = "N0";
                            break;
                        case "i_Qty_Goods":
                            item.HeaderText = "存货";
                            item.Tag = "N0";
                            break;
                        case "c_BarCode":
                            item.HeaderText = "条码";
                            break;
                        case "c_GoodsName":
                            item.HeaderText = "存货";
                            break;
                        default:
                            item.Visible = false;
                            break;
                    }
                }

                // The checkbox column is added after the header setup, so the loop above does not
                // hide it.
                FunCommon.RefreshColumns(grdList);
                CommonAll.GridTools.BizCommon.AddColumnChk_IsSelect(grdList);
                CommonAll.GridTools.BizCommon.StyleLoad(grdList, grdList.Tag.ToString());
            }
            catch (Exception)
            {
                BizMessage.ShowErrorMessage("数据读取错误！");
            }
        }

        //【界面】【按钮】【刷新】
        private void btnRef_Click(object sender, EventArgs e)
        {
            DataLoad();
        }

        //【界面】【按钮】【作废】
        private void btnCancel_Click(object sender, EventArgs e)
        {
            List<DataRow> lstRow = CommonAll.GridTools.BizCommon.GetSelectRowList(grdList);
            if (lstRow == null || lstRow.Count == 0) return;

            // In the detail view one bill spans several rows, so the codes are deduplicated to
            // void each bill only once.
            List<string> lstCode = new List<string>();
            foreach (DataRow drv in lstRow)
            {
                if (!lstCode.Contains(drv["c_Code"].ToString()))
                {
                    lstCode.Add(drv["c_Code"].ToString());
                }
            }

            // Cancel reports its own failures and returns nothing, so one failed bill does not
            // stop the remaining ones.
            foreach (var item in lstCode)
            {
                BizCommon.Cancel(item);
            }

            // A single reload after all bills are voided shows their new status.
            DataLoad();
        }

        //【界面】【按钮】【退出】
        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion
    }
}
