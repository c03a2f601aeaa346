/*
 * Runs SQL against a SQLite database through static methods that each build a fresh connection
 * from connectionString, open it in PrepareCommand and dispose of it before returning. ExecuteSql,
 * GetSingle and Query all go through PrepareCommand, which binds the command text and any
 * parameters. Exists is built on GetSingle, and VacuumDB is built on ExecuteSql. connectionString
 * is read anew by every call, so changing it affects only the calls made after the change.
 */
using System;
using System.Data;
using System.Data.SQLite;

namespace Traceability
{
    /// <summary>
    /// Static data access helper for the local SQLite database. InitialData.InitialSQLite sets
    /// connectionString; every call opens its own connection and closes it again.
    /// </summary>
    public static class DbHelperSQLite
    {
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public static string connectionString = "";

        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        public static int ExecuteSql(string SQLString, params SQLiteParameter[] cmdParms)
        {
            // The nested using blocks close the connection and dispose of the command even when
            // the statement throws; the exception itself still reaches the caller.
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                using (SQLiteCommand cmd = new SQLiteCommand())
                {
                    PrepareCommand(cmd, connection, SQLString, cmdParms);
                    return cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// 执行一条语句，第一行第一列有值（非0）时返回true；建表语句也经此执行
        /// </summary>
        public static bool Exists(string strSql)
        {
            // GetSingle maps both an empty result and a DBNull first column to null, so either
            // case gives false here.
            object obj = GetSingle(strSql);
            if (obj == null)
            {
                return false;
            }
            int cmdresult;
            // Example: a COUNT(*) of 0 parses to 0 and gives false, while 3 gives true. A first
            // column holding text that is not an integer, such as a name or 3.5, fails the parse
            // and falls through to true.
            if (int.TryParse(obj.ToString(), out cmdresult))
            {
                return cmdresult != 0;
            }
            return true;
        }

        /// <summary>
        /// 执行查询，返回第一行第一列（无结果时为null）
        /// </summary>
        public static object GetSingle(string SQLString)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                using (SQLiteCommand cmd = new SQLiteCommand())
                {
                    PrepareCommand(cmd, connection, SQLString, null);
                    // ExecuteScalar reads only the first column of the first row; any other rows
                    // and columns are ignored.
                    object obj = cmd.ExecuteScalar();
                    if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
                    {
                        return null;
                    }
                    return obj;
                }
            }
        }

        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        public static DataSet Query(string SQLString, params SQLiteParameter[] cmdParms)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                using (SQLiteCommand cmd = new SQLiteCommand())
                {
                    PrepareCommand(cmd, connection, SQLString, cmdParms);
                    using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
                    {
                        DataSet ds = new DataSet();
                        // The filled table is named "ds", so callers can read it as Tables[0] or
                        // as Tables["ds"].
                        da.Fill(ds, "ds");
                        return ds;
                    }
                }
            }
        }

        /// <summary>
        /// 整理数据库文件（VACUUM），成功返回1，失败返回0
        /// </summary>
        public static int VacuumDB()
        {
            // Only a SQLiteException is turned into 0; exceptions of any other type still
            // propagate to the caller.
            try
            {
                ExecuteSql("VACUUM");
                return 1;
            }
            catch (SQLiteException)
            {
                return 0;
            }
        }

        /// <summary>
        /// Opens the connection before the command is bound to it, so every caller gets a command
        /// that is ready to execute. Parameters are added in array order, and a null array, as
        /// GetSingle passes, adds none.
        /// </summary>
        private static void PrepareCommand(SQLiteCommand cmd, SQLiteConnection conn, string cmdText, SQLiteParameter[] cmdParms)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            cmd.CommandType = CommandType.Text;
            if (cmdParms != null)
            {
                foreach (SQLiteParameter parm in cmdParms)
                {
                    cmd.Parameters.Add(parm);
                }
            }
        }
    }
}
