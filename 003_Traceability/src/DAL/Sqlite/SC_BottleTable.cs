/*
 * Reads and writes bottle records in the SQLite table SC_BottleTable, turning
 * Traceability.Model.SC_BottleTable objects into rows and back by overriding the methods of
 * Base.SC_BottleTable. Each method builds its SQL text in a StringBuilder, binds values through
 * SQLiteParameter objects and passes both to DbHelperSQLite.ExecuteSql, Query or GetSingle. Write
 * methods return true only when the count that comes back is above zero, and read methods turn
 * rows into models through DataRowToModel. Many methods append a caller's filter string as it is
 * after "where", so that text must already be valid SQLite. No state is kept between calls, so the
 * methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SQLite;
using Traceability.Model;

namespace Traceability.DAL.Sqlite
{
    /// <summary>
    /// 数据访问类:排序表
    /// </summary>
    public class SC_BottleTable : Base.SC_BottleTable
    {
        /// <summary>
        /// The constructor sets nothing up, because every method builds its own command from
        /// scratch.
        /// </summary>
        public SC_BottleTable()
        { }
        #region  BasicMethod



        /// <summary>
        /// 增加一条数据
        /// </summary>
        public override bool Add(Traceability.Model.SC_BottleTable model)
        {
            // Inserts one row. The column list, the values list and the parameter array must keep
            // the same order, because the values below are assigned by array index rather than by
            // name.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into SC_BottleTable(");
            strSql.Append("TopCode,LblCode,OrderSN,OrderNo,BatchNo,ProductCode,CodeDate,ProduceDate,ExpiredDate,HandleState,UpLoadState,OtherAttribute)");
            strSql.Append(" values (");
            strSql.Append("@TopCode,@LblCode,@OrderSN,@OrderNo,@BatchNo,@ProductCode,@CodeDate,@ProduceDate,@ExpiredDate,@HandleState,@UpLoadState,@OtherAttribute)");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@TopCode", DbType.String,200),
					new SQLiteParameter("@LblCode", DbType.String,200),
					new SQLiteParameter("@OrderSN", DbType.String,100),
					new SQLiteParameter("@OrderNo", DbType.String,100),
					new SQLiteParameter("@BatchNo", DbType.String,100),
					new SQLiteParameter("@ProductCode", DbType.String,100),
					new SQLiteParameter("@CodeDate", DbType.DateTime),
					new SQLiteParameter("@ProduceDate", DbType.DateTime),
					new SQLiteParameter("@ExpiredDate", DbType.DateTime),
					new SQLiteParameter("@HandleState", DbType.Boolean),
					new SQLiteParameter("@UpLoadState", DbType.Boolean),
                    new SQLiteParameter("@OtherAttribute", DbType.String,100)
                    };
            // Index i matches the i-th parameter declared above (0 is @TopCode, 11 is
            // @OtherAttribute). Adding a column means changing the column list, the values list,
            // the array and these assignments together.
            parameters[0].Value = model.TopCode;
            parameters[1].Value = model.LblCode;
            parameters[2].Value = model.OrderSN;
            parameters[3].Value = model.OrderNo;
            parameters[4].Value = model.BatchNo;
            parameters[5].Value = model.ProductCode;
            parameters[6].Value = model.CodeDate;
            parameters[7].Value = model.ProduceDate;
            parameters[8].Value = model.ExpiredDate;
            parameters[9].Value = model.HandleState;
            parameters[10].Value = model.UpLoadState;
            parameters[11].Value = model.OtherAttribute;

            // A call that reports zero affected rows gives false; the method does not re-read the
            // row to check.
            int rows = DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public override bool Update(Traceability.Model.SC_BottleTable model)
        {
            // Finds the row by the pair TopCode and LblCode. The SET clause writes those two
            // columns from the same parameters that the filter matches, so it rewrites them with
            // their own values and this method cannot change a row's codes; UpdateField does that.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update SC_BottleTable set ");
            strSql.Append("TopCode=@TopCode,");
            strSql.Append("LblCode=@LblCode,");
            strSql.Append("OrderSN=@OrderSN,");
            strSql.Append("OrderNo=@OrderNo,");
            strSql.Append("BatchNo=@BatchNo,");
            strSql.Append("ProductCode=@ProductCode,");
            strSql.Append("CodeDate=@CodeDate,");
            strSql.Append("ProduceDate=@ProduceDate,");
            strSql.Append("ExpiredDate=@ExpiredDate,");
            strSql.Append("HandleState=@HandleState,");
            strSql.Append("UpLoadState=@UpLoadState,");
            strSql.Append("OtherAttribute=@OtherAttribute");
            // Both key columns must match. A model whose pair exists in no row updates nothing,
            // and the method returns false.
            strSql.Append(" where TopCode=@TopCode and LblCode=@LblCode");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@TopCode", DbType.String,200),
					new SQLiteParameter("@LblCode", DbType.String,200),
					new SQLiteParameter("@OrderSN", DbType.String,100),
					new SQLiteParameter("@OrderNo", DbType.String,100),
					new SQLiteParameter("@BatchNo", DbType.String,100),
					new SQLiteParameter("@ProductCode", DbType.String,100),
					new SQLiteParameter("@CodeDate", DbType.DateTime),
					new SQLiteParameter("@ProduceDate", DbType.DateTime),
					new SQLiteParameter("@ExpiredDate", DbType.DateTime),
					new SQLiteParameter("@HandleState", DbType.Boolean),
					new SQLiteParameter("@UpLoadState", DbType.Boolean),
                    new SQLiteParameter("@OtherAttribute", DbType.String,100)
                    };
            parameters[0].Value = model.TopCode;
            parameters[1].Value = model.LblCode;
            parameters[2].Value = model.OrderSN;
            parameters[3].Value = model.OrderNo;
            parameters[4].Value = model.BatchNo;
            parameters[5].Value = model.ProductCode;
            parameters[6].Value = model.CodeDate;
            parameters[7].Value = model.ProduceDate;
            parameters[8].Value = model.ExpiredDate;
            parameters[9].Value = model.HandleState;
            parameters[10].Value = model.UpLoadState;
            parameters[11].Value = model.OtherAttribute;

            int rows = DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除所有数据
        /// </summary>
        public override bool Delete()
        {
            // With no where clause this removes every row in the table. An empty table gives zero
            // rows, so the result is false even though the table ends up empty.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from SC_BottleTable ");
            SQLiteParameter[] parameters = {
					};

            int rows = DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public override Traceability.Model.SC_BottleTable GetModel()
        {
            // With no filter and no ORDER BY, this returns whichever row SQLite yields first. It
            // returns null only when the table is empty.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TopCode,LblCode,OrderSN,OrderNo,BatchNo,ProductCode,CodeDate,ProduceDate,ExpiredDate,HandleState,UpLoadState,OtherAttribute from SC_BottleTable ");
            SQLiteParameter[] parameters = {
					};

            DataSet ds = DbHelperSQLite.Query(strSql.ToString(), parameters);
            // The code assumes Query always returns at least one table and checks only that
            // table's row count.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public override Traceability.Model.SC_BottleTable DataRowToModel(DataRow row)
        {
            // Reads columns by name, so the row must carry all twelve columns that GetList and
            // GetModel select. A null row gives a model whose properties keep their default
            // values.
            Traceability.Model.SC_BottleTable model = new Traceability.Model.SC_BottleTable();
            if (row != null)
            {
                // A database NULL in a DataRow is DBNull.Value rather than null, so this check
                // passes and ToString stores an empty string in the model.
                if (row["TopCode"] != null)
                {
                    model.TopCode = row["TopCode"].ToString();
                }
                if (row["LblCode"] != null)
                {
                    model.LblCode = row["LblCode"].ToString();
                }
                if (row["OrderSN"] != null)
                {
                    model.OrderSN = row["OrderSN"].ToString();
                }
                if (row["OrderNo"] != null)
                {
                    model.OrderNo = row["OrderNo"].ToString();
                }
                if (row["BatchNo"] != null)
                {
                    model.BatchNo = row["BatchNo"].ToString();
                }
                if (row["ProductCode"] != null)
                {
                    model.ProductCode = row["ProductCode"].ToString();
                }
                // A NULL date turns into "" through ToString and is skipped, which leaves the
                // model's default. Text that DateTime.Parse cannot read under the current culture
                // throws FormatException.
                if (row["CodeDate"] != null && row["CodeDate"].ToString() != "")
                {
                    model.CodeDate = DateTime.Parse(row["CodeDate"].ToString());
                }
                if (row["ProduceDate"] != null && row["ProduceDate"].ToString() != "")
                {
                    model.ProduceDate = DateTime.Parse(row["ProduceDate"].ToString());
                }
                if (row["ExpiredDate"] != null && row["ExpiredDate"].ToString() != "")
                {
                    model.ExpiredDate = DateTime.Parse(row["ExpiredDate"].ToString());
                }
                if (row["HandleState"] != null && row["HandleState"].ToString() != "")
                {
                    // "1" and "true" in any letter case give true, and any other non-empty text
                    // such as "0" or "False" gives false. Example: a stored 1 reads back as "1",
                    // so HandleState becomes true.
                    if ((row["HandleState"].ToString() == "1") || (row["HandleState"].ToString().ToLower() == "true"))
                    {
                        model.HandleState = true;
                    }
                    else
                    {
                        model.HandleState = false;
                    }
                }
                if (row["UpLoadState"] != null && row["UpLoadState"].ToString() != "")
                {
                    // UpLoadState is decoded by the same rule as HandleState.
                    if ((row["UpLoadState"].ToString() == "1") || (row["UpLoadState"].ToString().ToLower() == "true"))
                    {
                        model.UpLoadState = true;
                    }
                    else
                    {
                        model.UpLoadState = false;
                    }
                }
                if (row["OtherAttribute"] != null)
                {
                    model.OtherAttribute = row["OtherAttribute"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public override DataSet GetList(string strWhere)
        {
            // A filter that is only whitespace counts as no filter, so every row comes back. A
            // null strWhere throws when Trim is called.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TopCode,LblCode,OrderSN,OrderNo,BatchNo,ProductCode,CodeDate,ProduceDate,ExpiredDate,HandleState,UpLoadState,OtherAttribute ");
            strSql.Append(" FROM SC_BottleTable ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQLite.Query(strSql.ToString());
        }

        /// <summary>
        /// 获取记录总数
        /// </summary>
        public override int GetRecordCount(string strWhere)
        {
            // count(1) counts matching rows. A null result from GetSingle is reported as 0, and
            // any other value is converted with Convert.ToInt32.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM SC_BottleTable ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            object obj = DbHelperSQLite.GetSingle(strSql.ToString());
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public override DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // Numbers the matching rows from 1 with ROW_NUMBER and keeps those whose number lies
            // between startIndex and endIndex, both ends included. Example: startIndex 11 and
            // endIndex 20 return rows 11 to 20, which is the second page of ten.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // The orderby text is prefixed with "T.", so it must start with one column name and
            // may add a direction. Example: "CodeDate desc" becomes "order by T.CodeDate desc". A
            // null orderby throws when Trim is called.
            if (!string.IsNullOrEmpty(orderby.Trim()))
            {
                strSql.Append("order by T." + orderby);
            }
            else
            {
                // With no ordering given, rows are numbered from the highest rowid down.
                strSql.Append("order by T.rowid desc");
            }
            // The inner query selects T.* plus the numbering column Row, so each result row has
            // that extra Row column next to the table's columns.
            strSql.Append(")AS Row, T.*  from SC_BottleTable T ");
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // The two bounds are integers and are formatted straight into the text, so no
            // parameters are needed for them.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQLite.Query(strSql.ToString());
        }

        #endregion  BasicMethod
        /// <summary>
        /// 删除数据（根据筛选条件）
        /// </summary>
        public override bool DeleteByStrWhere(string strWhere)
        {

            // A blank filter leaves out the where clause and deletes every row, just as Delete
            // does.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from SC_BottleTable ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            SQLiteParameter[] parameters = {
					};

            int rows = DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 根据字段更新表（无对应的主键信息，不建议用该方法）
        /// </summary>
        public override bool UpdateModelByField(Traceability.Model.SC_BottleTable model, string[] fieldList)
        {
            // Writes all twelve columns from the model into every row whose fieldList columns
            // equal the model's own values for those properties. Example: {"OrderNo","BatchNo"}
            // builds "where OrderNo=@Where0 and BatchNo=@Where1", bound to model.OrderNo and
            // model.BatchNo. fieldList must hold at least one name, because "where " is always
            // appended.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update SC_BottleTable set ");
            strSql.Append("TopCode=@TopCode,");
            strSql.Append("LblCode=@LblCode,");
            strSql.Append("OrderSN=@OrderSN,");
            strSql.Append("OrderNo=@OrderNo,");
            strSql.Append("BatchNo=@BatchNo,");
            strSql.Append("ProductCode=@ProductCode,");
            strSql.Append("CodeDate=@CodeDate,");
            strSql.Append("ProduceDate=@ProduceDate,");
            strSql.Append("ExpiredDate=@ExpiredDate,");
            strSql.Append("HandleState=@HandleState,");
            strSql.Append("UpLoadState=@UpLoadState,");
            strSql.Append("OtherAttribute=@OtherAttribute");
            strSql.Append(" where ");
            List<SQLiteParameter> whereParameters = new List<SQLiteParameter>();
            for (int i = 0; i < fieldList.Length; i++)
            {
                if (i == 0)
                {
                    strSql.Append(fieldList[i] + "=@Where" + i);
                }
                else
                {
                    strSql.Append(" and " + fieldList[i] + "=@Where" + i);
                }
                // Each name must be both a column and a public property of the model with the same
                // case, because GetProperty looks it up by exact name. A null property value is
                // bound as "", and that never equals a NULL column.
                whereParameters.Add(new SQLiteParameter("@Where" + i, model.GetType().GetProperty(fieldList[i]).GetValue(model, null) ?? ""));
            }


            SQLiteParameter[] parameters = {
					new SQLiteParameter("@TopCode", DbType.String,200),
					new SQLiteParameter("@LblCode", DbType.String,200),
					new SQLiteParameter("@OrderSN", DbType.String,100),
					new SQLiteParameter("@OrderNo", DbType.String,100),
					new SQLiteParameter("@BatchNo", DbType.String,100),
					new SQLiteParameter("@ProductCode", DbType.String,100),
					new SQLiteParameter("@CodeDate", DbType.DateTime),
					new SQLiteParameter("@ProduceDate", DbType.DateTime),
					new SQLiteParameter("@ExpiredDate", DbType.DateTime),
					new SQLiteParameter("@HandleState", DbType.Boolean),
					new SQLiteParameter("@UpLoadState", DbType.Boolean),
                    new SQLiteParameter("@OtherAttribute", DbType.String,100)
                    };

            parameters[0].Value = model.TopCode;
            parameters[1].Value = model.LblCode;
            parameters[2].Value = model.OrderSN;
            parameters[3].Value = model.OrderNo;
            parameters[4].Value = model.BatchNo;
            parameters[5].Value = model.ProductCode;
            parameters[6].Value = model.CodeDate;
            parameters[7].Value = model.ProduceDate;
            parameters[8].Value = model.ExpiredDate;
            parameters[9].Value = model.HandleState;
            parameters[10].Value = model.UpLoadState;
            parameters[11].Value = model.OtherAttribute;

            // The twelve SET parameters come first and the @Where parameters are added after them.
            // Their names differ, so the two groups never collide in one command.
            List<SQLiteParameter> allParameters = new List<SQLiteParameter>(parameters);
            allParameters.AddRange(whereParameters);

            int rows = DbHelperSQLite.ExecuteSql(strSql.ToString(), allParameters.ToArray());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public override bool UpdateFieldByField(Traceability.Model.SC_BottleTable model, string[] NeedList, string[] fieldList)
        {
            StringBuilder strSql = new StringBuilder();
            List<SQLiteParameter> parameterList = new List<SQLiteParameter>();
            strSql.Append("update SC_BottleTable set ");
            for (int i = 0; i < NeedList.Length; i++)
            {
                if (i == 0)
                {
                    strSql.Append(NeedList[i] + "=@Set" + i);
                }
                else
                {
                    strSql.Append(" , " + NeedList[i] + "=@Set" + i);
                }
                // The @Set parameters are given no DbType, so their type comes from the property
                // value. A null value is bound as "".
                parameterList.Add(new SQLiteParameter("@Set" + i, model.GetType().GetProperty(NeedList[i]).GetValue(model, null) ?? ""));
            }
            strSql.Append(" where ");
            for (int i = 0; i < fieldList.Length; i++)
            {
                if (i == 0)
                {
                    strSql.Append(fieldList[i] + "=@Where" + i);
                }
                else
                {
                    strSql.Append(" and " + fieldList[i] + "=@Where" + i);
                }
                // A name placed in both lists gets the same value in SET and in the filter, so
                // that column keeps its value in the rows that match.
                parameterList.Add(new SQLiteParameter("@Where" + i, model.GetType().GetProperty(fieldList[i]).GetValue(model, null) ?? ""));
            }

            SQLiteParameter[] parameters = parameterList.ToArray();

            int rows = DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 更新‘处理标志’（筛选条件）
        /// </summary>
        public override bool UpdateHandleState(bool state, string strWhere)
        {
            // Sets HandleState on every row the filter matches, or on all rows if the filter is
            // blank. Returns false when no row matched.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update SC_BottleTable set ");
            strSql.Append("HandleState=@HandleState");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@HandleState", DbType.Boolean)
                    };
            parameters[0].Value = state;

            int rows = DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 更新‘上报标志’（筛选条件）
        /// </summary>
        public override bool UpdateUpLoadState(bool state, string strWhere)
        {
            // Works like UpdateHandleState, but sets UpLoadState instead.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update SC_BottleTable set ");
            strSql.Append("UpLoadState=@UpLoadState");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@UpLoadState", DbType.Boolean)
                    };
            parameters[0].Value = state;

            int rows = DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 更新‘其它属性’（筛选条件）
        /// </summary>
        public override bool UpdateOtherAttribute(string data, string strWhere)
        {
            // Sets OtherAttribute to data on the rows the filter matches, or on all rows if the
            // filter is blank. The value is bound as a string parameter.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update SC_BottleTable set ");
            strSql.Append("OtherAttribute=@OtherAttribute");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@OtherAttribute", DbType.String,100)
                    };
            parameters[0].Value = data;

            int rows = DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //========字段批量更新========
        public override bool UpdateField(string field, string newCode, string oldCode)
        {
            // Replaces one value in a single column across the whole table: every row whose field
            // equals oldCode gets newCode. Example: field "BatchNo", oldCode "B1" and newCode "B2"
            // change every B1 to B2. field is written into the SQL as text, so it must be a column
            // name.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update SC_BottleTable set ");
            strSql.Append(field + "=@NewValue");
            strSql.Append(" where ");
            strSql.Append(field + "=@OldValue");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@NewValue", DbType.String,200),
                    new SQLiteParameter("@OldValue", DbType.String,200)
					};
            parameters[0].Value = newCode;
            parameters[1].Value = oldCode;

            int rows = DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Like the three-argument overload, but limited further by strWhere. The filter is
        /// appended after " and " without checking for blank text, so it must hold a condition.
        /// </summary>
        public override bool UpdateField(string field, string newCode, string oldCode, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update SC_BottleTable set ");
            strSql.Append(field + "=@NewValue");
            strSql.Append(" where ");
            strSql.Append(field + "=@OldValue");
            strSql.Append(" and " + strWhere);
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@NewValue", DbType.String,200),
                    new SQLiteParameter("@OldValue", DbType.String,200)
					};
            parameters[0].Value = newCode;
            parameters[1].Value = oldCode;

            int rows = DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// "where " is always appended before strWhere, so a blank filter leaves the statement with
        /// no condition after it; callers must supply one. newCode is bound as a string.
        /// </summary>
        public override bool UpdateFieldByStrWhere(string field, string newCode, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update SC_BottleTable set ");
            strSql.Append(field + "=@NewValue");
            strSql.Append(" where ");
            strSql.Append(strWhere);
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@NewValue", DbType.String,200)
					};
            parameters[0].Value = newCode;

            int rows = DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获得一个对象实体（根据筛选条件）
        /// </summary>
        public override Traceability.Model.SC_BottleTable GetModel(string strWhere)
        {
            // Returns the first row that matches the filter, or the first row overall when the
            // filter is blank. Returns null when nothing matches.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TopCode,LblCode,OrderSN,OrderNo,BatchNo,ProductCode,CodeDate,ProduceDate,ExpiredDate,HandleState,UpLoadState,OtherAttribute from SC_BottleTable ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            SQLiteParameter[] parameters = {
            };

            DataSet ds = DbHelperSQLite.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }

        }


        /// <summary>
        /// 获得数据列表（获取某一个字段的值）
        /// </summary>
        public override DataSet GetFieldList(string field, string strWhere)
        {
            // Grouping by the chosen column gives one row for each distinct value. Example: field
            // "BatchNo" lists every batch number once. The result holds only that column, so
            // DataRowToModel cannot read its rows.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select " + field);
            strSql.Append(" FROM SC_BottleTable ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" group by " + field);
            return DbHelperSQLite.Query(strSql.ToString());

        }
    }
}
