/*
 * Moves traceability code relations between in-memory model lists and database tables. The insert
 * methods turn a list into a DataTable and send it in one batch. The select methods join the
 * level-1/level-2 and level-2/level-3 tables by code, order number or time. DeleteSqlite purges
 * old uploaded rows from the local SQLite file. Work goes through two static helpers, which
 * InitialSqlite and InitialSql must set first; the insert methods need the SQLite helper even when
 * writing to SQL Server, because their parameter lists are built from it. Apart from the two
 * initializers, every method catches its own failures, logs them and returns false, -1 or null.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Data;
using System.Text;
using SmartNet;

namespace Traceability
{
    /// <summary>
    /// Holds no state besides the two static helper fields, so every caller in the process shares
    /// the same two helper instances. Calling an initializer again replaces that helper for all
    /// later calls from anywhere.
    /// </summary>
    public class BulkDataHandle
    {
        /// <summary>
        /// SQLite helper used by DeleteSqlite, by the DBType-based selects on every branch except
        /// MSSql, and by every insert, both to run the batch and to build the parameter list. It is
        /// null until InitialSqlite runs.
        /// </summary>
        static DBHelperSQLite dbHelper;
        /// <summary>
        /// SQL Server helper, read only on the DBType.MSSql branches. It is null until InitialSql
        /// runs, so it must be set before any MSSql branch is taken.
        /// </summary>
        static DBHelperSQL sqlHelper;
        /// <summary>
        /// Builds a new SQL Server helper from the connection string and replaces the shared one.
        /// There is no try/catch here, so anything the helper's constructor throws reaches the
        /// caller.
        /// </summary>
        public static void InitialSql(string connectionString)
        {
            sqlHelper=new DBHelperSQL(connectionString);
        }
        /// <summary>
        /// Builds a new SQLite helper for the file path and replaces the shared one. Call it before
        /// DeleteSqlite, before the DBType-based selects and before every insert, including inserts
        /// aimed at SQL Server.
        /// </summary>
        public static void InitialSqlite(string path)
        {
            dbHelper = new DBHelperSQLite(path);  
        }

        /// <summary>
        /// Returns the value with each single quote doubled, which is how a quote is written inside
        /// a quoted SQL string literal; for example ab'c becomes ab''c. Null passes through as
        /// null. StringBuilder.Append then adds nothing, so the select ends up comparing against an
        /// empty literal.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Sqlite库清理：清理已上传的且时间超过某一天的数据
        /// </summary>
        /// <param name="day">指定天数</param>
        /// <returns></returns>
        public static bool DeleteSqlite(int day)
        {
            // This method opens no transaction of its own and runs the six deletes one after
            // another. If a later statement throws, the deletes before it are not undone here, and
            // the method still returns false.
            try
            {
                // Logs the requested day count before the first delete, so the entry appears even
                // when a later step fails.
                DebugHelper.WriteLine(string.Format("清理{0}天前已上传的数据。", day));
                StringBuilder sb = new StringBuilder();
                // The cutoff is today's date minus day days, formatted as a date without a time
                // part. With day = 7, rows whose CodeDate sorts before the date seven days back
                // are removed. With day = 0 the cutoff is today's date, and a negative day moves
                // it into the future. Only rows with UpLoadState = 1 qualify, so rows not yet
                // uploaded are kept however old they are.
                sb.AppendFormat("delete from SC_Lv1Lv2Table where UpLoadState =1 and CodeDate <'{0}'", DateTime.Now.AddDays(-day).ToString("yyyy-MM-dd"));
                dbHelper.Modify(sb.ToString());
                // The builder must be cleared before each AppendFormat; otherwise the next
                // statement would be appended to the previous one and both would go to Modify as a
                // single text.
                sb.Clear();
                // Same uploaded-and-older-than-cutoff rule for the level-2/level-3 table. The
                // cutoff is recomputed from DateTime.Now for each statement rather than stored
                // once.
                sb.AppendFormat("delete from SC_Lv2Lv3Table where UpLoadState =1 and CodeDate <'{0}'", DateTime.Now.AddDays(-day).ToString("yyyy-MM-dd"));
                dbHelper.Modify(sb.ToString());
                sb.Clear();
                // Same rule for the level-3/level-4 table.
                sb.AppendFormat("delete from SC_Lv3Lv4Table where UpLoadState =1 and CodeDate <'{0}'", DateTime.Now.AddDays(-day).ToString("yyyy-MM-dd"));
                dbHelper.Modify(sb.ToString());
                sb.Clear();
                // Same rule for the level-4/level-5 table.
                sb.AppendFormat("delete from SC_Lv4Lv5Table where UpLoadState =1 and CodeDate <'{0}'", DateTime.Now.AddDays(-day).ToString("yyyy-MM-dd"));
                dbHelper.Modify(sb.ToString());
                sb.Clear();

                // Same rule for the summary table, which holds the level-1, level-2 and level-3
                // codes together.
                sb.AppendFormat("delete from SC_SummaryTable where UpLoadState =1 and CodeDate <'{0}'", DateTime.Now.AddDays(-day).ToString("yyyy-MM-dd"));
                dbHelper.Modify(sb.ToString());
                sb.Clear();

                // Its place after the relation deletes matters. A work order is removed only when
                // no remaining SC_Lv1Lv2Table row carries its OrderSN and its CreationDate is
                // before the same cutoff. An order whose relation rows were purged above therefore
                // becomes eligible in the same call. The GROUP BY only collapses repeated OrderSN
                // values in the subquery.
                sb.AppendFormat("delete from GD_WorkOrder where OrderSN not in (select OrderSN from SC_Lv1Lv2Table group by OrderSN) and CreationDate<'{0}'", DateTime.Now.AddDays(-day).ToString("yyyy-MM-dd"));
                dbHelper.Modify(sb.ToString());
                // Runs once, after every delete has returned. Its inline comment marks it as
                // compaction of the SQLite database, reached through the work-order business
                // object with DBType.Sqlite.
                new BLL.GD_WorkOrder(DBType.Sqlite).VacuumDB();//压缩
                // True only means every statement and the compaction call returned without
                // throwing. It says nothing about how many rows were removed.
                return true;
            }
            catch (Exception ex)
            {
                // The log text is Position, the declaring type's full name, a dot, the name of the
                // method in stack frame 0, two spaces, then the full exception text. The
                // exception's type name is passed as the second argument. Every catch block below
                // repeats this pattern.
                DebugHelper.WriteException("Position " + System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName + "." + new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name + "  " + ex.ToString(), ex.GetType().ToString());
                // False is the only failure signal, so callers cannot tell which of the statements
                // failed or whether some deletes already ran.
                return false;
            }
        }

        #region 普通（1-B）
        /// <summary>
        /// 列表方式批量新增SC_BottleTable关系表（顶层-气泡）
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static int AddSC_BottleTableByList(List<Model.SC_BottleTable> list, DBType type)
        {
            // The build and the insert share one try. A null list, an unset helper or a failing
            // insert all end in the same -1 from the catch.
            try
            {
                // Column order is an invariant: the row loop fills cells by index 0 to 11. Adding,
                // removing or reordering a column must be mirrored in the loop, the INSERT column
                // list, the placeholder list and the parameter list.
                DataTable dt = new DataTable();
                //定义列标题和数据类型
                DataColumn column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "TopCode";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "LblCode";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "OrderSN";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "OrderNo";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "BatchNo";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "ProductCode";
                dt.Columns.Add(column);
                column = new DataColumn();
                // The three date columns are typed DateTime, although the loop assigns formatted
                // strings to them.
                column.DataType = typeof(DateTime);
                column.ColumnName = "CodeDate";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(DateTime);
                column.ColumnName = "ProduceDate";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(DateTime);
                column.ColumnName = "ExpiredDate";
                dt.Columns.Add(column);
                column = new DataColumn();
                // HandleState and UpLoadState are Boolean columns; the loop writes 1 or 0 into
                // them rather than a bool.
                column.DataType = typeof(Boolean);
                column.ColumnName = "HandleState";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(Boolean);
                column.ColumnName = "UpLoadState";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "OtherAttribute";
                dt.Columns.Add(column);
                // An empty list yields a table with columns and no rows, which is still passed to
                // the insert. On the SQL Server branch the method then returns 0. A null list
                // throws on list.Count and the method returns -1.
                for (int i = 0; i < list.Count; i++)//循环添加每行的元素，
                {
                    DataRow dr = dt.NewRow();    //这里的dr用于实例化数据对象
                    dr[0] = list[i].TopCode;
                    dr[1] = list[i].LblCode;
                    dr[2] = list[i].OrderSN;
                    dr[3] = list[i].OrderNo;
                    dr[4] = list[i].BatchNo;
                    dr[5] = list[i].ProductCode;
                    // The .fff format keeps the time to the millisecond and drops anything finer
                    // before the value reaches the table. For example, 14:05:09 plus 123.9 ms
                    // becomes the text 14:05:09.123.
                    dr[6] = list[i].CodeDate.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    dr[7] = list[i].ProduceDate.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    dr[8] = list[i].ExpiredDate.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    // The comparison with true maps true to 1 and every other value to 0.
                    // UpLoadState gets the same mapping, which DeleteSqlite later tests with
                    // UpLoadState = 1.
                    dr[9] = list[i].HandleState == true ? 1 : 0;
                    dr[10] = list[i].UpLoadState == true ? 1 : 0;
                    dr[11] = list[i].OtherAttribute;
                    // NewRow only creates a row with the table's schema. Without Rows.Add the row
                    // is never part of dt, so it would be neither inserted nor counted.
                    dt.Rows.Add(dr);  //这句一定要记得写，没有的话不管用的。这个是实在DataBinding上用，所以如果不存进去就不行。
                }
                // The INSERT names twelve columns and has twelve @ placeholders in the same order.
                // The SQLite helper receives this text together with the parameter list and the
                // filled table.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into SC_BottleTable(");
                strSql.Append("TopCode,LblCode,OrderSN,OrderNo,BatchNo,ProductCode,CodeDate,ProduceDate,ExpiredDate,HandleState,UpLoadState,OtherAttribute)");
                strSql.Append(" values (");
                strSql.Append("@TopCode,@LblCode,@OrderSN,@OrderNo,@BatchNo,@ProductCode,@CodeDate,@ProduceDate,@ExpiredDate,@HandleState,@UpLoadState,@OtherAttribute)");
                // Each CreateMapParameter call passes one name twice, and every name matches both
                // a placeholder above and a DataTable column. The list is built from dbHelper
                // before the switch, so InitialSqlite must have run even when type is
                // DBType.MSSql.
                List<SQLiteParameter> parameters = new List<SQLiteParameter>
                {
                    dbHelper.CreateMapParameter("TopCode", "TopCode"),
                    dbHelper.CreateMapParameter("LblCode", "LblCode"),
                    dbHelper.CreateMapParameter("OrderSN", "OrderSN"),
                    dbHelper.CreateMapParameter("OrderNo", "OrderNo"),
                    dbHelper.CreateMapParameter("BatchNo", "BatchNo"),
                    dbHelper.CreateMapParameter("ProductCode", "ProductCode"),
                    dbHelper.CreateMapParameter("CodeDate", "CodeDate"),
                    dbHelper.CreateMapParameter("ProduceDate", "ProduceDate"),
                    dbHelper.CreateMapParameter("ExpiredDate", "ExpiredDate"),
                    dbHelper.CreateMapParameter("HandleState", "HandleState"),
                    dbHelper.CreateMapParameter("UpLoadState", "UpLoadState"),
                    dbHelper.CreateMapParameter("OtherAttribute", "OtherAttribute"),
                };
                // -1 is only a starting value; every branch below assigns its own count.
                int count = -1;
                switch (type)
                {
                    // SQLite, MySql and any DBType not listed all go to the SQLite helper's
                    // transactional batch insert. Its return value becomes the method's result.
                    case DBType.Sqlite:
                        count = dbHelper.MultiInsert(strSql.ToString(), parameters, dt);//事务批量修改
                        break;
                    case DBType.MySql:
                        count = dbHelper.MultiInsert(strSql.ToString(), parameters, dt);//事务批量修改
                        break;
                    // SQL Server takes the DataTable and the table name instead of the SQL text
                    // and parameters; the inline comment marks this as a bulk copy.
                    case DBType.MSSql:
                        sqlHelper.MultiInsert(dt, "SC_BottleTable");//批量复制
                        // On this branch the count is the number of rows built, not a value
                        // returned by the helper. If the copy throws, the catch returns -1
                        // instead.
                        count = dt.Rows.Count;
                        break;
                    default:
                        count = dbHelper.MultiInsert(strSql.ToString(), parameters, dt);//事务批量修改
                        break;
                }

                // The value comes from the branch taken; -1 from the catch marks failure.
                return count;
            }
            catch (Exception ex)
            {
                DebugHelper.WriteException("Position " + System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName + "." + new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name + "  " + ex.ToString(), ex.GetType().ToString());
                return -1;
            }
        }
        #endregion

        #region 3-P

        /// <summary>
        /// 列表方式批量新增SC_Lv1Lv2Table一级二级关系表
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static int AddSC_Lv1Lv2TableByList(List<Model.SC_Lv1Lv2Table> list,DBType type)
        {
            // Same build-then-insert flow as AddSC_BottleTableByList, with the level-1 and level-2
            // codes in the first two columns. DeleteSqlite's work-order cleanup checks this table
            // for remaining OrderSN values, and every select below starts from it.
            try
            {
                // Twelve columns in a fixed order: two codes, four order and product strings,
                // three dates, two state flags, then OtherAttribute. Cell indices 0 to 11 in the
                // loop depend on this order.
                DataTable dt = new DataTable();
                //定义列标题和数据类型
                DataColumn column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "Lv1Code";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "Lv2Code";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "OrderSN";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "OrderNo";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "BatchNo";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "ProductCode";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(DateTime);
                column.ColumnName = "CodeDate";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(DateTime);
                column.ColumnName = "ProduceDate";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(DateTime);
                column.ColumnName = "ExpiredDate";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(Boolean);
                column.ColumnName = "HandleState";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(Boolean);
                column.ColumnName = "UpLoadState";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "OtherAttribute";
                dt.Columns.Add(column);
                // Builds one DataRow per list item, in list order. A null item throws on its first
                // property read, and because the insert only happens after the loop, the call
                // returns -1 with nothing written.
                for (int i = 0; i < list.Count; i++)//循环添加每行的元素，
                {
                    DataRow dr = dt.NewRow();    //这里的dr用于实例化数据对象
                    dr[0] = list[i].Lv1Code;
                    dr[1] = list[i].Lv2Code;
                    dr[2] = list[i].OrderSN;
                    dr[3] = list[i].OrderNo;
                    dr[4] = list[i].BatchNo;
                    dr[5] = list[i].ProductCode;
                    // Dates become text with milliseconds, in the same format as every other
                    // insert in this class.
                    dr[6] = list[i].CodeDate.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    dr[7] = list[i].ProduceDate.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    dr[8] = list[i].ExpiredDate.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    // A state that is not true becomes 0, so a row built with UpLoadState false
                    // stays out of DeleteSqlite's purge until it is marked uploaded.
                    dr[9] = list[i].HandleState == true ? 1 : 0;
                    dr[10] = list[i].UpLoadState == true ? 1 : 0;
                    dr[11] = list[i].OtherAttribute;
                    dt.Rows.Add(dr);  //这句一定要记得写，没有的话不管用的。这个是实在DataBinding上用，所以如果不存进去就不行。
                }
                // The column list, the placeholder list and the parameter list must keep the same
                // order and length; twelve entries each.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into SC_Lv1Lv2Table(");
                strSql.Append("Lv1Code,Lv2Code,OrderSN,OrderNo,BatchNo,ProductCode,CodeDate,ProduceDate,ExpiredDate,HandleState,UpLoadState,OtherAttribute)");
                strSql.Append(" values (");
                strSql.Append("@Lv1Code,@Lv2Code,@OrderSN,@OrderNo,@BatchNo,@ProductCode,@CodeDate,@ProduceDate,@ExpiredDate,@HandleState,@UpLoadState,@OtherAttribute)");
                // Built from dbHelper whatever type is, so the SQLite helper is needed even for
                // the SQL Server branch.
                List<SQLiteParameter> parameters = new List<SQLiteParameter>
                {
                    dbHelper.CreateMapParameter("Lv1Code", "Lv1Code"),
                    dbHelper.CreateMapParameter("Lv2Code", "Lv2Code"),
                    dbHelper.CreateMapParameter("OrderSN", "OrderSN"),
                    dbHelper.CreateMapParameter("OrderNo", "OrderNo"),
                    dbHelper.CreateMapParameter("BatchNo", "BatchNo"),
                    dbHelper.CreateMapParameter("ProductCode", "ProductCode"),
                    dbHelper.CreateMapParameter("CodeDate", "CodeDate"),
                    dbHelper.CreateMapParameter("ProduceDate", "ProduceDate"),
                    dbHelper.CreateMapParameter("ExpiredDate", "ExpiredDate"),
                    dbHelper.CreateMapParameter("HandleState", "HandleState"),
                    dbHelper.CreateMapParameter("UpLoadState", "UpLoadState"),
                    dbHelper.CreateMapParameter("OtherAttribute", "OtherAttribute"),
                };
                // Starts at -1, but every branch of the switch assigns it.
                int count=-1;
                switch (type)
                {
                    // Only the MSSql case differs; the Sqlite, MySql and default cases make the
                    // same SQLite-helper call.
                    case DBType.Sqlite:
                       count= dbHelper.MultiInsert(strSql.ToString(), parameters, dt);//事务批量修改
                        break;
                    case DBType.MySql:
                        count = dbHelper.MultiInsert(strSql.ToString(), parameters, dt);//事务批量修改
                        break;
                    case DBType.MSSql:
                        // The table name is passed as text and must stay in step with the table
                        // named in the INSERT above.
                        sqlHelper.MultiInsert(dt, "SC_Lv1Lv2Table");//批量复制
                        // The count of built rows; a list of 24 items reports 24.
                        count = dt.Rows.Count;
                        break;
                    default:
                        count = dbHelper.MultiInsert(strSql.ToString(), parameters, dt);//事务批量修改
                        break;
                }
                
                // The helper's result, or the row count on SQL Server.
                return count;
            }
            catch (Exception ex)
            {
                // Logged with this method's name from stack frame 0.
                DebugHelper.WriteException("Position " + System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName + "." + new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name + "  " + ex.ToString(), ex.GetType().ToString());
                // -1 is the failure value on every insert method.
                return -1;
            }
        }
        /// <summary>
        /// 列表方式批量新增SC_Lv2Lv3Table二级三级关系表
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static int AddSC_Lv2Lv3TableByList(List<Model.SC_Lv2Lv3Table> list, DBType type)
        {
            // Same flow for level-2/level-3 pairs. The selects join this table to SC_Lv1Lv2Table
            // on Lv2Code, so the Lv2Code written here is what links a level-3 code to its level-1
            // parent.
            try
            {
                // Lv2Code comes first and Lv3Code second, matching cells 0 and 1 in the loop.
                DataTable dt = new DataTable();
                //定义列标题和数据类型
                DataColumn column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "Lv2Code";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "Lv3Code";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "OrderSN";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "OrderNo";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "BatchNo";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "ProductCode";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(DateTime);
                column.ColumnName = "CodeDate";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(DateTime);
                column.ColumnName = "ProduceDate";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(DateTime);
                column.ColumnName = "ExpiredDate";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(Boolean);
                column.ColumnName = "HandleState";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(Boolean);
                column.ColumnName = "UpLoadState";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "OtherAttribute";
                dt.Columns.Add(column);
                // A null list or a null item ends the call with -1 before anything is inserted.
                for (int i = 0; i < list.Count; i++)//循环添加每行的元素，
                {
                    DataRow dr = dt.NewRow();    //这里的dr用于实例化数据对象
                    dr[0] = list[i].Lv2Code;
                    dr[1] = list[i].Lv3Code;
                    dr[2] = list[i].OrderSN;
                    dr[3] = list[i].OrderNo;
                    dr[4] = list[i].BatchNo;
                    dr[5] = list[i].ProductCode;
                    dr[6] = list[i].CodeDate.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    dr[7] = list[i].ProduceDate.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    dr[8] = list[i].ExpiredDate.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    dr[9] = list[i].HandleState == true ? 1 : 0;
                    dr[10] = list[i].UpLoadState == true ? 1 : 0;
                    dr[11] = list[i].OtherAttribute;
                    // Rows.Add is what makes the row part of dt and of the count.
                    dt.Rows.Add(dr);  //这句一定要记得写，没有的话不管用的。这个是实在DataBinding上用，所以如果不存进去就不行。
                }
                StringBuilder strSql = new StringBuilder();
                // Twelve columns, in the same order as the DataTable and the parameter list below.
                strSql.Append("insert into SC_Lv2Lv3Table(");
                strSql.Append("Lv2Code,Lv3Code,OrderSN,OrderNo,BatchNo,ProductCode,CodeDate,ProduceDate,ExpiredDate,HandleState,UpLoadState,OtherAttribute)");
                strSql.Append(" values (");
                strSql.Append("@Lv2Code,@Lv3Code,@OrderSN,@OrderNo,@BatchNo,@ProductCode,@CodeDate,@ProduceDate,@ExpiredDate,@HandleState,@UpLoadState,@OtherAttribute)");
                // Needs the SQLite helper on every branch.
                List<SQLiteParameter> parameters = new List<SQLiteParameter>
                {
                    dbHelper.CreateMapParameter("Lv2Code", "Lv2Code"),
                    dbHelper.CreateMapParameter("Lv3Code", "Lv3Code"),
                    dbHelper.CreateMapParameter("OrderSN", "OrderSN"),
                    dbHelper.CreateMapParameter("OrderNo", "OrderNo"),
                    dbHelper.CreateMapParameter("BatchNo", "BatchNo"),
                    dbHelper.CreateMapParameter("ProductCode", "ProductCode"),
                    dbHelper.CreateMapParameter("CodeDate", "CodeDate"),
                    dbHelper.CreateMapParameter("ProduceDate", "ProduceDate"),
                    dbHelper.CreateMapParameter("ExpiredDate", "ExpiredDate"),
                    dbHelper.CreateMapParameter("HandleState", "HandleState"),
                    dbHelper.CreateMapParameter("UpLoadState", "UpLoadState"),
                    dbHelper.CreateMapParameter("OtherAttribute", "OtherAttribute"),
                };
                // Overwritten by whichever branch runs.
                int count = -1;
                switch (type)
                {
                    // Sqlite, MySql and default share the SQLite helper's batch insert.
                    case DBType.Sqlite:
                        count = dbHelper.MultiInsert(strSql.ToString(), parameters, dt);//事务批量修改
                        break;
                    case DBType.MySql:
                        count = dbHelper.MultiInsert(strSql.ToString(), parameters, dt);//事务批量修改
                        break;
                    case DBType.MSSql:
                        // Bulk copy to SQL Server by table name.
                        sqlHelper.MultiInsert(dt, "SC_Lv2Lv3Table");//批量复制
                        // Reports the built row count rather than a helper result.
                        count = dt.Rows.Count;
                        break;
                    default:
                        count = dbHelper.MultiInsert(strSql.ToString(), parameters, dt);//事务批量修改
                        break;
                }
                
                // The helper's result, or the row count on SQL Server.
                return count;
            }
            catch (Exception ex)
            {
                DebugHelper.WriteException("Position " + System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName + "." + new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name + "  " + ex.ToString(), ex.GetType().ToString());
                // Failure value after the exception is logged.
                return -1;
            }
        }
        /// <summary>
        /// 列表方式批量新增SC_Lv3Lv4Table三级四级关系
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static int AddSC_Lv3Lv4TableByList(List<Model.SC_Lv3Lv4Table> list, DBType type)
        {
            // Same flow for level-3/level-4 pairs. No select in this class reads this table;
            // DeleteSqlite purges it by the same uploaded-and-older-than-cutoff rule.
            try
            {
                // Lv3Code and Lv4Code fill cells 0 and 1; the other ten columns keep the same
                // order as in the other pair tables.
                DataTable dt = new DataTable();
                //定义列标题和数据类型
                DataColumn column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "Lv3Code";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "Lv4Code";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "OrderSN";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "OrderNo";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "BatchNo";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "ProductCode";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(DateTime);
                column.ColumnName = "CodeDate";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(DateTime);
                column.ColumnName = "ProduceDate";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(DateTime);
                column.ColumnName = "ExpiredDate";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(Boolean);
                column.ColumnName = "HandleState";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(Boolean);
                column.ColumnName = "UpLoadState";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "OtherAttribute";
                dt.Columns.Add(column);
                // One row per item, in list order; the batch is only sent after the loop finishes.
                for (int i = 0; i < list.Count; i++)//循环添加每行的元素，
                {
                    DataRow dr = dt.NewRow();    //这里的dr用于实例化数据对象
                    dr[0] = list[i].Lv3Code;
                    dr[1] = list[i].Lv4Code;
                    dr[2] = list[i].OrderSN;
                    dr[3] = list[i].OrderNo;
                    dr[4] = list[i].BatchNo;
                    dr[5] = list[i].ProductCode;
                    // Millisecond text, as in the other inserts.
                    dr[6] = list[i].CodeDate.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    dr[7] = list[i].ProduceDate.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    dr[8] = list[i].ExpiredDate.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    dr[9] = list[i].HandleState == true ? 1 : 0;
                    dr[10] = list[i].UpLoadState == true ? 1 : 0;
                    dr[11] = list[i].OtherAttribute;
                    dt.Rows.Add(dr);  //这句一定要记得写，没有的话不管用的。这个是实在DataBinding上用，所以如果不存进去就不行。
                }
                // Column and placeholder order match the DataTable and the parameter list.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into SC_Lv3Lv4Table(");
                strSql.Append("Lv3Code,Lv4Code,OrderSN,OrderNo,BatchNo,ProductCode,CodeDate,ProduceDate,ExpiredDate,HandleState,UpLoadState,OtherAttribute)");
                strSql.Append(" values (");
                strSql.Append("@Lv3Code,@Lv4Code,@OrderSN,@OrderNo,@BatchNo,@ProductCode,@CodeDate,@ProduceDate,@ExpiredDate,@HandleState,@UpLoadState,@OtherAttribute)");
                // Built from dbHelper before the switch, so the SQLite helper must be set on every
                // branch.
                List<SQLiteParameter> parameters = new List<SQLiteParameter>
                {
                    dbHelper.CreateMapParameter("Lv3Code", "Lv3Code"),
                    dbHelper.CreateMapParameter("Lv4Code", "Lv4Code"),
                    dbHelper.CreateMapParameter("OrderSN", "OrderSN"),
                    dbHelper.CreateMapParameter("OrderNo", "OrderNo"),
                    dbHelper.CreateMapParameter("BatchNo", "BatchNo"),
                    dbHelper.CreateMapParameter("ProductCode", "ProductCode"),
                    dbHelper.CreateMapParameter("CodeDate", "CodeDate"),
                    dbHelper.CreateMapParameter("ProduceDate", "ProduceDate"),
                    dbHelper.CreateMapParameter("ExpiredDate", "ExpiredDate"),
                    dbHelper.CreateMapParameter("HandleState", "HandleState"),
                    dbHelper.CreateMapParameter("UpLoadState", "UpLoadState"),
                    dbHelper.CreateMapParameter("OtherAttribute", "OtherAttribute"),
                };
                // Every branch below assigns it.
                int count = -1;
                switch (type)
                {
                    case DBType.Sqlite:
                        count = dbHelper.MultiInsert(strSql.ToString(), parameters, dt);//事务批量修改
                        break;
                    case DBType.MySql:
                        count = dbHelper.MultiInsert(strSql.ToString(), parameters, dt);//事务批量修改
                        break;
                    case DBType.MSSql:
                        // Bulk copy to SQL Server, targeting SC_Lv3Lv4Table by name.
                        sqlHelper.MultiInsert(dt, "SC_Lv3Lv4Table");//批量复制
                        // The built row count, not a helper result.
                        count = dt.Rows.Count;
                        break;
                    default:
                        count = dbHelper.MultiInsert(strSql.ToString(), parameters, dt);//事务批量修改
                        break;
                }


                // The helper's result, or the row count on SQL Server.
                return count;
            }
            catch (Exception ex)
            {
                DebugHelper.WriteException("Position " + System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName + "." + new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name + "  " + ex.ToString(), ex.GetType().ToString());
                // Failure value after logging.
                return -1;
            }
        }
        /// <summary>
        /// 列表方式批量新增SC_Lv4Lv5Table四级五级关系
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static int AddSC_Lv4Lv5TableByList(List<Model.SC_Lv4Lv5Table> list, DBType type)
        {
            // Same flow for level-4/level-5 pairs, the deepest pair table. DeleteSqlite purges it
            // by the same rule; no select here reads it.
            try
            {
                // Lv4Code and Lv5Code fill cells 0 and 1, followed by the ten shared columns.
                DataTable dt = new DataTable();
                //定义列标题和数据类型
                DataColumn column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "Lv4Code";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "Lv5Code";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "OrderSN";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "OrderNo";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "BatchNo";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "ProductCode";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(DateTime);
                column.ColumnName = "CodeDate";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(DateTime);
                column.ColumnName = "ProduceDate";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(DateTime);
                column.ColumnName = "ExpiredDate";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(Boolean);
                column.ColumnName = "HandleState";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(Boolean);
                column.ColumnName = "UpLoadState";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "OtherAttribute";
                dt.Columns.Add(column);
                // An empty list still reaches the insert with zero rows.
                for (int i = 0; i < list.Count; i++)//循环添加每行的元素，
                {
                    DataRow dr = dt.NewRow();    //这里的dr用于实例化数据对象
                    dr[0] = list[i].Lv4Code;
                    dr[1] = list[i].Lv5Code;
                    dr[2] = list[i].OrderSN;
                    dr[3] = list[i].OrderNo;
                    dr[4] = list[i].BatchNo;
                    dr[5] = list[i].ProductCode;
                    // Millisecond text, as in the other inserts.
                    dr[6] = list[i].CodeDate.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    dr[7] = list[i].ProduceDate.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    dr[8] = list[i].ExpiredDate.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    dr[9] = list[i].HandleState == true ? 1 : 0;
                    dr[10] = list[i].UpLoadState == true ? 1 : 0;
                    dr[11] = list[i].OtherAttribute;
                    dt.Rows.Add(dr);  //这句一定要记得写，没有的话不管用的。这个是实在DataBinding上用，所以如果不存进去就不行。
                }
                // Column and placeholder order must match the DataTable and the parameter list.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into SC_Lv4Lv5Table(");
                strSql.Append("Lv4Code,Lv5Code,OrderSN,OrderNo,BatchNo,ProductCode,CodeDate,ProduceDate,ExpiredDate,HandleState,UpLoadState,OtherAttribute)");
                strSql.Append(" values (");
                strSql.Append("@Lv4Code,@Lv5Code,@OrderSN,@OrderNo,@BatchNo,@ProductCode,@CodeDate,@ProduceDate,@ExpiredDate,@HandleState,@UpLoadState,@OtherAttribute)");
                // Built from the SQLite helper on every branch.
                List<SQLiteParameter> parameters = new List<SQLiteParameter>
                {
                    dbHelper.CreateMapParameter("Lv4Code", "Lv4Code"),
                    dbHelper.CreateMapParameter("Lv5Code", "Lv5Code"),
                    dbHelper.CreateMapParameter("OrderSN", "OrderSN"),
                    dbHelper.CreateMapParameter("OrderNo", "OrderNo"),
                    dbHelper.CreateMapParameter("BatchNo", "BatchNo"),
                    dbHelper.CreateMapParameter("ProductCode", "ProductCode"),
                    dbHelper.CreateMapParameter("CodeDate", "CodeDate"),
                    dbHelper.CreateMapParameter("ProduceDate", "ProduceDate"),
                    dbHelper.CreateMapParameter("ExpiredDate", "ExpiredDate"),
                    dbHelper.CreateMapParameter("HandleState", "HandleState"),
                    dbHelper.CreateMapParameter("UpLoadState", "UpLoadState"),
                    dbHelper.CreateMapParameter("OtherAttribute", "OtherAttribute"),
                };
                // Assigned by each branch.
                int count = -1;
                switch (type)
                {
                    case DBType.Sqlite:
                        count = dbHelper.MultiInsert(strSql.ToString(), parameters, dt);//事务批量修改
                        break;
                    case DBType.MySql:
                        count = dbHelper.MultiInsert(strSql.ToString(), parameters, dt);//事务批量修改
                        break;
                    case DBType.MSSql:
                        // Bulk copy to SQL Server, targeting SC_Lv4Lv5Table by name.
                        sqlHelper.MultiInsert(dt, "SC_Lv4Lv5Table");//批量复制
                        // The built row count, not a helper result.
                        count = dt.Rows.Count;
                        break;
                    default:
                        count = dbHelper.MultiInsert(strSql.ToString(), parameters, dt);//事务批量修改
                        break;
                }


                // The helper's result, or the row count on SQL Server.
                return count;
            }
            catch (Exception ex)
            {
                DebugHelper.WriteException("Position " + System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName + "." + new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name + "  " + ex.ToString(), ex.GetType().ToString());
                // Failure value after logging.
                return -1;
            }
        }

        /// <summary>
        /// 列表方式批量新增SC_SummaryTable汇总关系
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static int AddSC_SummaryTableByList(List<Model.SC_SummaryTable> list, DBType type)
        {
            // Same flow, but for the summary table, which stores a level-1, level-2 and level-3
            // code on one row instead of a single pair.
            try
            {
                // Thirteen columns instead of twelve. Lv1Code, Lv2Code and Lv3Code come first, so
                // every later cell index is one higher than in the pair tables, and OtherAttribute
                // is cell 12.
                DataTable dt = new DataTable();
                //定义列标题和数据类型
                DataColumn column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "Lv1Code";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "Lv2Code";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "Lv3Code";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "OrderSN";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "OrderNo";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "BatchNo";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "ProductCode";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(DateTime);
                column.ColumnName = "CodeDate";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(DateTime);
                column.ColumnName = "ProduceDate";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(DateTime);
                column.ColumnName = "ExpiredDate";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(Boolean);
                column.ColumnName = "HandleState";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(Boolean);
                column.ColumnName = "UpLoadState";
                dt.Columns.Add(column);
                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "OtherAttribute";
                dt.Columns.Add(column);
                // The loop must use the shifted indices. Copying a pair-table loop unchanged would
                // put OrderSN into the Lv3Code cell.
                for (int i = 0; i < list.Count; i++)//循环添加每行的元素，
                {
                    DataRow dr = dt.NewRow();    //这里的dr用于实例化数据对象
                    dr[0] = list[i].Lv1Code;
                    dr[1] = list[i].Lv2Code;
                    dr[2] = list[i].Lv3Code;
                    dr[3] = list[i].OrderSN;
                    dr[4] = list[i].OrderNo;
                    dr[5] = list[i].BatchNo;
                    dr[6] = list[i].ProductCode;
                    // Dates occupy cells 7 to 9 here, not 6 to 8.
                    dr[7] = list[i].CodeDate.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    dr[8] = list[i].ProduceDate.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    dr[9] = list[i].ExpiredDate.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    // The flags are cells 10 and 11, with 1 for true and 0 otherwise.
                    dr[10] = list[i].HandleState == true ? 1 : 0;
                    dr[11] = list[i].UpLoadState == true ? 1 : 0;
                    dr[12] = list[i].OtherAttribute;
                    dt.Rows.Add(dr);  //这句一定要记得写，没有的话不管用的。这个是实在DataBinding上用，所以如果不存进去就不行。
                }
                StringBuilder strSql = new StringBuilder();
                // Thirteen columns named in the same order as the DataTable.
                strSql.Append("insert into SC_SummaryTable(");
                strSql.Append("Lv1Code,Lv2Code,Lv3Code,OrderSN,OrderNo,BatchNo,ProductCode,CodeDate,ProduceDate,ExpiredDate,HandleState,UpLoadState,OtherAttribute)");
                strSql.Append(" values (");
                strSql.Append("@Lv1Code,@Lv2Code,@Lv3Code,@OrderSN,@OrderNo,@BatchNo,@ProductCode,@CodeDate,@ProduceDate,@ExpiredDate,@HandleState,@UpLoadState,@OtherAttribute)");
                // Thirteen parameters, matching the thirteen placeholders.
                List<SQLiteParameter> parameters = new List<SQLiteParameter>
                {
                    dbHelper.CreateMapParameter("Lv1Code", "Lv1Code"),
                    dbHelper.CreateMapParameter("Lv2Code", "Lv2Code"),
                    dbHelper.CreateMapParameter("Lv3Code", "Lv3Code"),
                    dbHelper.CreateMapParameter("OrderSN", "OrderSN"),
                    dbHelper.CreateMapParameter("OrderNo", "OrderNo"),
                    dbHelper.CreateMapParameter("BatchNo", "BatchNo"),
                    dbHelper.CreateMapParameter("ProductCode", "ProductCode"),
                    dbHelper.CreateMapParameter("CodeDate", "CodeDate"),
                    dbHelper.CreateMapParameter("ProduceDate", "ProduceDate"),
                    dbHelper.CreateMapParameter("ExpiredDate", "ExpiredDate"),
                    dbHelper.CreateMapParameter("HandleState", "HandleState"),
                    dbHelper.CreateMapParameter("UpLoadState", "UpLoadState"),
                    dbHelper.CreateMapParameter("OtherAttribute", "OtherAttribute"),
                };
                // Every branch assigns it.
                int count = -1;
                switch (type)
                {
                    case DBType.Sqlite:
                        count = dbHelper.MultiInsert(strSql.ToString(), parameters, dt);//事务批量修改
                        break;
                    case DBType.MySql:
                        count = dbHelper.MultiInsert(strSql.ToString(), parameters, dt);//事务批量修改
                        break;
                    case DBType.MSSql:
                        // Bulk copy to SQL Server, targeting SC_SummaryTable by name.
                        sqlHelper.MultiInsert(dt, "SC_SummaryTable");//批量复制
                        // The built row count, not a helper result.
                        count = dt.Rows.Count;
                        break;
                    default:
                        count = dbHelper.MultiInsert(strSql.ToString(), parameters, dt);//事务批量修改
                        break;
                }


                // The helper's result, or the row count on SQL Server.
                return count;
            }
            catch (Exception ex)
            {
                DebugHelper.WriteException("Position " + System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName + "." + new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name + "  " + ex.ToString(), ex.GetType().ToString());
                // Failure value after logging.
                return -1;
            }

        }
        #endregion

        #region Select
        /// <summary>
        /// 根据箱码汇总查询
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static DataTable SelectLv1Lv2Lv3TableByLv1Code(string code,DBType type)
        {
            // Returns the joined rows for one level-1 code. It returns null on any failure,
            // including an unset helper for the chosen branch.
            try
            {
                StringBuilder strSql = new StringBuilder();
                // An inner join: each a row is repeated once per level-2/level-3 row sharing its
                // Lv2Code, and a level-2 code with no level-3 rows does not appear at all. For
                // example, a level-1 code with two level-2 rows that each have three level-3 rows
                // yields six rows.
                strSql.Append("select a.*,b.Lv3Code from SC_Lv1Lv2Table a join SC_Lv2Lv3Table b on a.Lv2Code=b.Lv2Code ");
                // The code goes between quotes after EscapeSql doubles any quote in it; a null
                // code gives Lv1Code=''.
                strSql.Append(" where a.Lv1Code='");
                strSql.Append(EscapeSql(code));
                strSql.Append("'");
                DataTable dt;
                switch(type)
                {
                    case DBType.Sqlite:
                        // Only the first table of the DataSet returned by the helper is used.
                        dt =  dbHelper.Select(strSql.ToString()).Tables[0];
                        break;
                    case DBType.MySql:
                        dt = dbHelper.Select(strSql.ToString()).Tables[0];
                        break;
                    case DBType.MSSql:
                        // SQL Server receives the identical query text through its own helper.
                        dt =  sqlHelper.Query(strSql.ToString()).Tables[0];
                        break;
                    default:
                        dt = dbHelper.Select(strSql.ToString()).Tables[0];
                        break;
                }
                // Row order is whatever the engine returns; the query has no ORDER BY.
                return dt;
            }
            catch (Exception ex)
            {
                DebugHelper.WriteException("Position " + System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName + "." + new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name + "  " + ex.ToString(), ex.GetType().ToString());
                // Null, not an empty table, signals failure, so callers must check for it before
                // reading rows.
                return null;
            }
        }
        /// <summary>
        /// 根据箱码汇总查询
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static DataTable SelectLv1Lv2Lv3TableByLv2Code(string code,DBType type)
        {
            // Filtering on a.Lv2Code returns the level-1/level-2 row repeated once per level-3
            // code in that level-2 unit. If several a rows share the Lv2Code, each of them is
            // repeated.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select a.*,b.Lv3Code from SC_Lv1Lv2Table a join SC_Lv2Lv3Table b on a.Lv2Code=b.Lv2Code ");
                // Quoted and escaped the same way as the level-1 lookup.
                strSql.Append(" where a.Lv2Code='");
                strSql.Append(EscapeSql(code));
                strSql.Append("'");
                DataTable dt;
                switch (type)
                {
                    case DBType.Sqlite:
                        // First result table from the SQLite helper.
                        dt = dbHelper.Select(strSql.ToString()).Tables[0];
                        break;
                    case DBType.MySql:
                        dt = dbHelper.Select(strSql.ToString()).Tables[0];
                        break;
                    case DBType.MSSql:
                        // Same text on SQL Server.
                        dt = sqlHelper.Query(strSql.ToString()).Tables[0];
                        break;
                    default:
                        dt = dbHelper.Select(strSql.ToString()).Tables[0];
                        break;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DebugHelper.WriteException("Position " + System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName + "." + new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name + "  " + ex.ToString(), ex.GetType().ToString());
                // Null on failure, as in the other selects.
                return null;
            }
        }
        /// <summary>
        /// 根据箱码汇总查询
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static DataTable SelectLv1Lv2Lv3TableByLv3Code(string code,DBType type)
        {
            // Filters on b.Lv3Code, so one level-3 code gives one row per matching level-2/level-3
            // row and level-1/level-2 row. Each row carries the level-1 and level-2 codes above
            // that level-3 code.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select a.*,b.Lv3Code from SC_Lv1Lv2Table a join SC_Lv2Lv3Table b on a.Lv2Code=b.Lv2Code ");
                // The filter is on the joined table's column, b, not on a.
                strSql.Append(" where b.Lv3Code='");
                strSql.Append(EscapeSql(code));
                strSql.Append("'");
                DataTable dt;
                switch (type)
                {
                    case DBType.Sqlite:
                        // First result table from the SQLite helper.
                        dt = dbHelper.Select(strSql.ToString()).Tables[0];
                        break;
                    case DBType.MySql:
                        dt = dbHelper.Select(strSql.ToString()).Tables[0];
                        break;
                    case DBType.MSSql:
                        // Same text on SQL Server.
                        dt = sqlHelper.Query(strSql.ToString()).Tables[0];
                        break;
                    default:
                        dt = dbHelper.Select(strSql.ToString()).Tables[0];
                        break;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DebugHelper.WriteException("Position " + System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName + "." + new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name + "  " + ex.ToString(), ex.GetType().ToString());
                // Null on failure.
                return null;
            }
        }

        /// <summary>
        /// 根据订单号查询
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public static DataTable SelectLv1Lv2Lv3TableByOrderNo(string orderNo, DBType type)
        {
            // The filter reads only a.OrderNo. Level-3 rows are picked up through their Lv2Code
            // link, whatever OrderNo they carry themselves.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select a.*,b.Lv3Code from SC_Lv1Lv2Table a join SC_Lv2Lv3Table b on a.Lv2Code=b.Lv2Code ");
                // Quoted and escaped like the code lookups.
                strSql.Append(" where a.OrderNo='");
                strSql.Append(EscapeSql(orderNo));
                strSql.Append("'");
                DataTable dt;
                switch (type)
                {
                    case DBType.Sqlite:
                        // First result table from the SQLite helper.
                        dt = dbHelper.Select(strSql.ToString()).Tables[0];
                        break;
                    case DBType.MySql:
                        dt = dbHelper.Select(strSql.ToString()).Tables[0];
                        break;
                    case DBType.MSSql:
                        // Same text on SQL Server.
                        dt = sqlHelper.Query(strSql.ToString()).Tables[0];
                        break;
                    default:
                        dt = dbHelper.Select(strSql.ToString()).Tables[0];
                        break;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DebugHelper.WriteException("Position " + System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName + "." + new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name + "  " + ex.ToString(), ex.GetType().ToString());
                // Null on failure.
                return null;
            }
        }

        /// <summary>
        /// 根据日期查询
        /// </summary>
        /// <param name="StartDate"></param>
        /// <param name="StopDate"></param>
        /// <returns></returns>
        public static DataTable SelectLv1Lv2Lv3TableByDateTime(DateTime StartDate, DateTime StopDate, DBType type)
        {
            // Filters on a.CodeDate, the time stored on the level-1/level-2 row. BETWEEN includes
            // both ends, and a StartDate later than StopDate matches nothing.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select a.*,b.Lv3Code from SC_Lv1Lv2Table a join SC_Lv2Lv3Table b on a.Lv2Code=b.Lv2Code ");
                strSql.Append(" where a.CodeDate between '");
                // The bounds carry whole seconds, with a 24-hour HH, while the inserts store
                // milliseconds. Which rows fall exactly on the edges therefore depends on how each
                // engine compares the stored value with this text.
                strSql.Append(StartDate.ToString("yyyy-MM-dd HH:mm:ss"));
                strSql.Append("' and '");
                // The upper bound is formatted the same way as the lower one.
                strSql.Append(StopDate.ToString("yyyy-MM-dd HH:mm:ss"));
                strSql.Append("'");
                DataTable dt;
                switch (type)
                {
                    case DBType.Sqlite:
                        // First result table from the SQLite helper.
                        dt = dbHelper.Select(strSql.ToString()).Tables[0];
                        break;
                    case DBType.MySql:
                        dt = dbHelper.Select(strSql.ToString()).Tables[0];
                        break;
                    case DBType.MSSql:
                        // Same text on SQL Server.
                        dt = sqlHelper.Query(strSql.ToString()).Tables[0];
                        break;
                    default:
                        dt = dbHelper.Select(strSql.ToString()).Tables[0];
                        break;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DebugHelper.WriteException("Position " + System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName + "." + new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name + "  " + ex.ToString(), ex.GetType().ToString());
                // Null on failure.
                return null;
            }
        }     

        /// <summary>
        /// 根据订单号批号号查询
        /// </summary>
        /// <param name="path"></param>
        /// <param name="orderNo"></param>
        /// <param name="batchNo"></param>
        /// <returns></returns>
        public static DataTable SelectLv1Lv2TableByOrderNoAndBatchNo(string path, string orderNo, string batchNo)
        {
            // Unlike the other selects, this one ignores the static helpers and DBType. It builds
            // a fresh SQLite helper for the given path on every call, so it works before
            // InitialSqlite and can read a different file from the shared one.
            try
            {
                // A new helper per call; nothing here keeps it after the method returns.
                var dbHelperNew = new DBHelperSQLite(path);
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * from SC_Lv1Lv2Table");
                strSql.Append(" where OrderNo='");
                // Both values are escaped and quoted; a null orderNo or batchNo becomes an empty
                // literal.
                strSql.Append(EscapeSql(orderNo));
                strSql.Append("' and BatchNo='");
                strSql.Append(EscapeSql(batchNo));
                // GROUP BY Lv2Code leaves one row per distinct level-2 code. SQLite takes the
                // other selected columns, Lv1Code included, from one row of each group.
                strSql.Append("' group by Lv2Code");
                // Returns only the first result table.
                return dbHelperNew.Select(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                DebugHelper.WriteException("Position " + System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName + "." + new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name + "  " + ex.ToString(), ex.GetType().ToString());
                // Null on failure, including a path the helper cannot open.
                return null;
            }
        }
        #endregion

    }
}
