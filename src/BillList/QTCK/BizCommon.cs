/*
 * Voids one bill by running the P_QTCK_Cancel procedure with the bill code and the current user's
 * code. Any refusal from the procedure or any exception is shown in an error box and is not passed
 * back to the caller.
 */
using CommonAll.CommonFun;
using CommonAll.DataDB;
using CommonAll.UserSys;
using System.Data;

namespace Model.BillList.QTCK
{
    class BizCommon
    {
        public static void Cancel(string code)
        {
            try
            {
                string Sql = @"EXEC P_QTCK_Cancel '{0}','{1}'";
                Sql = BizString.SQLFormat(Sql, code, UserInfo.UserCode);
                DataSet ds = CommonAll.DataDB.BizCommon.SQLSearch(Sql);
                string Msg = string.Empty;
                if (BizMessage.ShowReturn(ds, ref Msg) == false)
                {
                    BizMessage.ShowErrorMessage(Msg);
                    return;
                }
            }
            catch 
            {
                BizMessage.ShowErrorMessage("作废失败!");
            }
        }
    }
}
