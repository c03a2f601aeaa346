/*
 * Wraps a data-access object for the table of Lv3/Lv4 code pairs. Each public method either
 * forwards straight to dal, or first builds a SQL WHERE fragment from its arguments and then calls
 * a single dal method: DeleteByStrWhere, GetRecordCount, GetFieldList, GetList, UpdateField,
 * UpdateHandleState, UpdateUpLoadState or UpdateOtherAttribute. Single values go through SqlValue
 * and are then wrapped in quotes, while parameters named strWhere are inserted as raw SQL. Boolean
 * states become the literals 1 and 0. The only shared state is the dal instance assigned in the
 * constructor, and every method uses it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Traceability.Model;
namespace Traceability.BLL
{
    /// <summary>
    /// 业务逻辑类SC_Lv3Lv4Table 的摘要说明。
    /// </summary>
    public class SC_Lv3Lv4Table
    {
        /// <summary>
        /// Every method in this class reaches the database only through this object, so all the
        /// condition text built here ends up as an argument to one of its methods.
        /// </summary>
        private readonly Traceability.DAL.Base.SC_Lv3Lv4Table dal = new Traceability.DAL.Sqlite.SC_Lv3Lv4Table();
        public SC_Lv3Lv4Table(DBType type)
        {
            switch (type)
            {
                case DBType.Sqlite:
                    dal = new Traceability.DAL.Sqlite.SC_Lv3Lv4Table();
                    break;
                case DBType.MySql:
                    dal = new Traceability.DAL.Sqlite.SC_Lv3Lv4Table();
                    break;
                case DBType.MSSql:
                    dal = new Traceability.DAL.Sqlite.SC_Lv3Lv4Table();
                    break;
                default:
                    dal = new Traceability.DAL.Sqlite.SC_Lv3Lv4Table();
                    break;
            }
        }

        /// <summary>
        /// 转义SQL字符串值中的单引号
        /// </summary>
        private static string SqlValue(string value)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal; for
            // example O'Neil becomes O''Neil and is then wrapped as 'O''Neil'. A null input
            // returns null, and C# string concatenation treats null as empty, so callers that pass
            // null build a comparison with '' instead of failing here.
            return value == null ? null : value.Replace("'", "''");
        }

        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Traceability.Model.SC_Lv3Lv4Table model)
        {
            // Passes the model straight through; the result is whatever the data layer reports for
            // the insert.
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Traceability.Model.SC_Lv3Lv4Table model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除所有数据
        /// </summary>
        public bool Delete()
        {
            return dal.Delete();
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Traceability.Model.SC_Lv3Lv4Table GetModel()
        {
            return dal.GetModel();
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 获得数据实体列表
        /// </summary>
        public List<Traceability.Model.SC_Lv3Lv4Table> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetList(strWhere);
            // Only the first table of the returned DataSet is read, and DataTableToList converts
            // it row by row.
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Traceability.Model.SC_Lv3Lv4Table> DataTableToList(DataTable dt)
        {
            // The list is created before the row check, so a table with no rows gives an empty
            // list and never null.
            List<Traceability.Model.SC_Lv3Lv4Table> modelList = new List<Traceability.Model.SC_Lv3Lv4Table>();

            int rowsCount = dt.Rows.Count;

            if (rowsCount > 0)
            {
                Traceability.Model.SC_Lv3Lv4Table model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // Each row is converted by the data layer; rows it cannot turn into a model
                    // come back as null and are skipped, so the list can be shorter than the row
                    // count.
                    model = dal.DataRowToModel(dt.Rows[n]);
                    if (model != null)
                    {
                        modelList.Add(model);
                    }
                }
            }
            return modelList;
        }
        /// <summary>
        /// 获得所有数据列表
        /// </summary>
        public DataSet GetAllList()
        {
            // An empty condition string is passed to GetList, and the result is whatever the data
            // layer returns for no filter.
            return GetList("");
        }

        /// <summary>
        /// 获得数据总行数
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            return dal.GetRecordCount(strWhere);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }

        /// <summary>
        /// 用orderSN删除一条数据
        /// </summary>
        public bool DeleteByOrderSN(string orderSN)
        {
            // Builds the condition " OrderSN='value' " with quotes doubled by SqlValue; the same
            // pattern is used by the other single-field deletes and counts below.
            return dal.DeleteByStrWhere(" OrderSN='" + SqlValue(orderSN) + "' ");
        }
        /// <summary>
        /// 用orderNo删除一条数据
        /// </summary>
        public bool DeleteByOrderNo(string orderNo)
        {
            return dal.DeleteByStrWhere(" OrderNo='" + SqlValue(orderNo) + "' ");
        }

        /// <summary>
        /// 用订单号和产品编码删除一条数据
        /// </summary>
        public bool DeleteByOrderNoAndProductCode(string orderNo, string ProductCode)
        {
            // Both values are escaped separately and joined with and, so only rows matching both
            // the order number and the product code are deleted.
            return dal.DeleteByStrWhere(" OrderNo='" + SqlValue(orderNo) + "' and ProductCode='" + SqlValue(ProductCode) + "'");
        }

        /// <summary>
        /// 用订单号和批次号和产品编码删除一条数据
        /// </summary>
        public bool DeleteByOrderNoAndBatchNoAndProductCode(string orderNo, string batchNo, string ProductCode)
        {
            // All three conditions are combined with and; one row must match the order number, the
            // batch number and the product code at the same time.
            return dal.DeleteByStrWhere(" OrderNo='" + SqlValue(orderNo) + "' and BatchNo='" + SqlValue(batchNo) + "' and ProductCode='" + SqlValue(ProductCode) + "'");
        }

        /// <summary>
        /// 用Lv3Code和Lv4Code删除一条数据
        /// </summary>
        public bool DeleteByLv3CodeAndLv4Code(string lv3Code, string lv4Code)
        {
            return dal.DeleteByStrWhere(" Lv3Code='" + SqlValue(lv3Code) + "' and Lv4Code='" + SqlValue(lv4Code) + "'");
        }

        /// <summary>
        /// 用Lv3Code列表删除
        /// </summary>
        public bool DeleteByLv3CodeList(List<string> list)
        {
            // Builds an IN list from the codes, escaping each one and separating them with commas.
            // For example, ["A","B'C"] gives " Lv3Code in ('A','B''C' )". Every code in the list
            // is deleted in one call to DeleteByStrWhere.
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            //初始部分：
            strSql.Append(" Lv3Code in (");
            //拼接部分：
            for (int i = 0; i < list.Count; i++)
            {
                // Only the first item has no leading comma. Every later item is prefixed with ",",
                // so the list never starts or ends with a separator.
                if (i == 0)
                {
                    strSql.Append("'" + SqlValue(list[i]) + "'");
                }
                else
                {
                    strSql.Append(",'" + SqlValue(list[i]) + "'");
                }
            }
            //结束部分：
            strSql.Append(" )");

            return dal.DeleteByStrWhere(strSql.ToString());
        }

        /// <summary>
        /// 用Lv4Code列表删除
        /// </summary>
        public bool DeleteByLv4CodeList(List<string> list)
        {
            // Same IN-list construction as DeleteByLv3CodeList, but the codes are matched against
            // the Lv4Code column.
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            //初始部分：
            strSql.Append(" Lv4Code in (");
            //拼接部分：
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    strSql.Append("'" + SqlValue(list[i]) + "'");
                }
                else
                {
                    strSql.Append(",'" + SqlValue(list[i]) + "'");
                }
            }
            //结束部分：
            strSql.Append(" )");

            return dal.DeleteByStrWhere(strSql.ToString());
        }

        /// <summary>
        /// 用Lv3Code删除一条数据
        /// </summary>
        public bool DeleteByLv3Code(string code)
        {
            // 拼接SQL
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // 设置WHERE条件
            strSql.Append(" Lv3Code ='" + SqlValue(code) + "'");
            // 返回删除结果
            return dal.DeleteByStrWhere(strSql.ToString());
        }

        /// <summary>
        /// 用Lv4Code删除一条数据
        /// </summary>
        public bool DeleteByLv4Code(string code)
        {
            // 拼接SQL
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // 设置WHERE条件
            strSql.Append(" Lv4Code ='" + SqlValue(code) + "'");
            // 返回删除结果
            return dal.DeleteByStrWhere(strSql.ToString());
        }

        /// <summary>
        /// 用处理状态HandleState删除一条数据
        /// </summary>
        public bool DeleteByHandleState(bool state)
        {
            // 拼接SQL
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // 设置WHERE条件
            strSql.Append(" HandleState=" + (state == true ? 1 : 0));
            // 返回删除结果
            return dal.DeleteByStrWhere(strSql.ToString());
        }

        /// <summary>
        /// 用上传状态UpLoadState删除一条数据
        /// </summary>
        public bool DeleteByUpLoadState(bool state)
        {
            // 拼接SQL
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // 设置WHERE条件
            strSql.Append(" UpLoadState=" + (state == true ? 1 : 0));
            // 返回删除结果
            return dal.DeleteByStrWhere(strSql.ToString());
        }

        /// <summary>
        /// 用strWhere删除一条数据
        /// </summary>
        public bool DeleteByStrWhere(string strWhere)
        {
            // strWhere goes to the data layer unchanged, so the caller must provide a complete,
            // correctly quoted condition.
            return dal.DeleteByStrWhere(strWhere);
        }

        /// <summary>
        /// 用model更新字段值
        /// </summary>
        /// <param name="model">需更新model字段赋值</param>
        /// <param name="fieldList">用于更新的字段</param>
        public bool UpdateModelByField(Traceability.Model.SC_Lv3Lv4Table model, string[] fieldList)
        {
            // fieldList names the columns to write from the model; choosing those columns is left
            // entirely to the data layer.
            return dal.UpdateModelByField(model, fieldList);
        }
        /// <summary>
        /// 更改数据库Lv3Code字段的值（Lv3Code值为oldCode的均会修改为newCode）
        /// </summary>
        public bool UpdateLv3Code(string newCode, string oldCode)
        {
            // Only the column name is fixed here. newCode and oldCode are passed on without going
            // through SqlValue, so any quoting of them is done by the data layer.
            return dal.UpdateField("Lv3Code", newCode, oldCode);
        }

        /// <summary>
        /// Same as the two-argument overload, but strWhere is also passed through unchanged to
        /// limit which rows are affected.
        /// </summary>
        public bool UpdateLv3Code(string newCode, string oldCode, string strWhere)
        {
            return dal.UpdateField("Lv3Code", newCode, oldCode, strWhere);
        }

        /// <summary>
        /// 更改数据库Lv4Code字段的值（Lv4Code值为oldCode的均会修改为newCode）
        /// </summary>
        public bool UpdateLv4Code(string newCode, string oldCode)
        {
            return dal.UpdateField("Lv4Code", newCode, oldCode);
        }

        /// <summary>
        /// Lv4Code counterpart of the three-argument UpdateLv3Code; strWhere is passed to the data
        /// layer unchanged.
        /// </summary>
        public bool UpdateLv4Code(string newCode, string oldCode, string strWhere)
        {
            return dal.UpdateField("Lv4Code", newCode, oldCode, strWhere);
        }

        /// <summary>
        /// 按条件更改数据库Lv3Code字段为默认值
        /// </summary>
        public bool UpdateDefaultLv3Code(string defaultCode, string strWhere)
        {
            // Writes defaultCode into Lv3Code for the rows selected by strWhere. Both values are
            // passed through as given.
            return dal.UpdateFieldByStrWhere("Lv3Code", defaultCode, strWhere);
        }

        /// <summary>
        /// 按条件更改数据库Lv4Code字段为默认值
        /// </summary>
        public bool UpdateDefaultLv4Code(string defaultCode, string strWhere)
        {
            return dal.UpdateFieldByStrWhere("Lv4Code", defaultCode, strWhere);
        }

        /// <summary>
        /// 按Lv3Code列表更改数据库HandleState字段
        /// </summary>
        public bool UpdateHandleStateByLv3Code(bool state, List<string> list)
        {
            // Builds "Lv3Code in (...)" without the leading space used by the delete builders, and
            // passes it as the condition for UpdateHandleState. For example, state true with
            // ["X1","X2"] passes true together with "Lv3Code in ('X1','X2' )".
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            //初始部分：
            strSql.Append("Lv3Code in (");
            //拼接部分：
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    strSql.Append("'" + SqlValue(list[i]) + "'");
                }
                else
                {
                    strSql.Append(",'" + SqlValue(list[i]) + "'");
                }
            }
            //结束部分：
            strSql.Append(" )");
            // The bool is handed to the data layer as is; unlike the count and delete methods, it
            // is not turned into 1 or 0 here.
            return dal.UpdateHandleState(state, strSql.ToString());
        }

        /// <summary>
        /// 按Lv4Code列表更改数据库HandleState字段
        /// </summary>
        public bool UpdateHandleStateByLv4Code(bool state, List<string> list)
        {
            // Same list construction as UpdateHandleStateByLv3Code, keyed on the Lv4Code column.
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            //初始部分：
            strSql.Append("Lv4Code in (");
            //拼接部分：
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    strSql.Append("'" + SqlValue(list[i]) + "'");
                }
                else
                {
                    strSql.Append(",'" + SqlValue(list[i]) + "'");
                }
            }
            //结束部分：
            strSql.Append(" )");
            return dal.UpdateHandleState(state, strSql.ToString());
        }

        /// <summary>
        /// 按Lv3Code列表更改数据库UpLoadState字段
        /// </summary>
        public bool UpdateUpLoadStateByLv3Code(bool state, List<string> list)
        {
            // Same IN-list condition as the HandleState update, but it is passed to
            // UpdateUpLoadState, so it sets the upload flag for every listed Lv3Code.
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            //初始部分：
            strSql.Append("Lv3Code in (");
            //拼接部分：
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    strSql.Append("'" + SqlValue(list[i]) + "'");
                }
                else
                {
                    strSql.Append(",'" + SqlValue(list[i]) + "'");
                }
            }
            //结束部分：
            strSql.Append(" )");
            return dal.UpdateUpLoadState(state, strSql.ToString());
        }

        /// <summary>
        /// 按Lv4Code列表更改数据库UpLoadState字段
        /// </summary>
        public bool UpdateUpLoadStateByLv4Code(bool state, List<string> list)
        {
            // Lv4Code version of UpdateUpLoadStateByLv3Code; one call covers every code in the
            // list.
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            //初始部分：
            strSql.Append("Lv4Code in (");
            //拼接部分：
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    strSql.Append("'" + SqlValue(list[i]) + "'");
                }
                else
                {
                    strSql.Append(",'" + SqlValue(list[i]) + "'");
                }
            }
            //结束部分：
            strSql.Append(" )");
            return dal.UpdateUpLoadState(state, strSql.ToString());
        }

        /// <summary>
        /// Only the code is escaped here; value is passed to UpdateOtherAttribute as given and
        /// applied to rows whose Lv3Code equals the code.
        /// </summary>
        public bool UpdateOtherAttributeByLv3Code(string value, string lv3Code)
        {
            return dal.UpdateOtherAttribute(value, "Lv3Code='" + SqlValue(lv3Code) + "'");
        }
        /// <summary>
        /// Lv4Code counterpart of the single-code UpdateOtherAttributeByLv3Code.
        /// </summary>
        public bool UpdateOtherAttributeByLv4Code(string value, string lv4Code)
        {
            return dal.UpdateOtherAttribute(value, "Lv4Code='" + SqlValue(lv4Code) + "'");
        }

        /// <summary>
        /// Array overload: it builds the same comma-separated, escaped IN list from listCode, with
        /// no space before the closing parenthesis. For example, ["A","B"] gives "Lv3Code in
        /// ('A','B')".
        /// </summary>
        public bool UpdateOtherAttributeByLv3Code(string value, string[] listCode)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("Lv3Code in (");
            for (int i = 0; i < listCode.Length; i++)
            {
                if (i == 0)
                {
                    strSql.Append("'" + SqlValue(listCode[i]) + "'");
                }
                else
                {
                    strSql.Append(",'" + SqlValue(listCode[i]) + "'");
                }
            }
            strSql.Append(")");
            return dal.UpdateOtherAttribute(value, strSql.ToString());
        }

        /// <summary>
        /// Array overload for Lv4Code, built the same way as the Lv3Code array version.
        /// </summary>
        public bool UpdateOtherAttributeByLv4Code(string value,string[] listCode)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("Lv4Code in (");
            for (int i = 0; i < listCode.Length; i++)
            {
                if (i == 0)
                {
                    strSql.Append("'" + SqlValue(listCode[i]) + "'");
                }
                else
                {
                    strSql.Append(",'" + SqlValue(listCode[i]) + "'");
                }
            }
            strSql.Append(")");
            return dal.UpdateOtherAttribute(value, strSql.ToString());
        }

        /// <summary>
        /// 获取订单码号码对中第lv3级的数量
        /// </summary>
        public int GetLv3NumByOrderSN(string orderSN)
        {
            // The count is the number of rows in the first table that GetFieldList returns for the
            // Lv3Code column under this OrderSN filter. It is not a GetRecordCount call.
            return this.dal.GetFieldList("Lv3Code", " OrderSN='" + SqlValue(orderSN) + "' ").Tables[0].Rows.Count;
        }

        /// <summary>
        /// 获取订单码号码对中第lv3级的数量
        /// </summary>
        public int GetLv3NumByOrderNo(string orderNo)
        {
            return this.dal.GetFieldList("Lv3Code", " OrderNo='" + SqlValue(orderNo) + "' ").Tables[0].Rows.Count;
        }

        /// <summary>
        /// 获取订单码号码对中第lv3级的数量
        /// </summary>
        public int GetLv3NumByOrderNoAndProductCode(string orderNo, string ProductCode)
        {
            return this.dal.GetFieldList("Lv3Code", " OrderNo='" + SqlValue(orderNo) + "' and ProductCode='" + SqlValue(ProductCode) + "' ").Tables[0].Rows.Count;
        }

        /// <summary>
        /// 获取订单码号码对中第lv3级的数量
        /// </summary>
        public int GetLv3NumByOrderNoAndBatchNoAndProductCode(string orderNo, string batchNo, string ProductCode)
        {
            return this.dal.GetFieldList("Lv3Code", " OrderNo='" + SqlValue(orderNo) + "' and  BatchNo='" + SqlValue(batchNo) + "' and ProductCode='" + SqlValue(ProductCode) + "' ").Tables[0].Rows.Count;
        }

        /// <summary>
        /// 获取订单码号码对中第lv3级的数量
        /// </summary>
        public int GetLv3NumByOrderNoAndBatchNoAndProductCodeAndStrWhere(string orderNo, string batchNo, string ProductCode,string strWhere)
        {
            // The three escaped conditions are always followed by " and " and then strWhere.
            // strWhere must therefore be a complete, non-empty condition, or the resulting text
            // ends with a dangling and.
            return this.dal.GetFieldList("Lv3Code", " OrderNo='" + SqlValue(orderNo) + "' and  BatchNo='" + SqlValue(batchNo) + "' and ProductCode='" + SqlValue(ProductCode) + "' and "+strWhere).Tables[0].Rows.Count;
        }

        /// <summary>
        /// 获取订单码号码对中第lv4级的数量
        /// </summary>
        public int GetLv4NumByOrderSN(string orderSN)
        {
            // Same as GetLv3NumByOrderSN, but it counts the rows returned for the Lv4Code column.
            return this.dal.GetFieldList("Lv4Code", " OrderSN='" + SqlValue(orderSN) + "' ").Tables[0].Rows.Count;
        }

        /// <summary>
        /// 获取订单码号码对中第lv4级的数量
        /// </summary>
        public int GetLv4NumByOrderNo(string orderNo)
        {
            return this.dal.GetFieldList("Lv4Code", " OrderNo='" + SqlValue(orderNo) + "' ").Tables[0].Rows.Count;
        }

        /// <summary>
        /// 获取订单码号码对中第lv4级的数量
        /// </summary>
        public int GetLv4NumByOrderNoAndProductCode(string orderNo, string ProductCode)
        {
            return this.dal.GetFieldList("Lv4Code", " OrderNo='" + SqlValue(orderNo) + "' and ProductCode='" + SqlValue(ProductCode) + "' ").Tables[0].Rows.Count;
        }

        /// <summary>
        /// 获取订单码号码对中第lv4级的数量
        /// </summary>
        public int GetLv4NumByOrderNoAndBatchNoAndProductCode(string orderNo, string batchNo, string ProductCode)
        {
            return this.dal.GetFieldList("Lv4Code", " OrderNo='" + SqlValue(orderNo) + "' and  BatchNo='" + SqlValue(batchNo) + "' and ProductCode='" + SqlValue(ProductCode) + "' ").Tables[0].Rows.Count;
        }

        /// <summary>
        /// 获取订单码号码对中第lv4级的数量
        /// </summary>
        public int GetLv4NumByOrderNoAndBatchNoAndProductCodeAndStrWhere(string orderNo, string batchNo, string ProductCode, string strWhere)
        {
            // Lv4Code counterpart of GetLv3NumByOrderNoAndBatchNoAndProductCodeAndStrWhere;
            // strWhere is appended after " and " unescaped and must be a full condition.
            return this.dal.GetFieldList("Lv4Code", " OrderNo='" + SqlValue(orderNo) + "' and  BatchNo='" + SqlValue(batchNo) + "' and ProductCode='" + SqlValue(ProductCode) + "' and "+strWhere).Tables[0].Rows.Count;
        }

        /// <summary>
        /// Counts the records whose Lv3Code equals the escaped value, using GetRecordCount rather
        /// than counting rows from a field list.
        /// </summary>
        public int GetNumByLv3Code(string data)
        {
            return this.dal.GetRecordCount("Lv3Code = '" + SqlValue(data) + "'");
        }

        /// <summary>
        /// Counts the records whose Lv4Code equals the escaped value.
        /// </summary>
        public int GetNumByLv4Code(string data) 
        {
            return this.dal.GetRecordCount("Lv4Code = '" + SqlValue(data) + "'");
        }
        /// <summary>
        /// 获取记录数
        /// </summary>
        public int GetNumByOrderSN(string orderSN)
        {
            // Record count for one OrderSN taken from GetRecordCount. The GetLv3Num and GetLv4Num
            // methods instead count the rows of a field query.
            return this.dal.GetRecordCount(" OrderSN='" + SqlValue(orderSN) + "' ");
        }

        /// <summary>
        /// 获取记录数
        /// </summary>
        public int GetNumByOrderNo(string orderNo)
        {
            return this.dal.GetRecordCount(" OrderNo='" + SqlValue(orderNo) + "' ");
        }

        /// <summary>
        /// 获取记录数
        /// </summary>
        public int GetNumByOrderNoAndProductCode(string orderNo, string ProductCode)
        {
            return this.dal.GetRecordCount(" OrderNo='" + SqlValue(orderNo) + "' and ProductCode='" + SqlValue(ProductCode) + "' ");
        }

        /// <summary>
        /// 获取记录数
        /// </summary>
        public int GetNumByOrderNoAndBatchNoAndProductCode(string orderNo, string batchNo, string ProductCode)
        {
            return this.dal.GetRecordCount(" OrderNo='" + SqlValue(orderNo) + "' and  BatchNo='" + SqlValue(batchNo) + "' and ProductCode='" + SqlValue(ProductCode) + "' ");
        }

        /// <summary>
        /// 获取记录数
        /// </summary>
        public int GetNumByOrderNoAndBatchNoAndProductCodeAndStrWhere(string orderNo, string batchNo, string ProductCode, string strWhere)
        {
            // Like GetNumByOrderNoAndBatchNoAndProductCode, with strWhere appended raw after " and
            // "; an empty strWhere leaves the condition ending in and.
            return this.dal.GetRecordCount(" OrderNo='" + SqlValue(orderNo) + "' and  BatchNo='" + SqlValue(batchNo) + "' and ProductCode='" + SqlValue(ProductCode) + "' and "+strWhere);
        }

        /// <summary>
        /// true becomes HandleState =1 and false becomes HandleState =0, so the column is compared
        /// as an integer flag.
        /// </summary>
        public int GetNumByHandleState(bool state)
        {
            return this.dal.GetRecordCount(" HandleState =" + (state == true ? 1 : 0));
        }

        /// <summary>
        /// Same 1/0 mapping as GetNumByHandleState, applied to UpLoadState.
        /// </summary>
        public int GetNumByUpLoadState(bool state)
        {
            return this.dal.GetRecordCount(" UpLoadState=" + (state == true ? 1 : 0));
        }


        /// <summary>
        /// 获取记录数
        /// </summary>
        public int GetNumByOrderSNAndUpLoadState(string orderSN,bool state)
        {
            // Combines the escaped OrderSN with the 1/0 upload flag. For example, ("S1", false)
            // builds " OrderSN='S1' and UpLoadState=0".
            return this.dal.GetRecordCount(" OrderSN='" + SqlValue(orderSN) + "' and UpLoadState=" + (state == true ? 1 : 0));
        }
        /// <summary>
        /// 从码号码对表中查找第3级码从订单码
        /// </summary>
        public string[] Get_Lv3Code_FromOrderSN(string orderSN)
        {
            // A StringBuilder holding one condition: rows whose OrderSN matches the escaped value.
            System.Text.StringBuilder strWhere = new System.Text.StringBuilder();
            strWhere.Append(" OrderSN='" + SqlValue(orderSN) + "' ");

            DataTable dt = this.dal.GetFieldList("Lv3Code", strWhere.ToString()).Tables[0];
            // Stays null when no row matches, so callers must check for null rather than an empty
            // array.
            string[] strReturn = null;
            if (dt.Rows.Count > 0)
            {
                strReturn = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Reads the Lv3Code column by name from each row and converts it with
                    // ToString, so the array follows the row order of the returned table.
                    strReturn[i] = dt.Rows[i]["Lv3Code"].ToString();
                }
            }
            return strReturn;
        }
        /// <summary>
        /// 获取第lv3个数与比率不同的，并且订单SN的lv3码记录
        /// </summary>
        public string[] Get_Lv3Code_FromOrderSN(string orderSN, int ratio)
        {
            System.Text.StringBuilder strWhere = new System.Text.StringBuilder();
            strWhere.Append(" OrderSN='" + SqlValue(orderSN) + "' ");
            // The subquery selects, within the same OrderSN, the Lv4Code values whose group size
            // differs from ratio. The outer condition then keeps every row of the order whose
            // Lv4Code is in that set.
            strWhere.Append(" and Lv4Code in (select Lv4Code from SC_Lv3Lv4Table where  OrderSN='" + SqlValue(orderSN) + "'");
            // Worked case for ratio 4: if one Lv4Code has 3 rows in the order, count 3 != 4, so
            // the Lv3Codes of all 3 rows are returned, while Lv4Codes with exactly 4 rows are left
            // out.
            strWhere.Append("  group by Lv4Code having Count(1)!=" + ratio.ToString() + ")");
            DataTable dt = this.dal.GetFieldList("Lv3Code", strWhere.ToString()).Tables[0];
            // null when every Lv4Code in the order has exactly ratio rows, or when the order has
            // no rows at all.
            string[] returnLv3Code = null;
            if (dt.Rows.Count > 0)
            {
                returnLv3Code = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    returnLv3Code[i] = dt.Rows[i]["Lv3Code"].ToString();
                }
            }
            return returnLv3Code;
        }
        /// <summary>
        ///获取第lv4个数与比率不同的，并且订单SN的lv4码记录
        /// </summary>
        public string[] Get_Lv4Code_FromOrderSN(string orderSN, int ratio)
        {
            System.Text.StringBuilder strWhere = new System.Text.StringBuilder();
            strWhere.Append(" OrderSN='" + SqlValue(orderSN) + "' ");
            strWhere.Append(" and Lv4Code in (select Lv4Code from SC_Lv3Lv4Table where  OrderSN='" + SqlValue(orderSN) + "'");
            strWhere.Append("  group by Lv4Code having Count(1)!=" + ratio.ToString() + ")");
            // Uses the same condition as the Lv3 overload but reads Lv4Code, so a Lv4Code appears
            // once per row. With ratio 4, a Lv4Code that has 3 rows appears 3 times in the result.
            DataTable dt = this.dal.GetFieldList("Lv4Code", strWhere.ToString()).Tables[0];
            // Stays null when no group size differs from ratio.
            string[] returnLv4Code = null;
            if (dt.Rows.Count > 0)
            {
                returnLv4Code = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    returnLv4Code[i] = dt.Rows[i]["Lv4Code"].ToString();
                }
            }
            return returnLv4Code;
        }

        /// <summary>
        /// 从码号码对表中查找重复的第3级码
        /// </summary>
        public string[] Get_RepeatedLv3Code_FromOrderSN(string orderSN)
        {
            System.Text.StringBuilder strWhere = new System.Text.StringBuilder();
            strWhere.Append(" OrderSN='" + SqlValue(orderSN) + "' ");
            // The subquery finds the Lv3Code values that occur more than once within this OrderSN.
            // The outer condition then returns every row carrying one of them.
            strWhere.Append(" and Lv3Code in (select Lv3Code from SC_Lv3Lv4Table where  OrderSN='" + SqlValue(orderSN) + "'");
            // Every occurrence is returned, so a Lv3Code found twice in the order appears twice in
            // the array.
            strWhere.Append("  group by Lv3Code having Count(1)>1)");
            DataTable dt = this.dal.GetFieldList("Lv3Code", strWhere.ToString()).Tables[0];
            string[] strReturn = null;
            if (dt.Rows.Count > 0)
            {
                strReturn = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    strReturn[i] = dt.Rows[i]["Lv3Code"].ToString();
                }
            }
            return strReturn;
        }

        /// <summary>
        /// 通过lv4获取对应的lv3
        /// </summary>
        /// <param name="lv4Code"></param>
        /// <returns></returns>
        public string[] Get_Lv3Code_FromLv4Code(string lv4Code)
        {
            // Returns all Lv3Codes paired with the given Lv4Code, one per row, or null when there
            // are none.
            DataTable tb = this.dal.GetFieldList("Lv3Code", "Lv4Code='" + SqlValue(lv4Code) + "'").Tables[0];
            string[] strReturn = null;
            if (tb.Rows.Count > 0)
            {
                strReturn = new string[tb.Rows.Count];
                for (int i = 0; i < tb.Rows.Count; i++)
                {
                    strReturn[i] = tb.Rows[i]["Lv3Code"].ToString();
                }
            }
            return strReturn;
        }

        /// <summary>
        /// Same as Get_Lv3Code_FromLv4Code, but the caller supplies the whole raw condition; the
        /// result is null when no row matches.
        /// </summary>
        public string[] Get_Lv3Code_FromStrWhere(string strWhere)
        {
            DataTable tb = this.dal.GetFieldList("Lv3Code", strWhere).Tables[0];
            string[] strReturn = null;
            if (tb.Rows.Count > 0)
            {
                strReturn = new string[tb.Rows.Count];
                for (int i = 0; i < tb.Rows.Count; i++)
                {
                    strReturn[i] = tb.Rows[i]["Lv3Code"].ToString();
                }
            }
            return strReturn;
        }

        /// <summary>
        /// 通过lv3获取对应的lv4
        /// </summary>
        /// <param name="lv3Code"></param>
        /// <returns></returns>
        public string[] Get_Lv4Code_FromLv3Code(string lv3Code)
        {
            // Returns the Lv4Codes paired with the given Lv3Code, one per matching row, or null
            // when there are none.
            DataTable tb = this.dal.GetFieldList("Lv4Code", "Lv3Code='" + SqlValue(lv3Code) + "'").Tables[0];
            string[] strReturn = null;
            if (tb.Rows.Count > 0)
            {
                strReturn = new string[tb.Rows.Count];
                for (int i = 0; i < tb.Rows.Count; i++)
                {
                    strReturn[i] = tb.Rows[i]["Lv4Code"].ToString();
                }
            }
            return strReturn;
        }

        /// <summary>
        /// Reads the Lv4Code column for a caller-supplied raw condition; the result is null when no
        /// row matches.
        /// </summary>
        public string[] Get_Lv4Code_FromStrWhere(string strWhere)
        {
            DataTable tb = this.dal.GetFieldList("Lv4Code", strWhere).Tables[0];
            string[] strReturn = null;
            if (tb.Rows.Count > 0)
            {
                strReturn = new string[tb.Rows.Count];
                for (int i = 0; i < tb.Rows.Count; i++)
                {
                    strReturn[i] = tb.Rows[i]["Lv4Code"].ToString();
                }
            }
            return strReturn;
        }

        /// <summary>
        /// Loads the full rows matching the Lv3Code but converts only the first one, so when there
        /// are duplicates, which model is returned depends on the data layer's row order.
        /// </summary>
        public Traceability.Model.SC_Lv3Lv4Table GetCodeModels_FromLv3Code(string lv3Code)
        {
            Traceability.Model.SC_Lv3Lv4Table returnModel = null;
            string strWhere = " Lv3Code='" + SqlValue(lv3Code) + "'";
            DataTable tb = this.dal.GetList(strWhere).Tables[0];
            if (tb != null && tb.Rows.Count > 0)
            {
                // DataRowToModel may itself return null, so a null result can mean either no
                // matching row or a row that could not be converted.
                returnModel = this.dal.DataRowToModel(tb.Rows[0]);
            }
            return returnModel;
        }

        /// <summary>
        /// Lv4Code counterpart of GetCodeModels_FromLv3Code; only the first matching row is turned
        /// into a model.
        /// </summary>
        public Traceability.Model.SC_Lv3Lv4Table GetCodeModels_FromLv4Code(string lv4Code)
        {
            Traceability.Model.SC_Lv3Lv4Table returnModel = null;
            string strWhere = " Lv4Code='" + SqlValue(lv4Code) + "'";
            DataTable tb = this.dal.GetList(strWhere).Tables[0];
            if (tb != null && tb.Rows.Count > 0)
            {
                returnModel = this.dal.DataRowToModel(tb.Rows[0]);
            }
            return returnModel;
        }

        /// <summary>
        /// Raw-condition version of the two model lookups: it returns the first matching row as a
        /// model, or null when the table is empty.
        /// </summary>
        public Traceability.Model.SC_Lv3Lv4Table GetCodeModels_FromStrWhere(string strWhere)
        {
            Traceability.Model.SC_Lv3Lv4Table returnModel = null;
            DataTable tb = this.dal.GetList(strWhere).Tables[0];
            if (tb != null && tb.Rows.Count > 0)
            {
                returnModel = this.dal.DataRowToModel(tb.Rows[0]);
            }
            return returnModel;
        }

        #endregion  BasicMethod
    }
}
