/*
 * Implements SQLite storage for work-order records by overriding the base GD_WorkOrder data-access
 * methods, moving data between GD_WorkOrder model objects and the GD_WorkOrder table. Each method
 * builds SQL text in a StringBuilder, binds model values or integers as SQLiteParameter objects
 * where it can, and passes the text to DbHelperSQLite to execute, query or fetch a single value.
 * Read methods return DataSets, or send the first row through DataRowToModel to rebuild a model.
 * Many methods take a raw strWhere or orderBy fragment that is pasted into the SQL as given, so
 * callers must supply valid SQLite syntax and pass an empty string, not null, for no filter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SQLite;
namespace Traceability.DAL.Sqlite
{
	/// <summary>
	/// 数据访问类:GD_WorkOrder
	/// </summary>
	public class GD_WorkOrder:Traceability.DAL.Base.GD_WorkOrder
	{
		/// <summary>
		/// Holds no state; all database access goes through static DbHelperSQLite calls, so
		/// instances are interchangeable.
		/// </summary>
		public GD_WorkOrder()
		{}
		#region  BasicMethod


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public override bool Add(Traceability.Model.GD_WorkOrder model)
		{
			// Inserts one row with all nineteen columns; OrderSN is written from the model like
			// any other column rather than generated here.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into GD_WorkOrder(");
			strSql.Append("OrderSN,OrderNo,BatchNo,ProductCode,ProductName,PackingRatio,CreationDate,ProduceDate,ExpiredDate,ProduceType,PlanNumber,OrderState,HandleCount,CompanyCode,FactoryCode,ShopCode,LineCode,TeamCode,OtherAttribute)");
			strSql.Append(" values (");
			strSql.Append("@OrderSN,@OrderNo,@BatchNo,@ProductCode,@ProductName,@PackingRatio,@CreationDate,@ProduceDate,@ExpiredDate,@ProduceType,@PlanNumber,@OrderState,@HandleCount,@CompanyCode,@FactoryCode,@ShopCode,@LineCode,@TeamCode,@OtherAttribute)");
			// Placeholder names here must match the ones in the SQL text, and the value
			// assignments below fill this array by index, so adding or reordering a column means
			// changing the SQL, this array and the index list together.
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@OrderSN", DbType.String,100),
					new SQLiteParameter("@OrderNo", DbType.String,100),
					new SQLiteParameter("@BatchNo", DbType.String,100),
					new SQLiteParameter("@ProductCode", DbType.String,100),
					new SQLiteParameter("@ProductName", DbType.String,100),
					new SQLiteParameter("@PackingRatio", DbType.String,100),
					new SQLiteParameter("@CreationDate", DbType.DateTime),
					new SQLiteParameter("@ProduceDate", DbType.DateTime),
					new SQLiteParameter("@ExpiredDate", DbType.DateTime),
					new SQLiteParameter("@ProduceType", DbType.Int32,4),
					new SQLiteParameter("@PlanNumber", DbType.Int32,4),
					new SQLiteParameter("@OrderState", DbType.Int32,4),
					new SQLiteParameter("@HandleCount", DbType.Int32,4),
					new SQLiteParameter("@CompanyCode", DbType.String,30),
					new SQLiteParameter("@FactoryCode", DbType.String,30),
					new SQLiteParameter("@ShopCode", DbType.String,30),
					new SQLiteParameter("@LineCode", DbType.String,30),
					new SQLiteParameter("@TeamCode", DbType.String,30),
					new SQLiteParameter("@OtherAttribute", DbType.String,100)};
			parameters[0].Value = model.OrderSN;
			parameters[1].Value = model.OrderNo;
			parameters[2].Value = model.BatchNo;
			parameters[3].Value = model.ProductCode;
			parameters[4].Value = model.ProductName;
			parameters[5].Value = model.PackingRatio;
			parameters[6].Value = model.CreationDate;
			parameters[7].Value = model.ProduceDate;
			parameters[8].Value = model.ExpiredDate;
			parameters[9].Value = model.ProduceType;
			parameters[10].Value = model.PlanNumber;
			parameters[11].Value = model.OrderState;
			parameters[12].Value = model.HandleCount;
			parameters[13].Value = model.CompanyCode;
			parameters[14].Value = model.FactoryCode;
			parameters[15].Value = model.ShopCode;
			parameters[16].Value = model.LineCode;
			parameters[17].Value = model.TeamCode;
			parameters[18].Value = model.OtherAttribute;

			// ExecuteSql returns the affected row count; a successful insert affects one row and
			// gives true, while zero rows gives false.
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
		/// 更新一条数据
		/// </summary>
		public override bool Update(Traceability.Model.GD_WorkOrder model)
		{
			// Overwrites every column of the row whose OrderSN equals the model's OrderSN; because
			// OrderSN is both set and used as the key, this method cannot change an order's serial
			// number, and it returns false when no row has that OrderSN.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update GD_WorkOrder set ");
			strSql.Append("OrderSN=@OrderSN,");
			strSql.Append("OrderNo=@OrderNo,");
			strSql.Append("BatchNo=@BatchNo,");
			strSql.Append("ProductCode=@ProductCode,");
			strSql.Append("ProductName=@ProductName,");
			strSql.Append("PackingRatio=@PackingRatio,");
			strSql.Append("CreationDate=@CreationDate,");
			strSql.Append("ProduceDate=@ProduceDate,");
			strSql.Append("ExpiredDate=@ExpiredDate,");
			strSql.Append("ProduceType=@ProduceType,");
			strSql.Append("PlanNumber=@PlanNumber,");
			strSql.Append("OrderState=@OrderState,");
			strSql.Append("HandleCount=@HandleCount,");
			strSql.Append("CompanyCode=@CompanyCode,");
			strSql.Append("FactoryCode=@FactoryCode,");
			strSql.Append("ShopCode=@ShopCode,");
			strSql.Append("LineCode=@LineCode,");
			strSql.Append("TeamCode=@TeamCode,");
			strSql.Append("OtherAttribute=@OtherAttribute");
			strSql.Append(" where OrderSN=@OrderSN");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@OrderSN", DbType.String,100),
					new SQLiteParameter("@OrderNo", DbType.String,100),
					new SQLiteParameter("@BatchNo", DbType.String,100),
					new SQLiteParameter("@ProductCode", DbType.String,100),
					new SQLiteParameter("@ProductName", DbType.String,100),
					new SQLiteParameter("@PackingRatio", DbType.String,100),
					new SQLiteParameter("@CreationDate", DbType.DateTime),
					new SQLiteParameter("@ProduceDate", DbType.DateTime),
					new SQLiteParameter("@ExpiredDate", DbType.DateTime),
					new SQLiteParameter("@ProduceType", DbType.Int32,4),
					new SQLiteParameter("@PlanNumber", DbType.Int32,4),
					new SQLiteParameter("@OrderState", DbType.Int32,4),
					new SQLiteParameter("@HandleCount", DbType.Int32,4),
					new SQLiteParameter("@CompanyCode", DbType.String,30),
					new SQLiteParameter("@FactoryCode", DbType.String,30),
					new SQLiteParameter("@ShopCode", DbType.String,30),
					new SQLiteParameter("@LineCode", DbType.String,30),
					new SQLiteParameter("@TeamCode", DbType.String,30),
					new SQLiteParameter("@OtherAttribute", DbType.String,100)};
			parameters[0].Value = model.OrderSN;
			parameters[1].Value = model.OrderNo;
			parameters[2].Value = model.BatchNo;
			parameters[3].Value = model.ProductCode;
			parameters[4].Value = model.ProductName;
			parameters[5].Value = model.PackingRatio;
			parameters[6].Value = model.CreationDate;
			parameters[7].Value = model.ProduceDate;
			parameters[8].Value = model.ExpiredDate;
			parameters[9].Value = model.ProduceType;
			parameters[10].Value = model.PlanNumber;
			parameters[11].Value = model.OrderState;
			parameters[12].Value = model.HandleCount;
			parameters[13].Value = model.CompanyCode;
			parameters[14].Value = model.FactoryCode;
			parameters[15].Value = model.ShopCode;
			parameters[16].Value = model.LineCode;
			parameters[17].Value = model.TeamCode;
			parameters[18].Value = model.OtherAttribute;

			// If several rows share the OrderSN, all of them are overwritten and the result is
			// still true.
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
		/// 删除所有数据
		/// </summary>
		public override bool Delete()
		{
			// Removes every row in the table, not one record; the parameter array is empty because
			// the statement has no placeholders, and the result is false when the table was
			// already empty.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from GD_WorkOrder ");
			SQLiteParameter[] parameters = {
			};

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
		public override Traceability.Model.GD_WorkOrder GetModel()
		{
			// Reads the whole table and returns only the first row as a model, or null when the
			// table is empty; with no ORDER BY, which row comes first is left to SQLite's scan
			// order.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select OrderSN,OrderNo,BatchNo,ProductCode,ProductName,PackingRatio,CreationDate,ProduceDate,ExpiredDate,ProduceType,PlanNumber,OrderState,HandleCount,CompanyCode,FactoryCode,ShopCode,LineCode,TeamCode,OtherAttribute from GD_WorkOrder ");
			SQLiteParameter[] parameters = {
			};

			DataSet ds=DbHelperSQLite.Query(strSql.ToString(),parameters);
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
		public override Traceability.Model.GD_WorkOrder DataRowToModel(DataRow row)
		{
			// Builds a fresh model even when row is null, so callers get an object with default
			// property values instead of null in that case.
			Traceability.Model.GD_WorkOrder model=new Traceability.Model.GD_WorkOrder();
			if (row != null)
			{
				// A database NULL arrives as DBNull, whose ToString() is an empty string, so text
				// columns holding NULL become "" on the model rather than null.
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
				if(row["ProductName"]!=null)
				{
					model.ProductName=row["ProductName"].ToString();
				}
				if(row["PackingRatio"]!=null)
				{
					model.PackingRatio=row["PackingRatio"].ToString();
				}
				// Date and integer columns are parsed from their text form and skipped when that
				// text is empty, leaving the model's default; text that DateTime.Parse cannot read
				// under the current culture throws FormatException instead of being skipped.
				if(row["CreationDate"]!=null && row["CreationDate"].ToString()!="")
				{
					model.CreationDate=DateTime.Parse(row["CreationDate"].ToString());
				}
				if(row["ProduceDate"]!=null && row["ProduceDate"].ToString()!="")
				{
					model.ProduceDate=DateTime.Parse(row["ProduceDate"].ToString());
				}
				if(row["ExpiredDate"]!=null && row["ExpiredDate"].ToString()!="")
				{
					model.ExpiredDate=DateTime.Parse(row["ExpiredDate"].ToString());
				}
				// For example a stored 3 becomes "3" and then 3, while a NULL ProduceType leaves
				// the property untouched; a value outside the int range makes int.Parse throw
				// OverflowException.
				if(row["ProduceType"]!=null && row["ProduceType"].ToString()!="")
				{
					model.ProduceType=int.Parse(row["ProduceType"].ToString());
				}
				if(row["PlanNumber"]!=null && row["PlanNumber"].ToString()!="")
				{
					model.PlanNumber=int.Parse(row["PlanNumber"].ToString());
				}
				if(row["OrderState"]!=null && row["OrderState"].ToString()!="")
				{
					model.OrderState=int.Parse(row["OrderState"].ToString());
				}
				if(row["HandleCount"]!=null && row["HandleCount"].ToString()!="")
				{
					model.HandleCount=int.Parse(row["HandleCount"].ToString());
				}
				if(row["CompanyCode"]!=null)
				{
					model.CompanyCode=row["CompanyCode"].ToString();
				}
				if(row["FactoryCode"]!=null)
				{
					model.FactoryCode=row["FactoryCode"].ToString();
				}
				if(row["ShopCode"]!=null)
				{
					model.ShopCode=row["ShopCode"].ToString();
				}
				if(row["LineCode"]!=null)
				{
					model.LineCode=row["LineCode"].ToString();
				}
				if(row["TeamCode"]!=null)
				{
					model.TeamCode=row["TeamCode"].ToString();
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
			// Returns all nineteen columns for rows matching strWhere, or the whole table when
			// strWhere is blank or whitespace; strWhere must not be null, since Trim is called on
			// it.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select OrderSN,OrderNo,BatchNo,ProductCode,ProductName,PackingRatio,CreationDate,ProduceDate,ExpiredDate,ProduceType,PlanNumber,OrderState,HandleCount,CompanyCode,FactoryCode,ShopCode,LineCode,TeamCode,OtherAttribute ");
			strSql.Append(" FROM GD_WorkOrder ");
			if(strWhere.Trim()!="")
			{
				// The condition is appended as is after WHERE, e.g. "OrderState=1" yields "...
				// FROM GD_WorkOrder  where OrderState=1"; it cannot use placeholders because no
				// parameters are passed to Query.
				strSql.Append(" where "+strWhere);
			}
			return DbHelperSQLite.Query(strSql.ToString());
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public override DataSet GetList(string strWhere,string orderBy)
		{
			// Same as the single-argument GetList plus an optional ORDER BY; both fragments are
			// inserted verbatim and both must be non-null.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select OrderSN,OrderNo,BatchNo,ProductCode,ProductName,PackingRatio,CreationDate,ProduceDate,ExpiredDate,ProduceType,PlanNumber,OrderState,HandleCount,CompanyCode,FactoryCode,ShopCode,LineCode,TeamCode,OtherAttribute ");
			strSql.Append(" FROM GD_WorkOrder ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// A blank orderBy leaves row order to SQLite; e.g. "CreationDate desc" puts the latest
			// creation date first.
			if(orderBy.Trim()!="")
			{
				strSql.Append(" order by " + orderBy);
			}
			return DbHelperSQLite.Query(strSql.ToString());
		}


		/// <summary>
		/// 数据库的记录总数
		/// </summary>
		public override int GetRecordCount(string strWhere)
		{
			// Counts rows matching strWhere, or all rows when it is blank.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) FROM GD_WorkOrder ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			object obj = DbHelperSQLite.GetSingle(strSql.ToString());
			// A null scalar is reported as zero; otherwise Convert.ToInt32 turns SQLite's integer
			// count into an int.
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
			// Numbers the filtered rows from 1 in the chosen order with ROW_NUMBER and keeps those
			// whose number lies between startIndex and endIndex, both inclusive; e.g. startIndex
			// 11 and endIndex 20 returns the second page of ten. Each result row carries an extra
			// Row column ahead of the table columns.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("SELECT * FROM ( ");
			strSql.Append(" SELECT ROW_NUMBER() OVER (");
			if (!string.IsNullOrEmpty(orderby.Trim()))
			{
				// Only the first term gets the T. prefix: "OrderNo desc" becomes "order by
				// T.OrderNo desc", while a later term such as ", BatchNo" stays unprefixed;
				// orderby must not be null.
				strSql.Append("order by T." + orderby );
			}
			else
			{
				// Without an ordering, rows are numbered by descending rowid, so the highest
				// rowids come first.
				strSql.Append("order by T.rowid desc");
			}
			strSql.Append(")AS Row, T.*  from GD_WorkOrder T ");
			if (!string.IsNullOrEmpty(strWhere.Trim()))
			{
				// The filter sits inside the subquery, before numbering, so page bounds count only
				// matching rows.
				strSql.Append(" WHERE " + strWhere);
			}
			strSql.Append(" ) TT");
			// A startIndex greater than endIndex yields an empty result rather than an error.
			strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
			return DbHelperSQLite.Query(strSql.ToString());
		}

		/// <summary>
		/// 整理数据库文件，释放冗余空间
		/// </summary>
		public override int VacuumDB()
		{
			// Delegates entirely to the helper; the returned int is whatever
			// DbHelperSQLite.VacuumDB reports.
			return DbHelperSQLite.VacuumDB();
		}


		/// <summary>
		/// 按条件删除数据
		/// </summary>
		public override bool DeleteByStrWhere(string strWhere)
		{
			// Deletes rows matching strWhere; a blank strWhere removes every row, the same as
			// Delete(), and false means no row matched.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from GD_WorkOrder ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			SQLiteParameter[] parameters = {
			};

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
		/// 通过model,fieldList得更新语句
		/// </summary>
		/// <param name="model">更新的实体类，主要从实体类获取数据，不会改变实体类的值</param>
		/// <param name="fieldList">作为条件的字段</param>
		public override bool UpdateModelByField(Traceability.Model.GD_WorkOrder model, string[] fieldList)
		{
			// Writes all nineteen columns from the model into each row whose listed fields equal
			// the model's own values for those fields. Because the SET values and the WHERE values
			// come from the same model, a field used as a condition is rewritten with the value it
			// already has, so it cannot itself be changed this way.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update GD_WorkOrder set ");
			strSql.Append("OrderSN=@OrderSN,");
			strSql.Append("OrderNo=@OrderNo,");
			strSql.Append("BatchNo=@BatchNo,");
			strSql.Append("ProductCode=@ProductCode,");
			strSql.Append("ProductName=@ProductName,");
			strSql.Append("PackingRatio=@PackingRatio,");
			strSql.Append("CreationDate=@CreationDate,");
			strSql.Append("ProduceDate=@ProduceDate,");
			strSql.Append("ExpiredDate=@ExpiredDate,");
			strSql.Append("ProduceType=@ProduceType,");
			strSql.Append("PlanNumber=@PlanNumber,");
			strSql.Append("OrderState=@OrderState,");
			strSql.Append("HandleCount=@HandleCount,");
			strSql.Append("CompanyCode=@CompanyCode,");
			strSql.Append("FactoryCode=@FactoryCode,");
			strSql.Append("ShopCode=@ShopCode,");
			strSql.Append("LineCode=@LineCode,");
			strSql.Append("TeamCode=@TeamCode,");
			strSql.Append("OtherAttribute=@OtherAttribute");
			// WHERE is appended unconditionally, so fieldList must hold at least one name or the
			// statement is incomplete.
			strSql.Append(" where ");
            List<SQLiteParameter> whereParameters = new List<SQLiteParameter>();
            for (int i = 0; i < fieldList.Length; i++)
            {
                // Conditions use numbered placeholders, e.g. fieldList {"OrderNo","BatchNo"} gives
                // "where OrderNo=@Where0 and BatchNo=@Where1", so they never clash with the column
                // placeholders.
                string whereName = "@Where" + i;
                if (i == 0)
                {
                    strSql.Append(fieldList[i] + "=" + whereName);
                }
                else
                {
                    strSql.Append(" and " + fieldList[i] + "=" + whereName);
                }
                SQLiteParameter whereParameter = new SQLiteParameter(whereName);
                // Each name must match both a column and a public model property exactly; an
                // unknown name makes GetProperty return null and the call throws
                // NullReferenceException. A null property value is sent as an empty string, so it
                // matches '' but not a NULL column.
                whereParameter.Value = model.GetType().GetProperty(fieldList[i]).GetValue(model, null) ?? "";
                whereParameters.Add(whereParameter);
            }
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@OrderSN", DbType.String,100),
					new SQLiteParameter("@OrderNo", DbType.String,100),
					new SQLiteParameter("@BatchNo", DbType.String,100),
					new SQLiteParameter("@ProductCode", DbType.String,100),
					new SQLiteParameter("@ProductName", DbType.String,100),
					new SQLiteParameter("@PackingRatio", DbType.String,100),
					new SQLiteParameter("@CreationDate", DbType.DateTime),
					new SQLiteParameter("@ProduceDate", DbType.DateTime),
					new SQLiteParameter("@ExpiredDate", DbType.DateTime),
					new SQLiteParameter("@ProduceType", DbType.Int32,4),
					new SQLiteParameter("@PlanNumber", DbType.Int32,4),
					new SQLiteParameter("@OrderState", DbType.Int32,4),
					new SQLiteParameter("@HandleCount", DbType.Int32,4),
					new SQLiteParameter("@CompanyCode", DbType.String,30),
					new SQLiteParameter("@FactoryCode", DbType.String,30),
					new SQLiteParameter("@ShopCode", DbType.String,30),
					new SQLiteParameter("@LineCode", DbType.String,30),
					new SQLiteParameter("@TeamCode", DbType.String,30),
					new SQLiteParameter("@OtherAttribute", DbType.String,100)};
			parameters[0].Value = model.OrderSN;
			parameters[1].Value = model.OrderNo;
			parameters[2].Value = model.BatchNo;
			parameters[3].Value = model.ProductCode;
			parameters[4].Value = model.ProductName;
			parameters[5].Value = model.PackingRatio;
			parameters[6].Value = model.CreationDate;
			parameters[7].Value = model.ProduceDate;
			parameters[8].Value = model.ExpiredDate;
			parameters[9].Value = model.ProduceType;
			parameters[10].Value = model.PlanNumber;
			parameters[11].Value = model.OrderState;
			parameters[12].Value = model.HandleCount;
			parameters[13].Value = model.CompanyCode;
			parameters[14].Value = model.FactoryCode;
			parameters[15].Value = model.ShopCode;
			parameters[16].Value = model.LineCode;
			parameters[17].Value = model.TeamCode;
			parameters[18].Value = model.OtherAttribute;

			// Column parameters come first and @Where parameters after; binding is by name, so
			// their position in the array does not decide which value fills which placeholder.
			List<SQLiteParameter> allParameters = new List<SQLiteParameter>(parameters);
			allParameters.AddRange(whereParameters);
			int rows=DbHelperSQLite.ExecuteSql(strSql.ToString(),allParameters.ToArray());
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
		/// 通过model,fieldList得更新语句
		/// </summary>
		/// <param name="model">更新的实体类，主要从实体类获取数据，不会改变实体类的值</param>
		/// <param name="fieldList">作为条件的字段</param>
		/// <param name="NeedList">需要更新的字段</param>
		public override bool UpdateFieldByField(Traceability.Model.GD_WorkOrder model,string[] NeedList, string[] fieldList)
		{
			// Updates only the columns named in NeedList, taking each new value from the model
			// property of the same name, on rows matching every field in fieldList; the arguments
			// come NeedList first, then fieldList. Both arrays must be non-empty, or the SET or
			// WHERE clause is left without a term.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update GD_WorkOrder set ");
            List<SQLiteParameter> parameterList = new List<SQLiteParameter>();
            for (int i = 0; i < NeedList.Length; i++)
            {
                // For example NeedList {"OrderState","HandleCount"} with fieldList {"OrderSN"}
                // builds "set OrderState=@Set0 , HandleCount=@Set1 where OrderSN=@Where0".
                string setName = "@Set" + i;
                if (i == 0)
                {
                    strSql.Append(NeedList[i] + "=" + setName);
                }
                else
                {
                    strSql.Append(" , " + NeedList[i] + "=" + setName);
                }
                SQLiteParameter setParameter = new SQLiteParameter(setName);
                // New values are read by reflection under the same rules as the conditions: an
                // unknown name throws NullReferenceException, and a null property is written as an
                // empty string rather than NULL.
                setParameter.Value = model.GetType().GetProperty(NeedList[i]).GetValue(model, null) ?? "";
                parameterList.Add(setParameter);
            }
			strSql.Append(" where ");
            for (int i = 0; i < fieldList.Length; i++)
            {
                string whereName = "@Where" + i;
                if (i == 0)
                {
                    strSql.Append(fieldList[i] + "=" + whereName);
                }
                else
                {
                    strSql.Append(" and " + fieldList[i] + "=" + whereName);
                }
                SQLiteParameter whereParameter = new SQLiteParameter(whereName);
                // A field that appears in both lists is set to the value it is already matched on,
                // so no row changes that field.
                whereParameter.Value = model.GetType().GetProperty(fieldList[i]).GetValue(model, null) ?? "";
                parameterList.Add(whereParameter);
            }
            SQLiteParameter[] parameters = parameterList.ToArray();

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
		/// 更新生产状态
		/// </summary>
		public override bool UpdateProduceType(int produceType, string strWhere)
		{
			// Sets ProduceType on every row matching strWhere, or on the whole table when strWhere
			// is blank; only the new value is a parameter, the condition is raw text.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update GD_WorkOrder set ");
			strSql.Append("ProduceType=@ProduceType");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@ProduceType", DbType.Int32,4)};
			parameters[0].Value = produceType;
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
		/// 更新已下达数量
		/// </summary>
		public override bool UpdatePlanNumber(int count,string strWhere)
		{
			// Writes count as an absolute value, not an increment, so callers must compute the new
			// total themselves; a blank strWhere affects all rows.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update GD_WorkOrder set ");
			strSql.Append("PlanNumber=@PlanNumber");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@PlanNumber", DbType.Int32,4)};
			parameters[0].Value = count;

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
		/// 更新订单状态
		/// </summary>
		public override bool UpdateOrderState(int orderState, string strWhere)
		{
			// Same pattern as UpdateProduceType but for OrderState; true means at least one row
			// matched.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update GD_WorkOrder set ");
			strSql.Append("OrderState=@OrderState");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@OrderState", DbType.Int32,4)};
			parameters[0].Value = orderState;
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
		/// 更新已拉动数量
		/// </summary>
		public override bool UpdateHandleCount(int count, string strWhere)
		{
			// Replaces HandleCount with count rather than adding to it; like the other
			// single-column updates, it returns false when strWhere matches nothing.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update GD_WorkOrder set ");
			strSql.Append("HandleCount=@HandleCount");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@HandleCount", DbType.Int32,4)};
			parameters[0].Value = count;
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
		public override Traceability.Model.GD_WorkOrder GetModel(string strWhere)
		{
			// Returns the first matching row as a model, or null when none match; with several
			// matches and no ORDER BY, which row is returned is not fixed by this query.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select OrderSN,OrderNo,BatchNo,ProductCode,ProductName,PackingRatio,CreationDate,ProduceDate,ExpiredDate,ProduceType,PlanNumber,OrderState,HandleCount,CompanyCode,FactoryCode,ShopCode,LineCode,TeamCode,OtherAttribute from GD_WorkOrder ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			SQLiteParameter[] parameters = {
			};

			DataSet ds=DbHelperSQLite.Query(strSql.ToString(),parameters);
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
		/// 获得指定字段的分组列表
		/// </summary>
		public override DataSet GetFieldList(string field,string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			// field goes into both the select list and GROUP BY, so the result has one row per
			// distinct value, e.g. "BatchNo" lists each batch once, and "BatchNo,ProductCode"
			// gives one row per distinct pair.
			strSql.Append("select "+field);
			strSql.Append(" FROM GD_WorkOrder ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
            strSql.Append(" group by "+field);
            return DbHelperSQLite.Query(strSql.ToString());
		}
		#endregion  BasicMethod
	}
}
