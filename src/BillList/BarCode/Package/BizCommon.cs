using System;
using System.Data;
using CommonAll.CommonFun;

namespace Model.BillList.BarCode.Package
{
    class BizCommon
    {
        /// <summary>
        /// Voids a package barcode bill through P_BarCode_Package_Cancel; a refusal shows the
        /// procedure's reason.
        /// </summary>
        public static void Cancel(string code)
        {
            try
            {
                string sql = "EXEC P_BarCode_Package_Cancel '{0}','{1}'";
                sql = BizString.SQLFormat(sql, code, CommonAll.UserSys.UserInfo.UserCode);
                DataSet ds = CommonAll.DataDB.BizCommon.SQLSearch(sql);
                string msg = string.Empty;
                if (!BizMessage.ShowReturn(ds, ref msg)) BizMessage.ShowErrorMessage(msg);
            }
            catch (Exception)
            {
                BizMessage.ShowErrorMessage("作废失败!");
            }
        }

        /// <summary>
        /// count new package barcodes: the prefix followed by the next numbers of that prefix, so
        /// each barcode is unique; null when they cannot be had.
        /// </summary>
        public static DataTable Get_BarCode_Package(string prefix, int count)
        {
            try
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("c_BarCode_Package", typeof(string));
                for (int i = 0; i < count; i++)
                {
                    dt.Rows.Add(prefix + BizBillNo.GetNumString_ByType(prefix, 6));
                }
                return dt;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
