/*
 * Reads and writes rows of the SQLite table SC_Lv4Lv5Table, which pairs a Lv4Code with a Lv5Code
 * along with order, batch, product, date and state columns. Every method builds its SQL text in a
 * StringBuilder and hands it to DbHelperSQLite. Writes go through ExecuteSql, whose affected-row
 * count becomes the true/false result; reads go through Query or GetSingle. Column values travel
 * as SQLiteParameter objects, while strWhere, orderby and field arguments are spliced into the
 * text as written, so callers must pass valid SQLite fragments. Single-row reads all go through
 * DataRowToModel, and the class keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SQLite;
namespace Traceability.DAL.Sqlite
{
	/// <summary>
	/// 数据访问类:SC_Lv4Lv5Table
	/// </summary>
	public class SC_Lv4Lv5Table:Base.SC_Lv4Lv5Table
	{
		public SC_Lv4Lv5Table()
		{}
		#region  BasicMethod
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public override bool Add(Traceability.Model.SC_Lv4Lv5Table model)
		{
			// The column list and the placeholder list must stay in the same order, and the
			// parameters array below is filled by index (0 is Lv4Code, 11 is OtherAttribute), so
			// adding a column means extending all three together.
			StringBuilder sbSql=new StringBuilder();
			sbSql.Append("insert into SC_Lv4Lv5Table(");
			sbSql.Append("Lv4Code,Lv5Code,OrderSN,OrderNo,BatchNo,ProductCode,CodeDate,ProduceDate,ExpiredDate,HandleState,UpLoadState,OtherAttribute)");
			sbSql.Append(" values (");
			sbSql.Append("@Lv4Code,@Lv5Code,@OrderSN,@OrderNo,@BatchNo,@ProductCode,@CodeDate,@ProduceDate,@ExpiredDate,@HandleState,@UpLoadState,@OtherAttribute)");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@Lv4Code", DbType.String,200),
					new SQLiteParameter("@Lv5Code", DbType.String,200),
					new SQLiteParameter("@OrderSN", DbType.String,100),
					new SQLiteParameter("@OrderNo", DbType.String,100),
					new SQLiteParameter("@BatchNo", DbType.String,100),
					new SQLiteParameter("@ProductCode", DbType.String,100),
					new SQLiteParameter("@CodeDate", DbType.DateTime),
					new SQLiteParameter("@ProduceDate", DbType.DateTime),
					new SQLiteParameter("@ExpiredDate", DbType.DateTime),
					new SQLiteParameter("@HandleState", DbType.Boolean),
					new SQLiteParameter("@UpLoadState", DbType.Boolean),
					new SQLiteParameter("@OtherAttribute", DbType.String,100)};
			parameters[0].Value = model.Lv4Code;
			parameters[1].Value = model.Lv5Code;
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

			// ExecuteSql returns the affected-row count; one insert gives 1 and so true, and false
			// means nothing was inserted.
			int rows=DbHelperSQLite.ExecuteSql(sbSql.ToString(),parameters);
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
		public override bool Update(Traceability.Model.SC_Lv4Lv5Table model)
		{
			// The where clause reuses @Lv4Code and @Lv5Code, so the row updated is the one whose
			// pair already equals the model's codes. Those two columns are rewritten with the same
			// values, and only the other ten columns actually change.
			StringBuilder sbSql=new StringBuilder();
			sbSql.Append("update SC_Lv4Lv5Table set ");
			sbSql.Append("Lv4Code=@Lv4Code,");
			sbSql.Append("Lv5Code=@Lv5Code,");
			sbSql.Append("OrderSN=@OrderSN,");
			sbSql.Append("OrderNo=@OrderNo,");
			sbSql.Append("BatchNo=@BatchNo,");
			sbSql.Append("ProductCode=@ProductCode,");
			sbSql.Append("CodeDate=@CodeDate,");
			sbSql.Append("ProduceDate=@ProduceDate,");
			sbSql.Append("ExpiredDate=@ExpiredDate,");
			sbSql.Append("HandleState=@HandleState,");
			sbSql.Append("UpLoadState=@UpLoadState,");
			sbSql.Append("OtherAttribute=@OtherAttribute");
			sbSql.Append(" where Lv4Code=@Lv4Code and Lv5Code=@Lv5Code");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@Lv4Code", DbType.String,200),
					new SQLiteParameter("@Lv5Code", DbType.String,200),
					new SQLiteParameter("@OrderSN", DbType.String,100),
					new SQLiteParameter("@OrderNo", DbType.String,100),
					new SQLiteParameter("@BatchNo", DbType.String,100),
					new SQLiteParameter("@ProductCode", DbType.String,100),
					new SQLiteParameter("@CodeDate", DbType.DateTime),
					new SQLiteParameter("@ProduceDate", DbType.DateTime),
					new SQLiteParameter("@ExpiredDate", DbType.DateTime),
					new SQLiteParameter("@HandleState", DbType.Boolean),
					new SQLiteParameter("@UpLoadState", DbType.Boolean),
					new SQLiteParameter("@OtherAttribute", DbType.String,100)};
			parameters[0].Value = model.Lv4Code;
			parameters[1].Value = model.Lv5Code;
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

			int rows=DbHelperSQLite.ExecuteSql(sbSql.ToString(),parameters);
			// When no stored pair matches the model, zero rows change and the result is false
			// rather than an error.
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
			// With no where clause every row is removed.
			StringBuilder sbSql=new StringBuilder();
			sbSql.Append("delete from SC_Lv4Lv5Table ");
			SQLiteParameter[] parameters = {
			};

			int rows=DbHelperSQLite.ExecuteSql(sbSql.ToString(),parameters);
			// An already empty table deletes nothing and yields false, even though the table ends
			// up empty.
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
		public override Traceability.Model.SC_Lv4Lv5Table GetModel()
		{
			StringBuilder sbSql=new StringBuilder();
			// Without a where or order by, the row returned is whichever one SQLite yields first,
			// so callers cannot rely on which record this is.
			sbSql.Append("select Lv4Code,Lv5Code,OrderSN,OrderNo,BatchNo,ProductCode,CodeDate,ProduceDate,ExpiredDate,HandleState,UpLoadState,OtherAttribute from SC_Lv4Lv5Table ");
			SQLiteParameter[] parameters = {
			};

			DataSet ds=DbHelperSQLite.Query(sbSql.ToString(),parameters);
			// An empty table gives null instead of a blank model.
			if(ds.Tables[0].Rows.Count>0)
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
		public override Traceability.Model.SC_Lv4Lv5Table DataRowToModel(DataRow row)
		{
			// A null row yields a model with every property at its default.
			Traceability.Model.SC_Lv4Lv5Table model=new Traceability.Model.SC_Lv4Lv5Table();
			if (row != null)
			{
				// A database NULL arrives as DBNull, whose ToString gives an empty string, so
				// string properties get "" for NULL columns.
				if(row["Lv4Code"]!=null)
				{
					model.Lv4Code=row["Lv4Code"].ToString();
				}
				if(row["Lv5Code"]!=null)
				{
					model.Lv5Code=row["Lv5Code"].ToString();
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
				// Dates are read back through their text form and DateTime.Parse. Empty text, as
				// from a NULL column, leaves the property at its default, while text the parser
				// cannot read throws FormatException.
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
				// Booleans may come back as 1/0 or as True/False text. "1" or any casing of "true"
				// gives true, any other non-empty value such as "0" gives false, and an empty
				// value leaves the default.
				if(row["HandleState"]!=null && row["HandleState"].ToString()!="")
				{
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
			strSql.Append("select Lv4Code,Lv5Code,OrderSN,OrderNo,BatchNo,ProductCode,CodeDate,ProduceDate,ExpiredDate,HandleState,UpLoadState,OtherAttribute ");
			strSql.Append(" FROM SC_Lv4Lv5Table ");
			// strWhere must not be null; a blank or whitespace-only value means no filter and
			// lists every row.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// No parameters are passed here, so any values inside strWhere must already be written
			// as SQL literals.
			return DbHelperSQLite.Query(strSql.ToString());
		}

		/// <summary>
		/// 获取记录总数
		/// </summary>
		public override int GetRecordCount(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			// count(1) counts rows whether or not their columns hold NULL.
			strSql.Append("select count(1) FROM SC_Lv4Lv5Table ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			object obj = DbHelperSQLite.GetSingle(strSql.ToString());
			// A null scalar is mapped to 0; otherwise the count is converted to int.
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
			// The ROW_NUMBER window function numbers the rows that pass strWhere as 1, 2, 3 … in
			// the chosen order. The outer query then keeps numbers startIndex through endIndex
			// inclusive, so with pages of 10, startIndex 11 and endIndex 20 return the second
			// page.
			strSql.Append("SELECT * FROM ( ");
			strSql.Append(" SELECT ROW_NUMBER() OVER (");
			if (!string.IsNullOrEmpty(orderby.Trim()))
			{
				// orderby is prefixed with T., so it must start with a column of this table; for
				// example, "CodeDate desc" becomes order by T.CodeDate desc.
				strSql.Append("order by T." + orderby );
			}
			else
			{
				// With no order given, rows are numbered from the highest rowid down.
				strSql.Append("order by T.rowid desc");
			}
			strSql.Append(")AS Row, T.*  from SC_Lv4Lv5Table T ");
			if (!string.IsNullOrEmpty(strWhere.Trim()))
			{
				strSql.Append(" WHERE " + strWhere);
			}
			strSql.Append(" ) TT");
			// between includes both ends and numbering starts at 1, so startIndex 0 returns the
			// same rows as startIndex 1.
			strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
			return DbHelperSQLite.Query(strSql.ToString());
		}

		/// <summary>
		/// 根据条件删除一条数据
		/// </summary>
		public override bool DeleteByStrWhere(string strWhere)
		{
			StringBuilder sbSql=new StringBuilder();
			sbSql.Append("delete from SC_Lv4Lv5Table ");
			// A blank strWhere deletes every row, the same as Delete().
			if(strWhere.Trim()!="")
			{
				sbSql.Append(" where "+strWhere);
			}
			SQLiteParameter[] parameters = {
			};

			// The result is false when the condition matches no rows.
			int rows=DbHelperSQLite.ExecuteSql(sbSql.ToString(),parameters);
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
		/// 根据条件更新一条数据
		/// </summary>
		public override bool UpdateModelByField(Traceability.Model.SC_Lv4Lv5Table model,string[] fieldList)
		{
			// All twelve columns are overwritten from the model; only the where clause is built
			// from fieldList, whose entries must name public properties of the model that are also
			// column names.
			StringBuilder sbSql=new StringBuilder();
			sbSql.Append("update SC_Lv4Lv5Table set ");
			sbSql.Append("Lv4Code=@Lv4Code,");
			sbSql.Append("Lv5Code=@Lv5Code,");
			sbSql.Append("OrderSN=@OrderSN,");
			sbSql.Append("OrderNo=@OrderNo,");
			sbSql.Append("BatchNo=@BatchNo,");
			sbSql.Append("ProductCode=@ProductCode,");
			sbSql.Append("CodeDate=@CodeDate,");
			sbSql.Append("ProduceDate=@ProduceDate,");
			sbSql.Append("ExpiredDate=@ExpiredDate,");
			sbSql.Append("HandleState=@HandleState,");
			sbSql.Append("UpLoadState=@UpLoadState,");
			sbSql.Append("OtherAttribute=@OtherAttribute");
			sbSql.Append(" where ");
			List<SQLiteParameter> whereParameters = new List<SQLiteParameter>();
			// Each listed property is read by reflection and compared through its own numbered
			// parameter. For fieldList {"OrderNo","BatchNo"} the clause becomes where
			// OrderNo=@Where0 and BatchNo=@Where1. An unknown name makes GetProperty return null
			// and GetValue throw NullReferenceException, and an empty fieldList leaves a bare
			// where, which is invalid SQL.
			for (int i = 0; i < fieldList.Length; i++)
			{
				string paramName = "@Where" + i;
				object value = model.GetType().GetProperty(fieldList[i]).GetValue(model, null);
				if (i == 0)
				{
					sbSql.Append(fieldList[i] + "=" + paramName);
				}
				else
				{
					sbSql.Append(" and " + fieldList[i] + "=" + paramName);
				}
				// A null property value is sent as an empty string, so the condition matches ''
				// rather than NULL.
				whereParameters.Add(new SQLiteParameter(paramName, value ?? ""));
			}
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@Lv4Code", DbType.String,200),
					new SQLiteParameter("@Lv5Code", DbType.String,200),
					new SQLiteParameter("@OrderSN", DbType.String,100),
					new SQLiteParameter("@OrderNo", DbType.String,100),
					new SQLiteParameter("@BatchNo", DbType.String,100),
					new SQLiteParameter("@ProductCode", DbType.String,100),
					new SQLiteParameter("@CodeDate", DbType.DateTime),
					new SQLiteParameter("@ProduceDate", DbType.DateTime),
					new SQLiteParameter("@ExpiredDate", DbType.DateTime),
					new SQLiteParameter("@HandleState", DbType.Boolean),
					new SQLiteParameter("@UpLoadState", DbType.Boolean),
					new SQLiteParameter("@OtherAttribute", DbType.String,100)};
			parameters[0].Value = model.Lv4Code;
			parameters[1].Value = model.Lv5Code;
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
			// The set parameters and the where parameters have distinct names, so both lists are
			// merged into one array for a single execution.
			List<SQLiteParameter> allParameters = new List<SQLiteParameter>(parameters);
			allParameters.AddRange(whereParameters);

			int rows=DbHelperSQLite.ExecuteSql(sbSql.ToString(),allParameters.ToArray());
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
		/// 根据条件更新一条数据
		/// </summary>
		public override bool UpdateFieldByField(Traceability.Model.SC_Lv4Lv5Table model,string[] NeedList,string[] fieldList)
		{
			// Only the properties named in NeedList are written, and only rows whose fieldList
			// properties equal the model's values are touched; both lists read from the same
			// model. For NeedList {"HandleState"} and fieldList {"Lv4Code"} the SQL is update
			// SC_Lv4Lv5Table set HandleState=@Set0 where Lv4Code=@Where0.
			StringBuilder sbSql=new StringBuilder();
			List<SQLiteParameter> parameterList = new List<SQLiteParameter>();
			sbSql.Append("update SC_Lv4Lv5Table set ");
			// Both arrays must be non-empty and must name public properties of the model. An empty
			// one leaves invalid SQL, and an unknown name throws NullReferenceException at
			// GetValue.
			for (int i = 0; i < NeedList.Length; i++)
			{
				string paramName = "@Set" + i;
				object value = model.GetType().GetProperty(NeedList[i]).GetValue(model, null);
				if (i == 0)
				{
					sbSql.Append(NeedList[i] + "=" + paramName);
				}
				else
				{
					sbSql.Append(" , " + NeedList[i] + "=" + paramName);
				}
				// As in the where loop, a null value becomes an empty string.
				parameterList.Add(new SQLiteParameter(paramName, value ?? ""));
			}
			sbSql.Append(" where ");
			for (int i = 0; i < fieldList.Length; i++)
			{
				string paramName = "@Where" + i;
				object value = model.GetType().GetProperty(fieldList[i]).GetValue(model, null);
				if (i == 0)
				{
					sbSql.Append(fieldList[i] + "=" + paramName);
				}
				else
				{
					sbSql.Append(" and " + fieldList[i] + "=" + paramName);
				}
				parameterList.Add(new SQLiteParameter(paramName, value ?? ""));
			}
			SQLiteParameter[] parameters = parameterList.ToArray();
			int rows=DbHelperSQLite.ExecuteSql(sbSql.ToString(),parameters);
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
		/// 更新处理状态
		/// </summary>
		 public override bool UpdateHandleState(bool state,  string strWhere)
		{
			// Sets one flag on every row matched by strWhere, or on every row of the table when
			// strWhere is blank.
			StringBuilder sbSql = new StringBuilder();
			sbSql.Append("update SC_Lv4Lv5Table set ");
			sbSql.Append("HandleState=@HandleState");
			if (strWhere.Trim() != "")
			{
				sbSql.Append(" where " + strWhere);
			}
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@HandleState",DbType.Boolean)
		};

			parameters[0].Value = state;

		
			// The result is true if at least one row was changed.
			int rows=DbHelperSQLite.ExecuteSql(sbSql.ToString(),parameters);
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
		/// 更新上传状态
		/// </summary>
		public override bool UpdateUpLoadState(bool state,  string strWhere)
		{
			// Follows the same pattern as UpdateHandleState, applied to UpLoadState.
			StringBuilder sbSql = new StringBuilder();
			sbSql.Append("update SC_Lv4Lv5Table set ");
			sbSql.Append("UpLoadState=@UpLoadState");
			if (strWhere.Trim() != "")
			{
				sbSql.Append(" where " + strWhere);
			}
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@UpLoadState",DbType.Boolean)
		};

			parameters[0].Value = state;

		
			int rows=DbHelperSQLite.ExecuteSql(sbSql.ToString(),parameters);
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
		/// 更新其他字段
		/// </summary>
		public override bool UpdateOtherAttribute(string data, string strWhere)
		{
			// Writes the same OtherAttribute text to every row matched by strWhere, or to all rows
			// when strWhere is blank.
			StringBuilder sbSql = new StringBuilder();
			sbSql.Append("update SC_Lv4Lv5Table set ");
			sbSql.Append("OtherAttribute=@OtherAttribute");
			if (strWhere.Trim() != "")
			{
				sbSql.Append(" where " + strWhere);
			}
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@OtherAttribute", DbType.String,100)
		};

			parameters[0].Value = data;


			int rows = DbHelperSQLite.ExecuteSql(sbSql.ToString(), parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}		/// <summary>
		/// 更新单表某字段信息,以另一个字段为条件
		/// </summary>
		public override bool UpdateField(string field,string newCode,string oldCode)
		{
			// field is spliced in as a column name, so it must be an exact column of this table.
			// Every row whose field equals oldCode gets newCode; for example, field "BatchNo",
			// oldCode "B1" and newCode "B2" rename that batch on all its rows.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update SC_Lv4Lv5Table set ");
			strSql.Append(field+"=@NewValue");
			strSql.Append(" where ");
			strSql.Append(field+"=@OldValue");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@NewValue",DbType.String,200),
					new SQLiteParameter("@OldValue",DbType.String,200)
		};
			parameters[0].Value = newCode;
			parameters[1].Value = oldCode;
			int rows=DbHelperSQLite.ExecuteSql(strSql.ToString(),parameters);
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
		/// 更新单表某字段信息
		/// </summary>
		public override bool UpdateField(string field,string newCode,string oldCode,string strWhere)
		{
			// Works like the three-argument overload but is narrowed by strWhere. strWhere is
			// always joined with and, so it must be a non-empty condition; a blank one leaves a
			// trailing and.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update SC_Lv4Lv5Table set ");
			strSql.Append(field+"=@NewValue");
			strSql.Append(" where ");
			strSql.Append(field+"=@OldValue");
			strSql.Append(" and "+strWhere);
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@NewValue",DbType.String,200),
					new SQLiteParameter("@OldValue",DbType.String,200)
		};
			parameters[0].Value = newCode;
			parameters[1].Value = oldCode;

			int rows=DbHelperSQLite.ExecuteSql(strSql.ToString(),parameters);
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
		/// 更新单表某字段信息
		/// </summary>
		public override bool UpdateFieldByStrWhere(string field,string newCode,string strWhere)
		{
			// The where keyword is always written, so strWhere must be non-empty; every matching
			// row gets newCode in field.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update SC_Lv4Lv5Table set ");
			strSql.Append(field+"=@NewValue");
			strSql.Append(" where ");
			strSql.Append(strWhere);
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@NewValue",DbType.String,200)
		};
			parameters[0].Value = newCode;
			int rows=DbHelperSQLite.ExecuteSql(strSql.ToString(),parameters);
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
		public override Traceability.Model.SC_Lv4Lv5Table GetModel(string strWhere)
		{
			// Returns the first matching row as a model, or null when nothing matches. No ordering
			// is applied, so with several matches which one comes first is up to SQLite.
			StringBuilder sbSql=new StringBuilder();
			sbSql.Append("select Lv4Code,Lv5Code,OrderSN,OrderNo,BatchNo,ProductCode,CodeDate,ProduceDate,ExpiredDate,HandleState,UpLoadState,OtherAttribute from SC_Lv4Lv5Table ");
			if (!string.IsNullOrEmpty(strWhere.Trim()))
			{
				sbSql.Append(" where " + strWhere);
			}
			SQLiteParameter[] parameters = { 
			};

			DataSet ds = DbHelperSQLite.Query(sbSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				return DataRowToModel(ds.Tables[0].Rows[0]);
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>
		/// 获得某字段数据列表
		/// </summary>
		public override DataSet GetFieldList(string field,string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			// field is placed both in the select list and in group by, so each distinct value
			// appears once. A comma-separated list of columns gives each distinct combination
			// once.
			strSql.Append("select "+field);
			strSql.Append(" FROM SC_Lv4Lv5Table ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" group by "+field);
			return DbHelperSQLite.Query(strSql.ToString());
		}
		#endregion
	}
}
