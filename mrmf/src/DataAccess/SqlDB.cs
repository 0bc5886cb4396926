/*
 * Wraps ADO.NET calls so that each one opens its own SqlConnection from Lianjie, builds its
 * command through MingLing, and closes the connection on return through using. GetDataSet and
 * GetFanHui let errors propagate, while TianJia turns a SqlException into false.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using mrmf;

namespace DataAccess
{
    /// <summary>
    /// 数据库访问：连接字符串取自 SGJXCPOS.ini 的 [SqlGet] SqlCon。
    /// </summary>
    public class SqlDB
    {
        private SqlConnection Lianjie()
        {
            return new SqlConnection(new INIClass().IniReadValue("SqlGet", "SqlCon"));
        }

        private SqlCommand MingLing(SqlConnection conn, string sql, SqlParameter[] canshu)
        {
            SqlCommand cmd = new SqlCommand(sql, conn);
            // A SqlParameter can belong to only one command, so callers need fresh parameters for
            // each call; when no arguments are given, params passes an empty array.
            cmd.Parameters.AddRange(canshu);
            return cmd;
        }

        /// <summary>
        /// 执行查询，返回结果集。
        /// </summary>
        public DataSet GetDataSet(string sql, params SqlParameter[] canshu)
        {
            using (SqlConnection conn = Lianjie())
            {
                DataSet ds = new DataSet();
                // Fill opens and closes the connection itself, so no Open call is needed here.
                new SqlDataAdapter(MingLing(conn, sql, canshu)).Fill(ds);
                return ds;
            }
        }

        /// <summary>
        /// 执行增删改，语句执行成功返回 true，出错返回 false。
        /// </summary>
        public bool TianJia(string sql, params SqlParameter[] canshu)
        {
            try
            {
                using (SqlConnection conn = Lianjie())
                {
                    conn.Open();
                    MingLing(conn, sql, canshu).ExecuteNonQuery();
                    // Returns true even when no row was affected; exceptions other than
                    // SqlException still propagate.
                    return true;
                }
            }
            catch (SqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// 返回第一行第一列的值（整数），没有值时返回 0。
        /// </summary>
        public int GetFanHui(string sql, params SqlParameter[] canshu)
        {
            using (SqlConnection conn = Lianjie())
            {
                conn.Open();
                object o = MingLing(conn, sql, canshu).ExecuteScalar();
                // ExecuteScalar gives null when there are no rows and DBNull for a NULL value;
                // both become 0.
                return o == null || o is DBNull ? 0 : Convert.ToInt32(o);
            }
        }
    }
}
