/*
 * Data access through ADO.NET provider factories, with both the provider and the connection string
 * taken from the "Main" entry. Every call opens and disposes its own connection. Command numbers
 * the arguments @p0, @p1 and so on in order, and SQLSearch, SQLSearchNo and DataSave write their
 * SQL around that numbering. DataSave turns changed DataTable rows into INSERT, UPDATE or DELETE
 * statements inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace CommonAll.DataDB
{
    /// <summary>
    /// 数据访问：连接串与数据提供程序取自 App.config 的连接 Main
    /// </summary>
    public static class BizCommon
    {
        private static DbProviderFactory Factory
        {
            // The factory is looked up again on every access from the configured provider name.
            get { return DbProviderFactories.GetFactory(ConfigurationManager.ConnectionStrings["Main"].ProviderName); }
        }

        private static DbConnection Open()
        {
            DbConnection cn = Factory.CreateConnection();
            cn.ConnectionString = ConfigurationManager.ConnectionStrings["Main"].ConnectionString;
            // The connection is returned already open. The caller owns it and disposes it; every
            // caller here does so with using.
            cn.Open();
            return cn;
        }

        /// <summary>
        /// 命令；参数依次为 @p0, @p1 ...
        /// </summary>
        private static DbCommand Command(DbConnection cn, string sql, IEnumerable<object> args)
        {
            DbCommand cmd = Factory.CreateCommand();
            cmd.Connection = cn;
            cmd.CommandText = sql;
            int i = 0;
            foreach (object a in args)
            {
                DbParameter p = cmd.CreateParameter();
                // Parameters are bound by this counter, so the order of args must match @p0, @p1
                // and so on in the SQL. A null argument becomes DBNull.Value, that is, SQL NULL.
                p.ParameterName = "@p" + i++;
                p.Value = a ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        /// <summary>
        /// 查询，返回所有结果集
        /// </summary>
        public static DataSet SQLSearch(string sql)
        {
            return SQLSearch(sql, new object[0]);
        }

        public static DataSet SQLSearch(string sql, params object[] args)
        {
            using (DbConnection cn = Open())
            using (DbDataAdapter da = Factory.CreateDataAdapter())
            {
                da.SelectCommand = Command(cn, sql, args);
                DataSet ds = new DataSet();
                // Fill adds one DataTable per result set, so a batch whose statements return no
                // rows before its SELECT still yields that SELECT as Tables[0].
                da.Fill(ds);
                return ds;
            }
        }

        /// <summary>
        /// 执行，不返回结果
        /// </summary>
        public static int SQLSearchNo(string sql)
        {
            return SQLSearchNo(sql, new object[0]);
        }

        public static int SQLSearchNo(string sql, params object[] args)
        {
            using (DbConnection cn = Open())
            {
                // Returns the affected-row count reported by the provider.
                return Command(cn, sql, args).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 保存：每个表按表名、在一个事务中按 ID 写入；ID 为 0 插入，大于 0 修改，小于 0 删除 ID 为 -ID 的行
        /// </summary>
        public static bool DataSave(DataSet ds)
        {
            using (DbConnection cn = Open())
            using (DbTransaction tran = cn.BeginTransaction())
            {
                try
                {
                    foreach (DataTable dt in ds.Tables)
                    {
                        // The table name is used as the SQL table name and the column names as SQL
                        // columns. ID is kept out of the value list because it only selects the
                        // action.
                        List<string> cols = dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName).Where(c => c != "ID").ToList();
                        foreach (DataRow dr in dt.Rows)
                        {
                            // Only Added or Modified rows are written. Deletion is expressed by a
                            // negative ID on a row that is still present, not by a Deleted row.
                            // Row states are not accepted after saving.
                            if (dr.RowState == DataRowState.Deleted || dr.RowState == DataRowState.Unchanged) continue;
                            int id = Convert.ToInt32(dr["ID"]);
                            DbCommand cmd;
                            if (id == 0)
                            {
                                // Insert leaves out DBNull columns so database defaults apply, and
                                // it numbers the parameters by position in set. For example, set
                                // {c_Code, c_Name} gives INSERT INTO T (c_Code,c_Name) VALUES
                                // (@p0,@p1).
                                List<string> set = cols.Where(c => dr[c] != DBNull.Value).ToList();
                                cmd = Command(cn, string.Format("INSERT INTO {0} ({1}) VALUES ({2})", dt.TableName,
                                    string.Join(",", set), string.Join(",", set.Select((c, i) => "@p" + i))), set.Select(c => dr[c]));
                            }
                            else if (id > 0)
                            {
                                // Update writes every non-ID column, nulls included, and the ID
                                // parameter comes last. With three columns this gives SET a =
                                // @p0,b = @p1,c = @p2 WHERE ID = @p3.
                                cmd = Command(cn, string.Format("UPDATE {0} SET {1} WHERE ID = @p{2}", dt.TableName,
                                    string.Join(",", cols.Select((c, i) => c + " = @p" + i)), cols.Count), cols.Select(c => dr[c]).Concat(new object[] { id }));
                            }
                            else
                            {
                                // An ID of -5 deletes the row whose ID is 5.
                                cmd = Command(cn, string.Format("DELETE FROM {0} WHERE ID = @p0", dt.TableName), new object[] { -id });
                            }
                            cmd.Transaction = tran;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    tran.Commit();
                    return true;
                }
                catch (Exception)
                {
                    // Any exception in any table rolls back the whole save and returns false. The
                    // exception itself is not passed on.
                    tran.Rollback();
                    return false;
                }
            }
        }
    }
}
