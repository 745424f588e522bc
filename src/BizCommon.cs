/*
 * Thin wrappers over CommonAll.DataDB.BizCommon for querying and saving DataSets, plus a
 * single-value reader.
 */
using CommonAll;
using CommonAll.CommonFun;
using System.Data.SqlClient;
using CommonAll.MyControl;
using System.Data;

namespace Model
{
    public class BizCommon
    {
        public static DataSet SQLSearch(string sql)
        {
            return CommonAll.DataDB.BizCommon.SQLSearch(sql);
        }

        /// <summary>
        /// 查询的第一个值
        /// </summary>
        public static string SQLSearchObj(string sql)
        {
            DataSet ds = SQLSearch(sql);
            // Gives an empty string when there is no table or no row; otherwise it returns the
            // first cell converted by BizDataConvert.ToString.
            return ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0 ? "" : BizDataConvert.ToString(ds.Tables[0].Rows[0][0]);
        }

        public static bool DataSave(DataSet ds)
        {
            return CommonAll.DataDB.BizCommon.DataSave(ds);
        }
    }
}
