using System.Data;
using grproLib;

namespace Model
{
    public partial class Print
    {
        /// <summary>
        /// Loads the bill with this code, then the template of the type, and hooks the report's
        /// events.
        /// </summary>
        private GridppReport PrintReady(string code, string type)
        {
            m_Type = type;
            DataLoad(code);
            drDataSource = drMain;
            return ReportReady();
        }

        /// <summary>
        /// Prints this row with the template of the type.
        /// </summary>
        private GridppReport PrintReady(DataRow drTmp, string type)
        {
            m_Type = type;
            drMain = drTmp;
            drDataSource = drTmp;
            return ReportReady();
        }

        private GridppReport ReportReady()
        {
            LoadFile();
            Report.Initialize -= Report_Initialize;
            Report.Initialize += Report_Initialize;
            Report.FetchRecord -= Report_FetchRecord;
            Report.FetchRecord += Report_FetchRecord;
            return Report;
        }
    }
}
