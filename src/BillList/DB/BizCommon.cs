using CommonAll.GridTools;
using System.Data;
using CommonAll;
using UserSys = CommonAll.UserSys;
using CommonAll.CommonFun;
using CommonAll.MyControl;

namespace Model.BillList.DB
{
    /// <summary>
    /// Database helpers for stored documents.
    /// </summary>
    class BizCommon
    {
        /// <summary>
        /// Cancels the document with this code by calling P_DB_Cancel with the current user's code;
        /// a failure reported by the procedure is shown as an error, and so is an exception, which
        /// the caller never sees.
        /// </summary>
        public static void Cancel(string code)
        {
            try
            {
                string strSQL = "EXEC P_DB_Cancel '{0}','{1}'";
                strSQL = CommonAll.CommonFun.BizString.SQLFormat(strSQL, code, UserSys.UserInfo.UserCode);
                DataSet dsResult = CommonAll.DataDB.BizCommon.SQLSearch(strSQL);
                string retMsg = string.Empty;
                // ShowReturn reads the procedure's result set and fills retMsg when the cancel is
                // refused.
                if (BizMessage.ShowReturn(dsResult, ref retMsg))
                {
                }
                else
                {
                    BizMessage.ShowErrorMessage(retMsg);
                }
            }
            catch
            {
                BizMessage.ShowErrorMessage("作废失败!");
            }
        }
    }
}
