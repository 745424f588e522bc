/*
 * Lists the bills stored in T_CGRK_Main and their lines in T_CGRK_Detail, filtered by a date
 * range, creator text, bill status and whether c_CodeUF is filled. Depending on the radio buttons,
 * DataLoad shows either one row per bill or one row per detail line, and binds the result to
 * grdList through the inherited DataSource. Toolbar actions read the checked grid rows and reduce
 * them to distinct bill codes. They then either send each bill through the CommonUF.EAI interface
 * or cancel it, and reload the grid afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CommonAll.CommonFun;
using CommonAll.DataDB;
using CommonAll.GridTools;
using CommonAll.MyForm;
using CommonUF.EAI;
using DevComponents.DotNetBar;

namespace Model.BillList.CGRK
{
    public partial class FrmList_CGRK : FrmV1_List
    {
        /// <summary>
        /// Turns off the inherited UAutoDataLoad and UIsPage flags. In this file, DataLoad runs
        /// only from the refresh button, the creator field's input-finished event and the two bill
        /// actions.
        /// </summary>
        public FrmList_CGRK()
        {
            InitializeComponent();
            UAutoDataLoad = false;
            UIsPage = false;

            // StyleLoad receives this Tag as its style key at the end of DataLoad, so changing it
            // changes which saved grid style is applied.
            grdList.Tag = "Model.BillList.BarCode.CGRK.FrmList_CGRK";
            grdList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            // Both ends default to today. DataLoad compares by whole days, so time of day is
            // ignored and the first load shows only today's bills.
            ctDate.m_dtBegin = DateTime.Now;
            ctDate.m_dtEnd = DateTime.Now;

            // The USQLIn text of this control fills the {3} IN list in both queries, and
            // ctStatus_UF fills {4}. Its two entries are the same labels the queries' CASE
            // expression produces from c_CodeUF.
            this.ctStatus.UStatusList = "新建~,作废";

            this.ctStatus_UF.UStatusList ="未生成~,已生成";

            this.txtCreateMan.u_InputFinsh += txtCreateMan_u_InputFinsh;
        }

        void txtCreateMan_u_InputFinsh(CommonAll.MyControl.CtData obj)
        {
            DataLoad();
        }

        protected override void InitButton()
        {
            ButtonItem barI = null;
            barI = CommonAll.CommonFun.BizToolBar.AddButton(barMain, MyRes.刷新, "刷新");
            barI.Click += new EventHandler(btnRef_Click);
            barI = CommonAll.CommonFun.BizToolBar.AddButton(barMain, ToolBarButtons.复制, grdList);
            barI = CommonAll.CommonFun.BizToolBar.AddButton(barMain, ToolBarButtons.取消过滤, grdList);
            barI = CommonAll.CommonFun.BizToolBar.AddButton(barMain, ToolBarButtons.过滤, grdList);
            barI = CommonAll.CommonFun.BizToolBar.AddButton(barMain, ToolBarButtons.全选, grdList);
            barI = CommonAll.CommonFun.BizToolBar.AddButton(barMain, ToolBarButtons.反选, grdList);
            barI = CommonAll.CommonFun.BizToolBar.AddButton(barMain, ToolBarButtons.导出EXCEL, grdList);
            barI = CommonAll.CommonFun.BizToolBar.AddButton(barMain, MyRes.审核, "生成用友单据");
            barI.Click += new EventHandler(btnUF_Click);
            barI = CommonAll.CommonFun.BizToolBar.AddButton(barMain, MyRes.弃审, "撤销");
            barI.Click += new EventHandler(btnUFUn_Click);
            barI = CommonAll.CommonFun.BizToolBar.AddButton(barMain, MyRes.删除, "作废");
            barI.Click += new EventHandler(btnCancel_Click);
            barI = CommonAll.CommonFun.BizToolBar.AddButton(barMain, MyRes.退出, "退出");
            barI.Click += new EventHandler(btnExit_Click);
        }

        /// <summary>
        /// Bills whose Incept_Add call returns false are skipped without writing anything. An
        /// exception stops the loop and skips the reload, so earlier bills stay processed.
        /// </summary>
        void btnUF_Click(object sender, EventArgs e)
        {
            List<DataRow> lstRow = CommonAll.GridTools.BizCommon.GetSelectRowList(grdList);

            if (lstRow == null || lstRow.Count == 0)
                return;

            List<string> lst = new List<string>();

            foreach (var item in lstRow)
            {
                // In detail mode one bill spans several rows. For example, three checked lines of
                // one bill yield a single code, so each bill is sent once.
                if (!lst.Contains(item["c_Code"].ToString()))
                {
                    lst.Add(item["c_Code"].ToString());
                }
            }

            try
            {
                // Initialised once with the EAIUrl app setting before any bill is sent.
                CommonUF.EAI.BizCommon.Init(System.Configuration.ConfigurationManager.AppSettings["EAIUrl"], "");

                CommonUF.EAI.BizCommon.UXMLTemplate = MyRes.CGRK;

                foreach (var item in lst)
                {
                    string sql = "EXEC PUF_CGRK_GetData '{0}'";
                    // Single quotes are doubled so the code stays inside the SQL literal. For
                    // example, A'1 becomes A''1.
                    sql = string.Format(sql, item.Replace("'", "''"));
                    DataSet dsData = CommonAll.DataDB.BizCommon.SQLSearch(sql);

                    // The procedure must return at least three tables, or indexing Tables[2]
                    // throws into the catch below. The names give each table's path in the XML
                    // template.
                    dsData.Tables[0].TableName = "ufinterface/storein";
                    dsData.Tables[1].TableName = "ufinterface/storein/header,0,code,code";
                    dsData.Tables[2].TableName = "ufinterface/storein/body/entry,0,code,code";

                    string strMessage = "";
                    if (CommonUF.EAI.BizCommon.Incept_Add("CGRK", dsData, "key", ref strMessage))
                    {
                        sql = "EXEC PUF_CGRK_R '{0}','{1}'";
                        // A null message is turned into an empty string before quoting.
                        sql = string.Format(sql, item.Replace("'", "''"), (strMessage ?? "").Replace("'", "''"));
                        CommonAll.DataDB.BizCommon.SQLSearchNo(sql);
                    }
                }

                // Reloads only after every bill has been tried.
                DataLoad();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

        }

        void btnUFUn_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Empties the grid first, so on an error, or when neither radio button is checked, the
        /// grid stays blank.
        /// </summary>
        protected override void DataLoad()
        {
            try
            {
                grdList.DataSource = null;
                grdList.Rows.Clear();

                string strSql = "";
                // Bill mode returns one row per bill. Subquery B counts detail rows named 包装 with
                // an empty goods code, and C counts rows with any goods code. With LEFT JOIN, a
                // bill without such rows still appears, with a NULL count.
                if (this.rbDJ.Checked)
                {
                    strSql = @"
SELECT	
        A.c_Code
        ,A.c_CodeUF
        ,A.d_Date
		,A.BillStatus
		,A.c_CreateMan
		,B.i_Qty AS i_Qty_Package
		,C.i_Qty AS i_Qty_Goods
FROM	T_CGRK_Main AS A WITH(NOLOCK)
LEFT JOIN 
(
	SELECT c_PCode,COUNT(c_PCode) AS i_Qty
	FROM T_CGRK_Detail WITH(NOLOCK)
	WHERE	c_GoodsName = '包装' 
			AND c_GoodsCode = ''
	GROUP BY c_PCode
) AS B ON A.c_Code = B.c_PCode
LEFT JOIN 
(
	SELECT c_PCode,COUNT(c_PCode) AS i_Qty
	FROM T_CGRK_Detail WITH(NOLOCK)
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
                    // {0} and {1} are inclusive day bounds checked with DATEDIFF. An empty creator
                    // string makes {2} match every row.
                    strSql = string.Format(
                        strSql
                        , ctDate.m_dtBegin.ToString("yyyy-MM-dd")
                        , ctDate.m_dtEnd.ToString("yyyy-MM-dd")
                        , this.txtCreateMan.CtValue.ToString().Replace("'", "''")
                        , this.ctStatus.USQLIn
, this.ctStatus_UF.USQLIn
                        );
                }
                else if (this.rbTM.Checked)
                {
                    // Detail mode returns one row per detail line. The INNER JOIN drops bills that
                    // have no lines.
                    strSql = @"
SELECT	A.c_Code
        ,A.c_CodeUF
		,A.d_Date
		,A.BillStatus
		,A.c_CreateMan
		,B.c_BarCode
		,B.c_GoodsName
FROM	T_CGRK_Main AS A WITH(NOLOCK)
INNER JOIN T_CGRK_Detail AS B WITH(NOLOCK) ON A.c_Code = B.c_PCode
WHERE DATEDIFF(DAY,'{0}',A.d_Date)>=0
AND DATEDIFF(DAY,A.d_Date,'{1}')>=0
AND ('{2}' = '' OR A.c_CreateMan LIKE '%{2}%')
AND A.BillStatus IN ({3})
AND CASE WHEN ISNULL(A.c_CodeUF,'') = '' THEN '未生成'
        ELSE '已生成' END  IN ({4})
ORDER BY A.d_Date DESC,B.c_GoodsName
";
                    strSql = string.Format(
                        strSql
                        , ctDate.m_dtBegin.ToString("yyyy-MM-dd")
                        , ctDate.m_dtEnd.ToString("yyyy-MM-dd")
                        , this.txtCreateMan.CtValue.ToString().Trim().Replace("'", "''")
                        , this.ctStatus.USQLIn,this.ctStatus_UF.USQLIn
                        );
                }
                else
                    return;

                // The table is kept in the inherited DataSource, and the grid is bound to its
                // DefaultView.
                DataSource = CommonAll.DataDB.BizCommon.SQLSearch(strSql).Tables[0];

                this.grdList.DataSource = DataSource.DefaultView;

                // Every column becomes read-only. Columns not named in the switch are hidden,
                // including c_Code, which the actions still read from the row data.
                foreach (DataGridViewColumn item in this.grdList.Columns)
                {
                    item.ReadOnly = true;

                    switch (item.Name)
                    {						
						case "c_CodeUF":
                            item.HeaderText = "用友单号";
							break;
						case "d_Date":
							item.HeaderText = "单据日期";
							item.Tag="D";
							break;
						case "BillStatus":
							item.HeaderText = "单据状态";
							break;
						case "c_CreateMan":
							item.HeaderText = "制单人";
							break;
                        // These two columns come only from bill mode, and c_BarCode and
                        // c_GoodsName only from detail mode, so one switch serves both queries.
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
                FunCommon.RefreshColumns(grdList);

                CommonAll.GridTools.BizCommon.AddColumnChk_IsSelect(grdList);

                CommonAll.GridTools.BizCommon.StyleLoad(grdList, grdList.Tag.ToString());
            }
            catch (Exception)
            {
                // Any failure here, including a query error, shows only this fixed message.
                BizMessage.ShowErrorMessage("数据读取错误！");
            }
        }

        void btnRef_Click(object sender, EventArgs e)
        {
            DataLoad();
        }

        /// <summary>
        /// Reduces the checked rows to distinct bill codes and cancels each one through
        /// BizCommon.Cancel, then reloads. Exceptions are not caught here, so they escape the
        /// handler.
        /// </summary>
        void btnCancel_Click(object sender, EventArgs e)
        {
            List<DataRow> lstRow = CommonAll.GridTools.BizCommon.GetSelectRowList(grdList);

            if (lstRow == null || lstRow.Count == 0)
                return;

            List<string> lst = new List<string>();

            foreach (var item in lstRow)
            {
				if (!lst.Contains(item["c_Code"].ToString()))
                {
					lst.Add(item["c_Code"].ToString());
                }
            }

            foreach (var item in lst)
            {
                BizCommon.Cancel(item);
            }

            DataLoad();
        }

        void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
