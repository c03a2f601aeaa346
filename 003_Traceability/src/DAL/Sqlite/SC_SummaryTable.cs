/*
 * Maps the SQLite table SC_SummaryTable to Traceability.Model.SC_SummaryTable by overriding the
 * base data-access class. Each method builds an SQL string and passes it to DbHelperSQLite with
 * SQLiteParameter values. It turns the result into a bool (true when at least one row was
 * affected), a count, a DataSet, or a model built by DataRowToModel. Column values always go in as
 * parameters. The strWhere, orderby and field-name arguments are written into the SQL text as
 * given, so callers must pass valid SQL fragments and real column names. The class keeps no state
 * between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SQLite;
namespace Traceability.DAL.Sqlite
{
	/// <summary>
	/// 数据访问类:SC_SummaryTable
	/// </summary>
	public class SC_SummaryTable:Traceability.DAL.Base.SC_SummaryTable
	{
		public SC_SummaryTable()
		{}
		#region  BasicMethod
		#region &lt;基础方法&gt;
		#region &lt;增/改/删&gt;
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public override bool Add(Traceability.Model.SC_SummaryTable model)
        {
            // Column list and parameter list must stay in the same order, because values are
            // assigned by array index below.
            StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into SC_SummaryTable(");
			strSql.Append("Lv1Code,Lv2Code,Lv3Code,OrderSN,OrderNo,BatchNo,ProductCode,CodeDate,ProduceDate,ExpiredDate,HandleState,UpLoadState,OtherAttribute)");
			strSql.Append(" values (");
			strSql.Append("@Lv1Code,@Lv2Code,@Lv3Code,@OrderSN,@OrderNo,@BatchNo,@ProductCode,@CodeDate,@ProduceDate,@ExpiredDate,@HandleState,@UpLoadState,@OtherAttribute)");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@Lv1Code",  System.Data.DbType.String,200),
					new SQLiteParameter("@Lv2Code",  System.Data.DbType.String,200),
					new SQLiteParameter("@Lv3Code",  System.Data.DbType.String,200),
					new SQLiteParameter("@OrderSN",  System.Data.DbType.String,100),
					new SQLiteParameter("@OrderNo",  System.Data.DbType.String,100),
					new SQLiteParameter("@BatchNo",  System.Data.DbType.String,100),
					new SQLiteParameter("@ProductCode",  System.Data.DbType.String,100),
					new SQLiteParameter("@CodeDate",  System.Data.DbType.DateTime),
					new SQLiteParameter("@ProduceDate",  System.Data.DbType.DateTime),
					new SQLiteParameter("@ExpiredDate",  System.Data.DbType.DateTime),
					new SQLiteParameter("@HandleState",  System.Data.DbType.Boolean),
					new SQLiteParameter("@UpLoadState",  System.Data.DbType.Boolean),
					new SQLiteParameter("@OtherAttribute",  System.Data.DbType.String,100)};

            // Index 0 is @Lv1Code and index 12 is @OtherAttribute; adding a column means extending
            // the SQL, the array and these assignments together.
            parameters[0].Value = model.Lv1Code;
            parameters[1].Value = model.Lv2Code;
            parameters[2].Value = model.Lv3Code;
            parameters[3].Value = model.OrderSN;
            parameters[4].Value = model.OrderNo;
            parameters[5].Value = model.BatchNo;
            parameters[6].Value = model.ProductCode;
            parameters[7].Value = model.CodeDate;
            parameters[8].Value = model.ProduceDate;
            parameters[9].Value = model.ExpiredDate;
            parameters[10].Value = model.HandleState;
            parameters[11].Value = model.UpLoadState;
            parameters[12].Value = model.OtherAttribute;

            // Any affected-row count above zero counts as success.
            if (DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters) > 0)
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
		public override bool Update(Traceability.Model.SC_SummaryTable model)
		{
			// Rewrites every column of the row identified by the model's Lv1Code and Lv2Code.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update SC_SummaryTable set ");
			strSql.Append("Lv1Code=@Lv1Code,");
			strSql.Append("Lv2Code=@Lv2Code,");
			strSql.Append("Lv3Code=@Lv3Code,");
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
			// The key columns appear in both SET and WHERE with the same parameters, so Update can
			// never change Lv1Code or Lv2Code. If several rows share the pair, all of them are
			// overwritten.
			strSql.Append(" where Lv1Code=@Lv1Code and Lv2Code=@Lv2Code");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@Lv1Code",  System.Data.DbType.String,200),
					new SQLiteParameter("@Lv2Code",  System.Data.DbType.String,200),
					new SQLiteParameter("@Lv3Code",  System.Data.DbType.String,200),
					new SQLiteParameter("@OrderSN",  System.Data.DbType.String,100),
					new SQLiteParameter("@OrderNo",  System.Data.DbType.String,100),
					new SQLiteParameter("@BatchNo",  System.Data.DbType.String,100),
					new SQLiteParameter("@ProductCode",  System.Data.DbType.String,100),
					new SQLiteParameter("@CodeDate",  System.Data.DbType.DateTime),
					new SQLiteParameter("@ProduceDate",  System.Data.DbType.DateTime),
					new SQLiteParameter("@ExpiredDate",  System.Data.DbType.DateTime),
					new SQLiteParameter("@HandleState",  System.Data.DbType.Boolean),
					new SQLiteParameter("@UpLoadState",  System.Data.DbType.Boolean),
					new SQLiteParameter("@OtherAttribute",  System.Data.DbType.String,100)};

			parameters[0].Value = model.Lv1Code;
			parameters[1].Value = model.Lv2Code;
			parameters[2].Value = model.Lv3Code;
			parameters[3].Value = model.OrderSN;
			parameters[4].Value = model.OrderNo;
			parameters[5].Value = model.BatchNo;
			parameters[6].Value = model.ProductCode;
			parameters[7].Value = model.CodeDate;
			parameters[8].Value = model.ProduceDate;
			parameters[9].Value = model.ExpiredDate;
			parameters[10].Value = model.HandleState;
			parameters[11].Value = model.UpLoadState;
			parameters[12].Value = model.OtherAttribute;

            // False here means no row had that Lv1Code and Lv2Code pair.
            if (DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters) > 0)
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
			StringBuilder strSql=new StringBuilder();
			// With no WHERE clause, every row in the table is removed.
			strSql.Append("delete from SC_SummaryTable ");
			SQLiteParameter[] parameters = {
			};

            // Returns false when the table was already empty, since no row was affected.
            if (DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
		}
		#endregion
		#region &lt;基础信息&gt;
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public override Traceability.Model.SC_SummaryTable GetModel()
        {
            StringBuilder strSql=new StringBuilder();
            // Without a filter or ordering, the row returned is simply the first one the query
            // yields.
            strSql.Append("select Lv1Code,Lv2Code,Lv3Code,OrderSN,OrderNo,BatchNo,ProductCode,CodeDate,ProduceDate,ExpiredDate,HandleState,UpLoadState,OtherAttribute from SC_SummaryTable ");
            SQLiteParameter[] parameters = {
			};

            DataSet ds = DbHelperSQLite.Query(strSql.ToString(), parameters);
            // Returns null on an empty table rather than an empty model.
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
    public override Traceability.Model.SC_SummaryTable DataRowToModel(DataRow row)
    {
				// A null row yields a model with only default values, never null.
				Traceability.Model.SC_SummaryTable model=new Traceability.Model.SC_SummaryTable();
            if (row != null)
            {
                // A database NULL arrives as DBNull, which is not null; its ToString is empty, so
                // NULL text columns become "".
                if(row["Lv1Code"]!=null)
                {
                    model.Lv1Code=row["Lv1Code"].ToString();
                }
                if(row["Lv2Code"]!=null)
                {
                    model.Lv2Code=row["Lv2Code"].ToString();
                }
                if(row["Lv3Code"]!=null)
                {
                    model.Lv3Code=row["Lv3Code"].ToString();
                }
                if(row["OrderSN"]!=null)
                {
                    model.OrderSN=row["OrderSN"].ToString();
                }
                if(row["OrderNo"]!=null)
                {
                    model.OrderNo=row["OrderNo"].ToString();
                }
                if(row["BatchNo"]!=null)
                {
                    model.BatchNo=row["BatchNo"].ToString();
                }
                if(row["ProductCode"]!=null)
                {
                    model.ProductCode=row["ProductCode"].ToString();
                }
                // Dates are parsed from their text form with DateTime.Parse under the current
                // culture. Empty or NULL values leave the model's default.
                if(row["CodeDate"]!=null && row["CodeDate"].ToString()!="")
                {
                    model.CodeDate=DateTime.Parse(row["CodeDate"].ToString());
                }
                if(row["ProduceDate"]!=null && row["ProduceDate"].ToString()!="")
                {
                    model.ProduceDate=DateTime.Parse(row["ProduceDate"].ToString());
                }
                if(row["ExpiredDate"]!=null && row["ExpiredDate"].ToString()!="")
                {
                    model.ExpiredDate=DateTime.Parse(row["ExpiredDate"].ToString());
                }
                if(row["HandleState"]!=null && row["HandleState"].ToString()!="")
                {
					// "1" or "true" in any case gives true; any other non-empty text gives false,
					// and an empty value leaves the default.
					if((row["HandleState"].ToString()=="1")||(row["HandleState"].ToString().ToLower()=="true"))
					{
					model.HandleState=true;
					}
					else
					{
						model.HandleState=false;
					}
                }
                if(row["UpLoadState"]!=null && row["UpLoadState"].ToString()!="")
                {
					if((row["UpLoadState"].ToString()=="1")||(row["UpLoadState"].ToString().ToLower()=="true"))
					{
					model.UpLoadState=true;
					}
					else
					{
						model.UpLoadState=false;
					}
                }
                if(row["OtherAttribute"]!=null)
                {
                    model.OtherAttribute=row["OtherAttribute"].ToString();
                }
            }
            return model;
    }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public override DataSet GetList(string strWhere)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select Lv1Code,Lv2Code,Lv3Code,OrderSN,OrderNo,BatchNo,ProductCode,CodeDate,ProduceDate,ExpiredDate,HandleState,UpLoadState,OtherAttribute ");
            strSql.Append(" FROM SC_SummaryTable ");
            // A blank strWhere lists the whole table; a null strWhere throws at Trim.
            if(strWhere.Trim()!="")
            {
                strSql.Append(" where "+strWhere);
            }
            // Runs without parameters, so strWhere must carry any literal values itself.
            return DbHelperSQLite.Query(strSql.ToString());
        }
		/// <summary>
		/// 获取记录总数
		/// </summary>
        public override int GetRecordCount(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			// count(1) counts every matching row.
			strSql.Append("select count(1) FROM SC_SummaryTable ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
			object obj = DbHelperSQLite.GetSingle(strSql.ToString());
			// A null result falls back to 0; otherwise the scalar is converted to int.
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
            StringBuilder strSql=new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // orderby gets the prefix "T.", so it must start with a column name, e.g. "CodeDate
            // desc" becomes "order by T.CodeDate desc".
            if (!string.IsNullOrEmpty(orderby.Trim()))
            {
                strSql.Append("order by T." + orderby);
            }
            else
            {
                // With no ordering given, rows are numbered by rowid descending.
                strSql.Append("order by T.rowid desc");
            }
            // The window function numbers the rows from 1 after the WHERE filter. The outer query
            // then cuts the range.
            strSql.Append(")AS Row, T.*  from SC_SummaryTable T ");
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // Both bounds are inclusive: 1 and 20 return rows 1 to 20, and 21 and 40 return the
            // next 20.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQLite.Query(strSql.ToString());
		}

		/// <summary>
		/// 根据条件删除表数据
		/// </summary>
        public override bool DeleteByStrWhere(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from SC_SummaryTable ");
            // A blank strWhere deletes every row, just like Delete().
            if(strWhere.Trim()!="")
            {
                strSql.Append(" where "+strWhere);
            }
            SQLiteParameter[] parameters = {
			};

            if (DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters) > 0)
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
        public override bool UpdateModelByField(Traceability.Model.SC_SummaryTable model, string[] fieldList)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update SC_SummaryTable set ");
            // As in Update, every column is written from the model; only the WHERE part is built
            // from fieldList.
            strSql.Append("Lv1Code=@Lv1Code,");
            strSql.Append("Lv2Code=@Lv2Code,");
            strSql.Append("Lv3Code=@Lv3Code,");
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
			// fieldList must hold at least one name, or the statement ends in a bare WHERE.
			strSql.Append(" where ");

            //条件字段Start
            List<SQLiteParameter> conditionParameters = new List<SQLiteParameter>();
            // Conditions are joined with AND and numbered @Cond0, @Cond1 and so on. For example,
            // {"Lv1Code","OrderSN"} gives "Lv1Code=@Cond0 and OrderSN=@Cond1".
            for (int i = 0; i < fieldList.Length; i++)
            {
                if (i == 0)
                {
                    strSql.Append(fieldList[i] + "=@Cond" + i);
                }
                else
                {
                    strSql.Append(" and " + fieldList[i] + "=@Cond" + i);
                }
                // Each name must be a public property of the model, or GetProperty returns null
                // and the call throws. A null property value is compared as "".
                conditionParameters.Add(new SQLiteParameter("@Cond" + i, model.GetType().GetProperty(fieldList[i]).GetValue(model, null) ?? ""));
            }
            //条件字段End

            SQLiteParameter[] parameters = {
					new SQLiteParameter("@Lv1Code",  System.Data.DbType.String,200),
					new SQLiteParameter("@Lv2Code",  System.Data.DbType.String,200),
					new SQLiteParameter("@Lv3Code",  System.Data.DbType.String,200),
					new SQLiteParameter("@OrderSN",  System.Data.DbType.String,100),
					new SQLiteParameter("@OrderNo",  System.Data.DbType.String,100),
					new SQLiteParameter("@BatchNo",  System.Data.DbType.String,100),
					new SQLiteParameter("@ProductCode",  System.Data.DbType.String,100),
					new SQLiteParameter("@CodeDate",  System.Data.DbType.DateTime),
					new SQLiteParameter("@ProduceDate",  System.Data.DbType.DateTime),
					new SQLiteParameter("@ExpiredDate",  System.Data.DbType.DateTime),
					new SQLiteParameter("@HandleState",  System.Data.DbType.Boolean),
					new SQLiteParameter("@UpLoadState",  System.Data.DbType.Boolean),
					new SQLiteParameter("@OtherAttribute",  System.Data.DbType.String,100)};

            parameters[0].Value = model.Lv1Code;
            parameters[1].Value = model.Lv2Code;
            parameters[2].Value = model.Lv3Code;
            parameters[3].Value = model.OrderSN;
            parameters[4].Value = model.OrderNo;
            parameters[5].Value = model.BatchNo;
            parameters[6].Value = model.ProductCode;
            parameters[7].Value = model.CodeDate;
            parameters[8].Value = model.ProduceDate;
            parameters[9].Value = model.ExpiredDate;
            parameters[10].Value = model.HandleState;
            parameters[11].Value = model.UpLoadState;
            parameters[12].Value = model.OtherAttribute;

            // The SET parameters come first, then the conditions; the names differ, so their order
            // in the array does not matter.
            List<SQLiteParameter> allParameters = new List<SQLiteParameter>(parameters);
            allParameters.AddRange(conditionParameters);

            if (DbHelperSQLite.ExecuteSql(strSql.ToString(), allParameters.ToArray()) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
		}

        /// <summary>
		/// 更新部分字段
		/// </summary>
        public override bool UpdateFieldByField(Traceability.Model.SC_SummaryTable model, string[] NeedList, string[] fieldList)
		{
            StringBuilder strSql = new StringBuilder();
            List<SQLiteParameter> parameterList = new List<SQLiteParameter>();
			strSql.Append("update SC_SummaryTable set ");
            // Only the columns named in NeedList are set, from @Need0 onward, each taking the
            // model's current property value.
            for (int i = 0; i < NeedList.Length; i++)
            {
                if (i == 0)
                {
                    strSql.Append(NeedList[i] + "=@Need" + i);
                }
                else
                {
                    strSql.Append(" , " + NeedList[i] + "=@Need" + i);
                }
                // Null values are written as "" rather than NULL.
                parameterList.Add(new SQLiteParameter("@Need" + i, model.GetType().GetProperty(NeedList[i]).GetValue(model, null) ?? ""));
            }
			// Both lists need at least one entry for the statement to be complete.
			strSql.Append(" where ");

            //条件字段Start
            for (int i = 0; i < fieldList.Length; i++)
            {
                if (i == 0)
                {
                    strSql.Append(fieldList[i] + "=@Cond" + i);
                }
                else
                {
                    strSql.Append(" and " + fieldList[i] + "=@Cond" + i);
                }
                // Condition values are read from the same model, so a column in both lists is set
                // to the value it is matched on and stays unchanged.
                parameterList.Add(new SQLiteParameter("@Cond" + i, model.GetType().GetProperty(fieldList[i]).GetValue(model, null) ?? ""));
            }
            //条件字段End

            SQLiteParameter[] parameters = parameterList.ToArray();

            if (DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
		}
        /// <summary>
        /// 更改执行状态
        /// </summary>
        public override bool UpdateHandleState(bool state, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update SC_SummaryTable set ");
            strSql.Append("HandleState=@HandleState");
            // A blank strWhere applies the new state to every row.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@HandleState",  System.Data.DbType.Boolean)};
            // Passed as a Boolean parameter, so the stored form follows the provider's boolean
            // mapping; DataRowToModel reads it back as "1" or "true".
            parameters[0].Value = state;

            if (DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 修改上传状态
        /// </summary>
        public override bool UpdateUpLoadState(bool state, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update SC_SummaryTable set ");
            strSql.Append("UpLoadState=@UpLoadState");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@UpLoadState",  System.Data.DbType.Boolean)};
            parameters[0].Value = state;

            if (DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 修改附加属性
        /// </summary>
        public override bool UpdateOtherAttribute(string data, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update SC_SummaryTable set ");
            strSql.Append("OtherAttribute=@OtherAttribute");
            // A blank strWhere sets OtherAttribute on every row.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@OtherAttribute",  System.Data.DbType.String,100)};
            parameters[0].Value = data;

            if (DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新一条字段
        /// </summary>
        public override bool UpdateField(string field, string newCode, string oldCode)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update SC_SummaryTable set ");
            // Replaces one value across all rows holding it. UpdateField("OrderNo","B2","B1")
            // changes every B1 to B2.
            strSql.Append(field + "=@NewValue");
            strSql.Append(" where ");
            strSql.Append(field + "=@OldValue");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@NewValue",  System.Data.DbType.String,200),
					new SQLiteParameter("@OldValue",  System.Data.DbType.String,200)};
            parameters[0].Value = newCode;
            parameters[1].Value = oldCode;

            if (DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新一条字段
        /// </summary>
        public override bool UpdateField(string field, string newCode, string oldCode, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update SC_SummaryTable set ");
            strSql.Append(field + "=@NewValue");
            strSql.Append(" where ");
            strSql.Append(field + "=@OldValue");
            // The extra condition is always appended after " and ", so strWhere must not be blank.
            strSql.Append(" and " + strWhere);
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@NewValue",  System.Data.DbType.String,200),
					new SQLiteParameter("@OldValue",  System.Data.DbType.String,200)};
            parameters[0].Value = newCode;
            parameters[1].Value = oldCode;

            if (DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新一条字段
        /// </summary>
        public override bool UpdateFieldByStrWhere(string field, string newCode, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update SC_SummaryTable set ");
            strSql.Append(field + "=@NewValue");
            strSql.Append(" where ");
            // strWhere is required here; a blank one leaves an empty WHERE.
            strSql.Append(strWhere);
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@NewValue",  System.Data.DbType.String,200)};
            parameters[0].Value = newCode;

            if (DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters) > 0)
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
        public override Traceability.Model.SC_SummaryTable GetModel(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Lv1Code,Lv2Code,Lv3Code,OrderSN,OrderNo,BatchNo,ProductCode,CodeDate,ProduceDate,ExpiredDate,HandleState,UpLoadState,OtherAttribute from SC_SummaryTable ");
            // With several matches, only the first row the query returns is mapped.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            SQLiteParameter[] parameters = {
			};

            DataSet ds = DbHelperSQLite.Query(strSql.ToString(), parameters);
            // Returns null when nothing matches.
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
        /// 获得数据列表
        /// </summary>
        public override DataSet GetFieldList(string field, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // field may be a single column or a comma-separated list, because it is used in both
            // select and group by.
            strSql.Append("select " + field);
            strSql.Append(" FROM SC_SummaryTable ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Grouping on the selected field returns each distinct value once. For example,
            // "OrderSN" lists every order that has rows.
            strSql.Append(" group by " + field);
            return DbHelperSQLite.Query(strSql.ToString());
        }

        #endregion
        #endregion
		#endregion
	}
}
