using System;
using System.Data;
using System.Windows.Forms;
using CommonAll.CommonFun;
using CommonAll.GridTools;
using CommonAll.DataDB;
using DevComponents.DotNetBar;
using CommonAll.MyControl;

namespace Model.BillList.CGRK
{
    class BizCommon
    {
        /// <summary>
        /// Voids a purchase receipt through the stored procedure, passing the bill
        /// code and the current user code.
        /// </summary>
        public static void Cancel(string code)
        {
            try
            {
                string sqlUpdate = "EXEC P_CGRK_Cancel '{0}','{1}'";
                sqlUpdate = BizString.SQLFormat(sqlUpdate, code, CommonAll.UserSys.UserInfo.UserCode);
                DataSet ds = CommonAll.DataDB.BizCommon.SQLSearch(sqlUpdate);

                string sErr = string.Empty;
                // The procedure's result set reports success; on failure its message is shown, and
                // an exception shows that the void failed.
                if (BizMessage.ShowReturn(ds, ref sErr))
                {

                }
                else BizMessage.ShowErrorMessage(sErr);
            }
            catch (Exception)
            {
                BizMessage.ShowErrorMessage("作废失败!");
            }
        }
    }
}
