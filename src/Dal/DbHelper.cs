/*
 * Builds the connection string from SICommFunc.appinfo and opens one SqlConnection at
 * construction, which every later query and command shares. GetSingle, Query and ExecuteSql each
 * wrap a parameterized command on it. ExecuteSqlTran runs a list of plain statements under one
 * transaction on the same connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ImprtIShop4.Model;
using ImprteShop.Com;

namespace ImprtIShop4.Dal
{
    /// <summary>
    /// 门店数据库(SQL Server)访问,按配置连接
    /// </summary>
    public class DbHelper
    {
        public SqlConnection SqlConn;

        public DbHelper()
        {
            Appinfo info = SICommFunc.appinfo;
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            // Host and port are joined with a comma: server "db01" and point "1433" give
            // "db01,1433".
            builder.DataSource = info.ServiceName + "," + info.ServicePoint;
            builder.InitialCatalog = info.DbName;
            builder.UserID = info.DbUser;
            builder.Password = info.DbPwd;
            SqlConn = new SqlConnection(builder.ConnectionString);
            // If this fails, each later command on the still closed connection throws
            // InvalidOperationException to its caller.
            try
            {
                SqlConn.Open();
            }
            catch (Exception ex)
            {
                // 连接不上时SqlConn保持关闭,窗体加载时提示
                ErorrLog.WriteErrorLog("数据库连接失败:" + ex.Message);
            }
        }

        /// <summary>
        /// 返回第一行第一列,无值时返回null
        /// </summary>
        public object GetSingle(string sql, params SqlParameter[] parms)
        {
            object obj = NewCommand(sql, parms).ExecuteScalar();
            // ExecuteScalar gives null when there are no rows and DBNull when the first cell is
            // NULL, so both cases come out as null.
            return obj == DBNull.Value ? null : obj;
        }

        public DataTable Query(string sql, params SqlParameter[] parms)
        {
            DataTable dt = new DataTable();
            new SqlDataAdapter(NewCommand(sql, parms)).Fill(dt);
            return dt;
        }

        public int ExecuteSql(string sql, params SqlParameter[] parms)
        {
            return NewCommand(sql, parms).ExecuteNonQuery();
        }

        /// <summary>
        /// 在一个事务中依次执行,出错时回滚;返回影响的行数
        /// </summary>
        public int ExecuteSqlTran(List<string> sqlList)
        {
            int rows = 0;
            using (SqlTransaction tran = SqlConn.BeginTransaction())
            {
                foreach (string sql in sqlList)
                {
                    // ExecuteNonQuery returns -1 for statements that touch no rows, such as SET.
                    // Math.Max keeps those from lowering the total, so an insert of 3 rows plus a
                    // SET counts 3.
                    rows += Math.Max(new SqlCommand(sql, SqlConn, tran).ExecuteNonQuery(), 0);
                }
                tran.Commit();
            }
            return rows;
        }

        private SqlCommand NewCommand(string sql, SqlParameter[] parms)
        {
            SqlCommand cmd = new SqlCommand(sql, SqlConn);
            cmd.Parameters.AddRange(parms);
            return cmd;
        }
    }
}
