/*
 * Maps the GD_OrderField table of a SQLite database to and from Traceability.Model.GD_OrderField
 * objects, each holding an order number and ten auxiliary text columns. Each method builds SQL
 * text and hands it to DbHelperSQLite to run. Writes pass model values as named parameters.
 * Filter, sort and column strings that a caller supplies go into the SQL text as they are. Reads
 * return DataSets, and the single-row readers turn the first row into a model through
 * DataRowToModel. The class keeps no state between calls, so its methods can be called in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SQLite;
namespace Traceability.DAL.Sqlite
{
	/// <summary>
	/// 数据访问类:GD_OrderField
	/// </summary>
	public class GD_OrderField:Traceability.DAL.Base.GD_OrderField
	{
		public GD_OrderField()
		{}


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public override bool Add(Traceability.Model.GD_OrderField model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into GD_OrderField(");
            // The eleven columns here, the eleven placeholders on the next lines and the eleven
            // parameters below must name the same fields, so adding a column means changing all
            // three as well as DataRowToModel.
            strSql.Append("OrderSN,AuxiliaryField1,AuxiliaryField2,AuxiliaryField3,AuxiliaryField4,AuxiliaryField5,AuxiliaryField6,AuxiliaryField7,AuxiliaryField8,AuxiliaryField9,AuxiliaryField0)");
            strSql.Append(" values (");
            strSql.Append("@OrderSN,@AuxiliaryField1,@AuxiliaryField2,@AuxiliaryField3,@AuxiliaryField4,@AuxiliaryField5,@AuxiliaryField6,@AuxiliaryField7,@AuxiliaryField8,@AuxiliaryField9,@AuxiliaryField0)");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@OrderSN", DbType.String,100),
					new SQLiteParameter("@AuxiliaryField1", DbType.String,100),
					new SQLiteParameter("@AuxiliaryField2", DbType.String,100),
					new SQLiteParameter("@AuxiliaryField3", DbType.String,100),
					new SQLiteParameter("@AuxiliaryField4", DbType.String,100),
					new SQLiteParameter("@AuxiliaryField5", DbType.String,100),
					new SQLiteParameter("@AuxiliaryField6", DbType.String,100),
					new SQLiteParameter("@AuxiliaryField7", DbType.String,100),
					new SQLiteParameter("@AuxiliaryField8", DbType.String,100),
					new SQLiteParameter("@AuxiliaryField9", DbType.String,100),
					new SQLiteParameter("@AuxiliaryField0", DbType.String,100)};
            // Indexes follow the array above: index 0 is @OrderSN, indexes 1 to 9 are
            // AuxiliaryField1 to AuxiliaryField9, and AuxiliaryField0 comes last at index 10, not
            // first.
            parameters[0].Value = model.OrderSN;
            parameters[1].Value = model.AuxiliaryField1;
            parameters[2].Value = model.AuxiliaryField2;
            parameters[3].Value = model.AuxiliaryField3;
            parameters[4].Value = model.AuxiliaryField4;
            parameters[5].Value = model.AuxiliaryField5;
            parameters[6].Value = model.AuxiliaryField6;
            parameters[7].Value = model.AuxiliaryField7;
            parameters[8].Value = model.AuxiliaryField8;
            parameters[9].Value = model.AuxiliaryField9;
            parameters[10].Value = model.AuxiliaryField0;

            // Success means ExecuteSql reported a count above zero, so an insert that affects no
            // rows gives false rather than an exception.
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
        public override bool Update(Traceability.Model.GD_OrderField model)
        {
            StringBuilder strSql = new StringBuilder();
            // Every column is rewritten from the model, so stored values are replaced even for
            // properties the caller never filled in.
            strSql.Append("update GD_OrderField set ");
            strSql.Append("OrderSN=@OrderSN,");
            strSql.Append("AuxiliaryField1=@AuxiliaryField1,");
            strSql.Append("AuxiliaryField2=@AuxiliaryField2,");
            strSql.Append("AuxiliaryField3=@AuxiliaryField3,");
            strSql.Append("AuxiliaryField4=@AuxiliaryField4,");
            strSql.Append("AuxiliaryField5=@AuxiliaryField5,");
            strSql.Append("AuxiliaryField6=@AuxiliaryField6,");
            strSql.Append("AuxiliaryField7=@AuxiliaryField7,");
            strSql.Append("AuxiliaryField8=@AuxiliaryField8,");
            strSql.Append("AuxiliaryField9=@AuxiliaryField9,");
            strSql.Append("AuxiliaryField0=@AuxiliaryField0");
            // The row is found by the model's own OrderSN, and that same value is written back, so
            // this method never changes an order number. A model whose OrderSN matches no row
            // makes it return false.
            strSql.Append(" where OrderSN=@OrderSN");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@OrderSN", DbType.String,100),
					new SQLiteParameter("@AuxiliaryField1", DbType.String,100),
					new SQLiteParameter("@AuxiliaryField2", DbType.String,100),
					new SQLiteParameter("@AuxiliaryField3", DbType.String,100),
					new SQLiteParameter("@AuxiliaryField4", DbType.String,100),
					new SQLiteParameter("@AuxiliaryField5", DbType.String,100),
					new SQLiteParameter("@AuxiliaryField6", DbType.String,100),
					new SQLiteParameter("@AuxiliaryField7", DbType.String,100),
					new SQLiteParameter("@AuxiliaryField8", DbType.String,100),
					new SQLiteParameter("@AuxiliaryField9", DbType.String,100),
					new SQLiteParameter("@AuxiliaryField0", DbType.String,100)};
            parameters[0].Value = model.OrderSN;
            parameters[1].Value = model.AuxiliaryField1;
            parameters[2].Value = model.AuxiliaryField2;
            parameters[3].Value = model.AuxiliaryField3;
            parameters[4].Value = model.AuxiliaryField4;
            parameters[5].Value = model.AuxiliaryField5;
            parameters[6].Value = model.AuxiliaryField6;
            parameters[7].Value = model.AuxiliaryField7;
            parameters[8].Value = model.AuxiliaryField8;
            parameters[9].Value = model.AuxiliaryField9;
            parameters[10].Value = model.AuxiliaryField0;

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
            StringBuilder strSql = new StringBuilder();
            // There is no where clause, so this removes every row in the table.
            strSql.Append("delete from GD_OrderField ");
            SQLiteParameter[] parameters = {
			};

            // On a table that is already empty no rows are affected, so this returns false even
            // though the table ends up empty.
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
        public override Traceability.Model.GD_OrderField GetModel()
        {
            StringBuilder strSql = new StringBuilder();

            // With no filter and no order by, the row used is whichever one SQLite returns first
            // when the table holds several.
            strSql.Append("select OrderSN,AuxiliaryField1,AuxiliaryField2,AuxiliaryField3,AuxiliaryField4,AuxiliaryField5,AuxiliaryField6,AuxiliaryField7,AuxiliaryField8,AuxiliaryField9,AuxiliaryField0 from GD_OrderField ");
            SQLiteParameter[] parameters = {
			};

            DataSet ds = DbHelperSQLite.Query(strSql.ToString(), parameters);
            // An empty table yields zero rows and therefore null, so callers must check the result
            // before using it.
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
        public override Traceability.Model.GD_OrderField DataRowToModel(DataRow row)
        {
            Traceability.Model.GD_OrderField model = new Traceability.Model.GD_OrderField();
            // A null row gives back a model whose properties keep their defaults, rather than
            // throwing.
            if (row != null)
            {
                // A SQL NULL arrives as DBNull.Value, whose ToString is an empty string, so NULL
                // columns reach the model as "". Reading a column the row lacks throws
                // ArgumentException, so every select feeding this method must list all eleven
                // columns.
                if (row["OrderSN"] != null)
                {
                    model.OrderSN = row["OrderSN"].ToString();
                }
                if (row["AuxiliaryField1"] != null)
                {
                    model.AuxiliaryField1 = row["AuxiliaryField1"].ToString();
                }
                if (row["AuxiliaryField2"] != null)
                {
                    model.AuxiliaryField2 = row["AuxiliaryField2"].ToString();
                }
                if (row["AuxiliaryField3"] != null)
                {
                    model.AuxiliaryField3 = row["AuxiliaryField3"].ToString();
                }
                if (row["AuxiliaryField4"] != null)
                {
                    model.AuxiliaryField4 = row["AuxiliaryField4"].ToString();
                }
                if (row["AuxiliaryField5"] != null)
                {
                    model.AuxiliaryField5 = row["AuxiliaryField5"].ToString();
                }
                if (row["AuxiliaryField6"] != null)
                {
                    model.AuxiliaryField6 = row["AuxiliaryField6"].ToString();
                }
                if (row["AuxiliaryField7"] != null)
                {
                    model.AuxiliaryField7 = row["AuxiliaryField7"].ToString();
                }
                if (row["AuxiliaryField8"] != null)
                {
                    model.AuxiliaryField8 = row["AuxiliaryField8"].ToString();
                }
                if (row["AuxiliaryField9"] != null)
                {
                    model.AuxiliaryField9 = row["AuxiliaryField9"].ToString();
                }
                if (row["AuxiliaryField0"] != null)
                {
                    model.AuxiliaryField0 = row["AuxiliaryField0"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public override DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select OrderSN,AuxiliaryField1,AuxiliaryField2,AuxiliaryField3,AuxiliaryField4,AuxiliaryField5,AuxiliaryField6,AuxiliaryField7,AuxiliaryField8,AuxiliaryField9,AuxiliaryField0 ");
            strSql.Append(" FROM GD_OrderField ");
            // strWhere is a bare SQL condition without the word where; for example "OrderSN='A1'"
            // gives "... FROM GD_OrderField  where OrderSN='A1'". A blank or whitespace-only
            // string returns all rows, and null throws NullReferenceException at Trim.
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
            StringBuilder strSql = new StringBuilder();
            // count(1) counts every matching row, whether or not its columns hold NULLs.
            strSql.Append("select count(1) FROM GD_OrderField ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // A null result from GetSingle counts as zero. Otherwise Convert.ToInt32 turns the
            // integer SQLite returns for a count into an int.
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
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            // ROW_NUMBER numbers the filtered rows from 1 in sort order, and the outer query keeps
            // an inclusive range. For example, startIndex 11 and endIndex 20 return rows 11 to 20,
            // which is ten rows, or the second page of ten.
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // orderby is prefixed with "T.", so it must begin with a column name; for example
            // "OrderSN desc" becomes "order by T.OrderSN desc". A blank value sorts by the highest
            // rowid first, and null throws at Trim.
            if (!string.IsNullOrEmpty(orderby.Trim()))
            {
                strSql.Append("order by T." + orderby);
            }
            else
            {
                strSql.Append("order by T.rowid desc");
            }
            strSql.Append(")AS Row, T.*  from GD_OrderField T ");
            // The filter is applied inside the subquery before numbering, so row numbers run
            // without gaps over the matching rows only.
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // The bounds are written into the text as integers. When startIndex is greater than
            // endIndex, BETWEEN matches nothing and the table comes back empty. Each result row
            // carries the extra Row column in addition to the table's own columns.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQLite.Query(strSql.ToString());
        }

        /// <summary>
        /// Deletes only the rows matching a bare SQL condition. A blank strWhere removes every row,
        /// and the method returns false when no rows were deleted.
        /// </summary>
        public override bool DeleteByStrWhere(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from GD_OrderField ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where ");
                strSql.Append(strWhere);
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
        /// 更新字段数据库
        /// </summary>
        public override bool UpdateModelByField(Traceability.Model.GD_OrderField model, string[] fieldList)
        {
            StringBuilder strSql = new StringBuilder();
            // The SET part is identical to Update and writes all eleven columns from the model;
            // only the match condition differs.
            strSql.Append("update GD_OrderField set ");
            strSql.Append("OrderSN=@OrderSN,");
            strSql.Append("AuxiliaryField1=@AuxiliaryField1,");
            strSql.Append("AuxiliaryField2=@AuxiliaryField2,");
            strSql.Append("AuxiliaryField3=@AuxiliaryField3,");
            strSql.Append("AuxiliaryField4=@AuxiliaryField4,");
            strSql.Append("AuxiliaryField5=@AuxiliaryField5,");
            strSql.Append("AuxiliaryField6=@AuxiliaryField6,");
            strSql.Append("AuxiliaryField7=@AuxiliaryField7,");
            strSql.Append("AuxiliaryField8=@AuxiliaryField8,");
            strSql.Append("AuxiliaryField9=@AuxiliaryField9,");
            strSql.Append("AuxiliaryField0=@AuxiliaryField0");
            strSql.Append(" where ");
            List<SQLiteParameter> whereParameters = new List<SQLiteParameter>();
            // Each name in fieldList adds one equality test, joined by and and numbered by
            // position; for example {"OrderSN","AuxiliaryField1"} gives "where OrderSN=@Where0 and
            // AuxiliaryField1=@Where1".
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
                // Each match value is read by reflection from the model property of the same name,
                // with null turned into an empty string. A name that is not a public property of
                // the model makes GetProperty return null, and the GetValue call then throws
                // NullReferenceException. Because the match values come from the same model that
                // the SET writes, the matched columns keep their values.
                whereParameters.Add(new SQLiteParameter("@Where" + i, model.GetType().GetProperty(fieldList[i]).GetValue(model, null) ?? ""));
            }
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@OrderSN", DbType.String,100),
					new SQLiteParameter("@AuxiliaryField1", DbType.String,100),
					new SQLiteParameter("@AuxiliaryField2", DbType.String,100),
					new SQLiteParameter("@AuxiliaryField3", DbType.String,100),
					new SQLiteParameter("@AuxiliaryField4", DbType.String,100),
					new SQLiteParameter("@AuxiliaryField5", DbType.String,100),
					new SQLiteParameter("@AuxiliaryField6", DbType.String,100),
					new SQLiteParameter("@AuxiliaryField7", DbType.String,100),
					new SQLiteParameter("@AuxiliaryField8", DbType.String,100),
					new SQLiteParameter("@AuxiliaryField9", DbType.String,100),
					new SQLiteParameter("@AuxiliaryField0", DbType.String,100)};
            parameters[0].Value = model.OrderSN;
            parameters[1].Value = model.AuxiliaryField1;
            parameters[2].Value = model.AuxiliaryField2;
            parameters[3].Value = model.AuxiliaryField3;
            parameters[4].Value = model.AuxiliaryField4;
            parameters[5].Value = model.AuxiliaryField5;
            parameters[6].Value = model.AuxiliaryField6;
            parameters[7].Value = model.AuxiliaryField7;
            parameters[8].Value = model.AuxiliaryField8;
            parameters[9].Value = model.AuxiliaryField9;
            parameters[10].Value = model.AuxiliaryField0;
            // The column parameters and the @WhereN parameters never share a name, so the two
            // lists can be joined into one array.
            List<SQLiteParameter> allParameters = new List<SQLiteParameter>(parameters);
            allParameters.AddRange(whereParameters);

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
        /// 更新字段数据库
        /// </summary>
        public override bool UpdateFieldByField(Traceability.Model.GD_OrderField model, string[] NeedList, string[] fieldList)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update GD_OrderField set ");
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            // Only the properties named in NeedList are written, each bound as @SetN by position.
            // For example, NeedList {"AuxiliaryField1","AuxiliaryField2"} with fieldList
            // {"OrderSN"} gives "set AuxiliaryField1=@Set0 , AuxiliaryField2=@Set1 where
            // OrderSN=@Where0".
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
                // Values are read by reflection from the model, with null becoming "". A property
                // name the model lacks throws NullReferenceException here, and a column named in
                // both lists is written with the same value it is matched on.
                parameters.Add(new SQLiteParameter("@Set" + i, model.GetType().GetProperty(NeedList[i]).GetValue(model, null) ?? ""));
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
                // The @WhereN names differ from the @SetN names, so both sets of parameters can
                // share one list.
                parameters.Add(new SQLiteParameter("@Where" + i, model.GetType().GetProperty(fieldList[i]).GetValue(model, null) ?? ""));
            }

            if (DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters.ToArray()) > 0)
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
        public override Traceability.Model.GD_OrderField GetModel(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("select OrderSN,AuxiliaryField1,AuxiliaryField2,AuxiliaryField3,AuxiliaryField4,AuxiliaryField5,AuxiliaryField6,AuxiliaryField7,AuxiliaryField8,AuxiliaryField9,AuxiliaryField0 from GD_OrderField ");
            // This works like GetModel() but applies a bare SQL condition, and a blank strWhere
            // behaves exactly like the unfiltered version.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where ");
                strSql.Append(strWhere);
            }
            SQLiteParameter[] parameters = {
			};

            DataSet ds = DbHelperSQLite.Query(strSql.ToString(), parameters);
            // Only the first matching row becomes a model, extra matches are ignored, and null
            // means nothing matched.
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
        /// 得到一个字段实体
        /// </summary>
        public override DataSet GetFieldList(string field, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // field goes into both select and group by as it is, so the result holds one row per
            // distinct value. For example, "AuxiliaryField1" gives "select  AuxiliaryField1 FROM
            // GD_OrderField  group by AuxiliaryField1". A comma-separated list of columns gives
            // one row per distinct combination.
            strSql.Append("select  " + field);
            strSql.Append(" FROM GD_OrderField ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" group by " + field);
            return DbHelperSQLite.Query(strSql.ToString());
        }

	}
}
