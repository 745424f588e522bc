/*
 * Prepares a Grid++ report for barcode labels of two kinds, goods and package, chosen by a type
 * string. The type picks the template loaded from MyRes and which columns of drDataSource fill the
 * report parameters. Report_Initialize fills those parameters, and Report_FetchRecord appends one
 * detail record per row of the second result table. The PrintNow, PrintNowEx and PrePrint
 * overloads take either a code or a ready row and differ in how the prepared report is output.
 * DataSource and m_Type are static, so every Print instance shares them.
 */
using System.Linq;
using System.Data;
using CommonAll;
using CommonAll.CommonFun;
using DevComponents.DotNetBar;
using CommonAll.MyControl;
using grproLib;

namespace Model
{
    public partial class Print
    {
        private GridppReport Report = new GridppReportClass();
        private DataRow m_drMain;
        /// <summary>
        /// Returns the first row of the first table when DataSource has one; otherwise it falls
        /// back to the row last assigned.
        /// </summary>
        private DataRow drMain
        {
            get
            {
                if (DataSource == null || DataSource.Tables.Count == 0 || DataSource.Tables[0].Rows.Count == 0)
                {
                    return m_drMain;
                }
                else
                {
                    return DataSource.Tables[0].Rows[0];
                }
            }
            set
            {
                m_drMain = value;
            }
        }
        private DataRow drDataSource;
        /// <summary>
        /// Clears any previous result first. If the query throws, DataSource becomes null and
        /// DataDeal is skipped.
        /// </summary>
        private void DataLoad(string code)
        {
            string strSQL = string.Empty;
            try
            {
                if (DataSource != null)
                {
                    DataSource.Clear();
                }
                DataSource = CommonAll.DataDB.BizCommon.SQLSearch(strSQL);
            }
            catch
            {
                DataSource = null;
            }
            if (DataSource != null)
            {
                DataDeal();
            }
        }
        private void DataDeal()
        {

        }
        /// <summary>
        /// Any type other than goods or package loads no template.
        /// </summary>
        private void LoadFile()
        {
            if (m_Type == "goods")
            {
                Report.LoadFromStr(MyRes.BarCode_Goods);
            }
            else if (m_Type == "package")
            {
                Report.LoadFromStr(MyRes.BarCode_Package);
            }
        }
        private void FildInit()
        {

        }
        /// <summary>
        /// Reads drDataSource, so it must hold a row with the columns of the current type before
        /// this runs.
        /// </summary>
        private void DataFillM()
        {
            if (m_Type == "goods")
            {
                Report.ParameterByName("BarCode").AsString = drDataSource["c_BarCode_Goods"].ToString();
                Report.ParameterByName("GoodsName").AsString = drDataSource["c_GoodsName"].ToString();
                Report.ParameterByName("YS").AsString = drDataSource["c_YS"].ToString();
                Report.ParameterByName("CSJ").AsString = drDataSource["c_CSJ"].ToString();
                Report.ParameterByName("ZYQ").AsString = drDataSource["c_ZYQ"].ToString();

            }
            else if (m_Type == "package")
            {
                Report.ParameterByName("BarCode").AsString = drDataSource["c_BarCode_Package"].ToString();
                Report.ParameterByName("Memo").AsString = drDataSource["c_Memo"].ToString();
            }

        }
        private void DataFillD(DataRow dr)
        {

        }
        private IGRField F1;
        private IGRField F2;
        private IGRField F3;
        private IGRField F4;
        private IGRField F5;
        private IGRField F6;
        private IGRField F7;
        private IGRField F8;
        private IGRField F9;
        private IGRField F10;

        public void PrintNow(string code, string type)
        {
            PrintReady(code, type).Print(true);
        }
        public void PrintNow(DataRow drTmp, string type)
        {
            PrintReady(drTmp, type).Print(true);
        }
        public void PrintNowEx(DataRow drTmp, string type)
        {
            // Unlike PrintNow, this outputs through PrintEx with the grQuickPrint style and false
            // as its second argument.
            PrintReady(drTmp, type).PrintEx(GRPrintGenerateStyle.grQuickPrint, false);
        }

        private bool IsPrePrint = false;
        public void PrePrint(string code, string type)
        {
            IsPrePrint = true;
            PrintReady(code, type).PrintPreview(true);
        }
        public void PrePrint(DataRow drTmp, string type)
        {
            IsPrePrint = true;
            PrintReady(drTmp, type).PrintPreview(true);
        }

        private void Report_Initialize()
        {
            FildInit();
            DataFillM();
        }
        /// <summary>
        /// Does nothing unless DataSource has a second table with rows. Each row is appended,
        /// filled by DataFillD and posted as one detail record.
        /// </summary>
        private void Report_FetchRecord()
        {
            if (DataSource != null && DataSource.Tables.Count > 1 && DataSource.Tables[1].Rows.Count != 0)
            {
                foreach (DataRow dr in DataSource.Tables[1].Rows)
                {
                    Report.DetailGrid.Recordset.Append();
                    DataFillD(dr);
                    Report.DetailGrid.Recordset.Post();
                }
            }
        }
        /// <summary>
        /// Static, so a load or type set by one instance is seen by all the others.
        /// </summary>
        private static DataSet DataSource = new DataSet();
        private static string m_Type = string.Empty;
    }
}
