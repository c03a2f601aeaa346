/*
 * Business layer for a table that pairs level-one codes with level-two codes. Each row also
 * carries order, batch, product, handle-state, upload-state and other-attribute fields, as the
 * conditions here show. Every public method either forwards to the data access object in dal or
 * first builds a SQL condition string, escaping each quoted value with SqlEscape. That text then
 * goes to a data layer call such as DeleteByStrWhere, GetRecordCount, GetFieldList or GetList.
 * Counting methods return row counts of the result, and lookup methods turn the first table of the
 * returned DataSet into string arrays or models, returning null rather than an empty array when
 * nothing matches. Methods that take strWhere put it into the SQL text as given, so it must be a
 * complete condition.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Traceability.Model;

namespace Traceability.BLL
{
    /// <summary>
    /// SC_Lv1Lv2Table
    /// </summary>
    public class SC_Lv1Lv2Table
    {
        /// <summary>
        /// Data access object behind every method of this class; the initializer gives it a value
        /// and the constructor assigns it again, so it is never null once an instance exists. All
        /// the condition strings built below are handed to it.
        /// </summary>
        private readonly Traceability.DAL.Base.SC_Lv1Lv2Table dal = new DAL.Sqlite.SC_Lv1Lv2Table();

        /// <summary>
        /// Chooses the data access object from the database type; every branch, default included,
        /// assigns dal, so it is set before any other method can run.
        /// </summary>
        public SC_Lv1Lv2Table(DBType type)
        {
            switch (type)
            {
                case DBType.Sqlite:
                    dal = new DAL.Sqlite.SC_Lv1Lv2Table();
                    break;
                case DBType.MySql:
                    dal = new DAL.Sqlite.SC_Lv1Lv2Table();
                    break;
                case DBType.MSSql:
                    dal = new DAL.Sqlite.SC_Lv1Lv2Table();
                    break;
                default:
                    dal = new DAL.Sqlite.SC_Lv1Lv2Table();
                    break;
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlEscape(string value)
        {
            // Doubles each single quote so a value can sit inside a '...' SQL literal without
            // closing it early; for example AB'C becomes AB''C, giving Lv1Code='AB''C'. Null comes
            // back as null, and C# concatenation turns that into nothing, so a null code yields
            // the literal ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Traceability.Model.SC_Lv1Lv2Table model)
        {
            // The result is whatever the data layer reports; the model is not checked here.
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Traceability.Model.SC_Lv1Lv2Table model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除数据表数据
        /// </summary>
        public bool Delete()
        {
            // Takes no condition, so which rows go is decided entirely by the data layer.
            return dal.Delete();
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Traceability.Model.SC_Lv1Lv2Table GetModel()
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
        /// 获得数据列表
        /// </summary>
        public List<Traceability.Model.SC_Lv1Lv2Table> GetModelList(string strWhere)
        {
            // Only the first table of the DataSet is read; if GetList returned a DataSet with no
            // tables, the indexer would throw.
            DataSet ds = dal.GetList(strWhere);
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Traceability.Model.SC_Lv1Lv2Table> DataTableToList(DataTable dt)
        {
            // Builds one model per row in row order. Rows that DataRowToModel maps to null are
            // left out, so the list can be shorter than the table. For a table with no rows it is
            // empty, never null.
            List<Traceability.Model.SC_Lv1Lv2Table> modelList = new List<Traceability.Model.SC_Lv1Lv2Table>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Traceability.Model.SC_Lv1Lv2Table model;
                for (int n = 0; n < rowsCount; n++)
                {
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
        /// 获得数据列表
        /// </summary>
        public DataSet GetAllList()
        {
            // Asks GetList for all rows by passing an empty condition string rather than null.
            return GetList("");
        }

        /// <summary>
        /// 获得数据条数
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            // strWhere is forwarded unchanged; this counts whole records, unlike the GetLv1Num and
            // GetLv2Num methods below.
            return dal.GetRecordCount(strWhere);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // startIndex and endIndex are passed on unchanged; how they bound the page is set by
            // the data layer.
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }

        /// <summary>
        /// 根据订单批次编码删除所有相关联数据项
        /// </summary>
        public bool DeleteByOrderSN(string orderSN)
        {
            // Builds a condition padded with spaces on both sides; for orderSN S1 the text is "
            // OrderSN='S1' ".
            return dal.DeleteByStrWhere(" OrderSN='" + SqlEscape(orderSN) + "' ");
        }

        /// <summary>
        /// 根据订单号删除所有相关联数据项
        /// </summary>
        public bool DeleteByOrderNo(string orderNo)
        {
            return dal.DeleteByStrWhere(" OrderNo='" + SqlEscape(orderNo) + "' ");
        }

        /// <summary>
        /// 根据订单号 产品代码删除所有相关联数据项
        /// </summary>
        public bool DeleteByOrderNoAndProductCode(string orderNo, string ProductCode)
        {
            // Each value is escaped separately and the two comparisons are joined with and, so a
            // row is deleted only when both order number and product code match.
            return dal.DeleteByStrWhere(" OrderNo='" + SqlEscape(orderNo) + "' and ProductCode='" + SqlEscape(ProductCode) + "'");
        }

        /// <summary>
        /// 根据订单号 批次号 产品代码删除所有相关联数据项
        /// </summary>
        public bool DeleteByOrderNoAndBatchNoAndProductCode(string orderNo, string batchNo, string ProductCode)
        {
            // All three escaped comparisons must hold for a row to be deleted.
            return dal.DeleteByStrWhere(" OrderNo='" + SqlEscape(orderNo) + "' and BatchNo='" + SqlEscape(batchNo) + "' and ProductCode='" + SqlEscape(ProductCode) + "'");
        }

        /// <summary>
        /// 根据一级码和二级码删除所有相关联数据项
        /// </summary>
        public bool DeleteByLv1CodeAndLv2Code(string lv1Code, string lv2Code)
        {
            return dal.DeleteByStrWhere(" Lv1Code='" + SqlEscape(lv1Code) + "' and Lv2Code='" + SqlEscape(lv2Code) + "'");
        }

        /// <summary>
        /// 根据一级码删除所有相关联数据项
        /// </summary>
        public bool DeleteByLv1CodeList(List<string> list)
        {
            // Builds an IN list of quoted, escaped codes; the first item has no leading comma and
            // each later one does. For the codes A and B'C the text is " Lv1Code in ('A','B''C'
            // )". For an empty list it is " Lv1Code in ( )", with nothing between the parentheses.
            StringBuilder str = new StringBuilder();
            str.Append(" Lv1Code in (");
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    str.Append("'" + SqlEscape(list[i]) + "'");
                }
                else
                {
                    str.Append(",'" + SqlEscape(list[i]) + "'");
                }
            }
            str.Append(" )");
            return dal.DeleteByStrWhere(str.ToString());
        }

        /// <summary>
        /// 根据二级码删除所有相关联数据项
        /// </summary>
        public bool DeleteByLv2CodeList(List<string> list)
        {
            // Same IN-list construction as DeleteByLv1CodeList, over the Lv2Code column.
            StringBuilder str = new StringBuilder();
            str.Append(" Lv2Code in (");
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    str.Append("'" + SqlEscape(list[i]) + "'");
                }
                else
                {
                    str.Append(",'" + SqlEscape(list[i]) + "'");
                }
            }
            str.Append(" )");
            return dal.DeleteByStrWhere(str.ToString());
        }

        /// <summary>
        /// 根据一级码删除所有相关联数据项
        /// </summary>
        public bool DeleteByLv1Code(string code)
        {
            // The builder holds a single appended piece; code X gives " Lv1Code ='X'".
            StringBuilder str = new StringBuilder();
            str.Append(" Lv1Code ='" + SqlEscape(code) + "'");
            return dal.DeleteByStrWhere(str.ToString());
        }

        /// <summary>
        /// 根据二级码删除所有相关联数据项
        /// </summary>
        public bool DeleteByLv2Code(string code)
        {
            // Single-code delete over Lv2Code, built the same way as DeleteByLv1Code.
            StringBuilder str = new StringBuilder();
            str.Append(" Lv2Code ='" + SqlEscape(code) + "'");
            return dal.DeleteByStrWhere(str.ToString());
        }

        /// <summary>
        /// 根据 暂存状态 删除所有相关数据项
        /// </summary>
        public bool DeleteByHandleState(bool state)
        {
            StringBuilder str = new StringBuilder();
            // The bool is written as the integer 1 or 0, so true gives " HandleState=1"; the
            // column is compared with a number, not a quoted string.
            str.Append(" HandleState=" + (state == true ? 1 : 0));
            return dal.DeleteByStrWhere(str.ToString());
        }

        /// <summary>
        /// 根据 上传状态 删除所有相关数据项
        /// </summary>
        public bool DeleteByUpLoadState(bool state)
        {
            StringBuilder str = new StringBuilder();
            // Same 1/0 mapping as DeleteByHandleState, applied to UpLoadState.
            str.Append(" UpLoadState=" + (state == true ? 1 : 0));
            return dal.DeleteByStrWhere(str.ToString());
        }

        /// <summary>
        /// 根据查询条件删除
        /// </summary>
        public bool DeleteByStrWhere(string strWhere)
        {
            // The condition is passed on unchanged, with no escaping here; any quoted values
            // inside it must already be escaped by the caller.
            return dal.DeleteByStrWhere(strWhere);
        }

        /// <summary>
        /// 更新model相关数据
        /// </summary>
        public bool UpdateModelByField(Traceability.Model.SC_Lv1Lv2Table model, string[] fieldList)
        {
            // fieldList names which fields of the model are written; which row is matched is
            // decided by the data layer.
            return dal.UpdateModelByField(model, fieldList);
        }

        /// <summary>
        /// 更新新的一级码 根据旧的
        /// </summary>
        public bool UpdateLv1Code(string newCode, string oldCode)
        {
            // Passes the column name and the new and old codes straight to UpdateField; SqlEscape
            // is not applied to either code here.
            return dal.UpdateField("Lv1Code", newCode, oldCode);
        }
        /// <summary>
        /// 更新新的一级码 根据旧的
        /// </summary>
        public bool UpdateLv1Code(string newCode, string oldCode, string strWhere)
        {
            // Same as the two-argument overload, with strWhere forwarded as an extra condition.
            return dal.UpdateField("Lv1Code", newCode, oldCode, strWhere);
        }
        /// <summary>
        /// 更新新的二级码 根据旧的
        /// </summary>
        public bool UpdateLv2Code(string newCode, string oldCode)
        {
            return dal.UpdateField("Lv2Code", newCode, oldCode);
        }
        /// <summary>
        /// 更新新的二级码 根据旧的
        /// </summary>
        public bool UpdateLv2Code(string newCode, string oldCode, string strWhere)
        {
            return dal.UpdateField("Lv2Code", newCode, oldCode, strWhere);
        }

        /// <summary>
        /// 更新默认一级码 根据查询条件
        /// </summary>
        public bool UpdateDefaultLv1Code(string defaultCode, string strWhere)
        {
            // Writes defaultCode into Lv1Code for every row matching strWhere, with no old-code
            // comparison as in UpdateLv1Code.
            return dal.UpdateFieldByStrWhere("Lv1Code", defaultCode, strWhere);
        }

        /// <summary>
        /// 更新默认二级码 根据查询条件
        /// </summary>
        public bool UpdateDefaultLv2Code(string defaultCode, string strWhere)
        {
            // Lv2Code counterpart of UpdateDefaultLv1Code.
            return dal.UpdateFieldByStrWhere("Lv2Code", defaultCode, strWhere);
        }

        /// <summary>
        /// 更新 暂存状态 根据一级码
        /// </summary>
        public bool UpdateHandleStateByLv1Code(bool state, List<string> list)
        {
            StringBuilder str = new StringBuilder();
            // Builds the IN list with no leading space, e.g. "Lv1Code in ('A','B' )" for A and B.
            // The bool goes to UpdateHandleState as it is, not mapped to 1 or 0 here.
            str.Append("Lv1Code in (");
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    str.Append("'" + SqlEscape(list[i]) + "'");
                }
                else
                {
                    str.Append(",'" + SqlEscape(list[i]) + "'");
                }
            }
            str.Append(" )");
            return dal.UpdateHandleState(state, str.ToString());
        }

        /// <summary>
        /// 更新 暂存状态 根据二级码
        /// </summary>
        public bool UpdateHandleStateByLv2Code(bool state, List<string> list)
        {
            StringBuilder str = new StringBuilder();
            // Same list construction as UpdateHandleStateByLv1Code, over Lv2Code.
            str.Append("Lv2Code in (");
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    str.Append("'" + SqlEscape(list[i]) + "'");
                }
                else
                {
                    str.Append(",'" + SqlEscape(list[i]) + "'");
                }
            }
            str.Append(" )");
            return dal.UpdateHandleState(state, str.ToString());
        }

        /// <summary>
        /// 更新 上传状态 根据一级码
        /// </summary>
        public bool UpdateUpLoadStateByLv1Code(bool state, List<string> list)
        {
            // Same IN list as UpdateHandleStateByLv1Code; only the data layer call differs,
            // setting the upload state instead.
            StringBuilder str = new StringBuilder();
            str.Append("Lv1Code in (");
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    str.Append("'" + SqlEscape(list[i]) + "'");
                }
                else
                {
                    str.Append(",'" + SqlEscape(list[i]) + "'");
                }
            }
            str.Append(" )");
            return dal.UpdateUpLoadState(state, str.ToString());
        }

        /// <summary>
        /// 更新 上传状态 根据二级码
        /// </summary>
        public bool UpdateUpLoadStateByLv2Code(bool state, List<string> list)
        {
            // Lv2Code version of the upload-state update, with the same list construction.
            StringBuilder str = new StringBuilder();
            str.Append("Lv2Code in (");
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    str.Append("'" + SqlEscape(list[i]) + "'");
                }
                else
                {
                    str.Append(",'" + SqlEscape(list[i]) + "'");
                }
            }
            str.Append(" )");
            return dal.UpdateUpLoadState(state, str.ToString());
        }

        /// <summary>
        /// 更新 其它属性 根据一级码
        /// </summary>
        public bool UpdateOtherAttributeByLv1Code(string value, string lv1Code)
        {
            // The condition has no surrounding spaces, e.g. "Lv1Code='X'". The new attribute text
            // in value goes to the data layer without escaping here.
            return dal.UpdateOtherAttribute(value, "Lv1Code='" + SqlEscape(lv1Code) + "'");
        }

        /// <summary>
        /// 更新 其它属性 根据二级码
        /// </summary>
        public bool UpdateOtherAttributeByLv2Code(string value, string lv2Code)
        {
            return dal.UpdateOtherAttribute(value, "Lv2Code='" + SqlEscape(lv2Code) + "'");
        }

        /// <summary>
        /// 更新 其它属性 根据一级码
        /// </summary>
        public bool UpdateOtherAttributeByLv1Code(string value, string[] listCode)
        {
            // Array overload; it closes the list with ")" instead of " )", giving "Lv1Code in
            // ('A','B')" for A and B. An empty array gives "Lv1Code in ()".
            StringBuilder str = new StringBuilder();
            str.Append("Lv1Code in (");
            for (int i = 0; i < listCode.Length; i++)
            {
                if (i == 0)
                {
                    str.Append("'" + SqlEscape(listCode[i]) + "'");
                }
                else
                {
                    str.Append(",'" + SqlEscape(listCode[i]) + "'");
                }
            }
            str.Append(")");
            return dal.UpdateOtherAttribute(value, str.ToString());
        }

        /// <summary>
        /// 更新 其它属性 根据二级码
        /// </summary>
        public bool UpdateOtherAttributeByLv2Code(string value, string[] listCode)
        {
            // Lv2Code counterpart of the array overload above, with the same closing ")".
            StringBuilder str = new StringBuilder();
            str.Append("Lv2Code in (");
            for (int i = 0; i < listCode.Length; i++)
            {
                if (i == 0)
                {
                    str.Append("'" + SqlEscape(listCode[i]) + "'");
                }
                else
                {
                    str.Append(",'" + SqlEscape(listCode[i]) + "'");
                }
            }
            str.Append(")");
            return dal.UpdateOtherAttribute(value, str.ToString());
        }



        /// <summary>
        /// 获得一级码数量 根据查询条件
        /// </summary>
        public int GetLv1NumByStrWhere(string strWhere)
        {
            // The count is the number of rows in the table that GetFieldList returns for Lv1Code,
            // taken from Rows.Count rather than from a SQL COUNT.
            return dal.GetFieldList("Lv1Code", strWhere).Tables[0].Rows.Count;
        }

        /// <summary>
        /// 获得一级码数量 根据订单批次编码
        /// </summary>
        public int GetLv1NumByOrderSN(string orderSN)
        {
            // Same row count as above, filtered by the escaped order code.
            return dal.GetFieldList("Lv1Code", " OrderSN='" + SqlEscape(orderSN) + "' ").Tables[0].Rows.Count;
        }

        /// <summary>
        /// 获得一级码数量 根据订单批次编码，进一步验证集合 一级码数量
        /// </summary>
        public int GetLv1NumByOrderSN(string orderSN, int PackageNumbers)
        {
            // Counts the Lv1Code rows of the order whose Lv2Code occurs exactly PackageNumbers
            // times within that same order. With PackageNumbers 4, an order holding 4 rows under
            // Lv2Code X and 3 under Y yields X's rows, so 4. PackageNumbers is an int and is
            // inserted without quotes.
            return dal.GetFieldList("Lv1Code", " OrderSN='" + SqlEscape(orderSN) + "' and Lv2Code in (select Lv2Code from SC_Lv1Lv2Table where OrderSN='" + SqlEscape(orderSN) + "' group by Lv2Code having Count(1)=" + PackageNumbers + ")").Tables[0].Rows.Count;
        }

        /// <summary>
        /// 获得一级码数量 根据订单批次编码，进一步验证集合 一级码数量
        /// </summary>
        public int GetNoneLv1NumByOrderSN(string orderSN, int PackageNumbers)
        {
            // Complement of the overload above, using !=. In the same example (4 rows under X, 3
            // under Y, PackageNumbers 4) it yields the 3 rows under Y, whose group size differs
            // from the expected one.
            return dal.GetFieldList("Lv1Code", " OrderSN='" + SqlEscape(orderSN) + "' and Lv2Code in (select Lv2Code from SC_Lv1Lv2Table where OrderSN='" + SqlEscape(orderSN) + "' group by Lv2Code having Count(1)!=" + PackageNumbers + ")").Tables[0].Rows.Count;
        }

        /// <summary>
        /// 获得一级码数量 根据订单号
        /// </summary>
        public int GetLv1NumByOrderNo(string orderNo)
        {
            // Filters by order number alone; the result counts the rows of the returned field
            // list.
            return dal.GetFieldList("Lv1Code", " OrderNo='" + SqlEscape(orderNo) + "' ").Tables[0].Rows.Count;
        }

        /// <summary>
        /// 获得一级码数量 根据订单号 产品代码
        /// </summary>
        public int GetLv1NumByOrderNoAndProductCode(string orderNo, string ProductCode)
        {
            return dal.GetFieldList("Lv1Code", " OrderNo='" + SqlEscape(orderNo) + "' and ProductCode='" + SqlEscape(ProductCode) + "' ").Tables[0].Rows.Count;
        }

        /// <summary>
        /// 获得一级码数量 根据订单号 批次号 产品代码
        /// </summary>
        public int GetLv1NumByOrderNoAndBatchNoAndProductCode(string orderNo, string batchNo, string ProductCode)
        {
            return dal.GetFieldList("Lv1Code", " OrderNo='" + SqlEscape(orderNo) + "' and  BatchNo='" + SqlEscape(batchNo) + "' and ProductCode='" + SqlEscape(ProductCode) + "' ").Tables[0].Rows.Count;
        }
        /// <summary>
        /// 获得一级码数量 根据订单号 批次号 产品代码 查询条件
        /// </summary>
        public int GetLv1NumByOrderNoAndBatchNoAndProductCodeAndStrWhere(string orderNo, string batchNo, string ProductCode, string strWhere)
        {
            // strWhere is appended after a literal and with no brackets. SQL's and binds tighter
            // than or, so a strWhere of A or B makes the whole filter (the three comparisons and
            // A) or B.
            return dal.GetFieldList("Lv1Code", " OrderNo='" + SqlEscape(orderNo) + "' and  BatchNo='" + SqlEscape(batchNo) + "' and ProductCode='" + SqlEscape(ProductCode) + "' and " + strWhere).Tables[0].Rows.Count;
        }

        /// <summary>
        /// 获得二级码数量 根据查询条件
        /// </summary>
        public int GetLv2NumByStrWhere(string strWhere)
        {
            // strWhere goes to GetFieldList unchanged, and the result is the row count of the
            // returned Lv2Code list.
            return dal.GetFieldList("Lv2Code", strWhere).Tables[0].Rows.Count;
        }

        /// <summary>
        /// 获得二级码数量 根据订单批次编码
        /// </summary>
        public int GetLv2NumByOrderSN(string orderSN)
        {
            return dal.GetFieldList("Lv2Code", " OrderSN='" + SqlEscape(orderSN) + "' ").Tables[0].Rows.Count;
        }

        /// <summary>
        /// 获得二级码数量 根据订单批次编码和 查询条件
        /// </summary>
        public int GetLv2NumByOrderSNAndStrWhere(string orderSN, string strWhere)
        {
            // strWhere follows " OrderSN='S1' and " exactly as given, with the same and/or binding
            // as the methods above.
            return dal.GetFieldList("Lv2Code", " OrderSN='" + SqlEscape(orderSN) + "' and " + strWhere).Tables[0].Rows.Count;
        }

        /// <summary>
        /// 获得二级码数量 根据订单号
        /// </summary>
        public int GetLv2NumByOrderNo(string orderNo)
        {
            return dal.GetFieldList("Lv2Code", " OrderNo='" + SqlEscape(orderNo) + "' ").Tables[0].Rows.Count;
        }

        /// <summary>
        /// 获得二级码数量 根据订单号 产品代码
        /// </summary>
        public int GetLv2NumByOrderNoAndProductCode(string orderNo, string ProductCode)
        {
            return dal.GetFieldList("Lv2Code", " OrderNo='" + SqlEscape(orderNo) + "' and ProductCode='" + SqlEscape(ProductCode) + "' ").Tables[0].Rows.Count;
        }

        /// <summary>
        /// 获得二级码数量 根据订单号 批次号 产品代码
        /// </summary>
        public int GetLv2NumByOrderNoAndBatchNoAndProductCode(string orderNo, string batchNo, string ProductCode)
        {
            return dal.GetFieldList("Lv2Code", " OrderNo='" + SqlEscape(orderNo) + "' and  BatchNo='" + SqlEscape(batchNo) + "' and ProductCode='" + SqlEscape(ProductCode) + "' ").Tables[0].Rows.Count;
        }

        /// <summary>
        /// 获得二级码数量 根据订单号 批次号 产品代码 查询数据
        /// </summary>
        public int GetLv2NumByOrderNoAndBatchNoAndProductCodeAndStrWhere(string orderNo, string batchNo, string ProductCode, string strWhere)
        {
            // Same appending rule as GetLv1NumByOrderNoAndBatchNoAndProductCodeAndStrWhere,
            // reading the Lv2Code list.
            return dal.GetFieldList("Lv2Code", " OrderNo='" + SqlEscape(orderNo) + "' and  BatchNo='" + SqlEscape(batchNo) + "' and ProductCode='" + SqlEscape(ProductCode) + "' and " + strWhere).Tables[0].Rows.Count;
        }

        /// <summary>
        /// 获得数据条数 根据一级码
        /// </summary>
        public int GetNumByLv1Code(string data)
        {
            // Uses GetRecordCount, so this counts records, whereas the GetLv1Num and GetLv2Num
            // methods count the rows of a field list.
            return dal.GetRecordCount("Lv1Code = '" + SqlEscape(data) + "'");
        }

        /// <summary>
        /// 获得数据条数 根据二级码
        /// </summary>
        public int GetNumByLv2Code(string data)
        {
            return dal.GetRecordCount("Lv2Code = '" + SqlEscape(data) + "'");
        }

        /// <summary>
        /// 获得数据条数 根据订单批次编码
        /// </summary>
        public int GetNumByOrderSN(string orderSN)
        {
            return dal.GetRecordCount(" OrderSN='" + SqlEscape(orderSN) + "' ");
        }

        /// <summary>
        /// 获得数据条数 根据订单号
        /// </summary>
        public int GetNumByOrderNo(string orderNo)
        {
            return dal.GetRecordCount(" OrderNo='" + SqlEscape(orderNo) + "' ");
        }

        /// <summary>
        /// 获得数据条数 根据订单号 产品代码
        /// </summary>
        public int GetNumByOrderNoAndProductCode(string orderNo, string ProductCode)
        {
            return dal.GetRecordCount(" OrderNo='" + SqlEscape(orderNo) + "' and ProductCode='" + SqlEscape(ProductCode) + "' ");
        }

        /// <summary>
        /// 获得数据条数 根据订单号 批次号 产品代码
        /// </summary>
        public int GetNumByOrderNoAndBatchNoAndProductCode(string orderNo, string batchNo, string ProductCode)
        {
            return dal.GetRecordCount(" OrderNo='" + SqlEscape(orderNo) + "' and  BatchNo='" + SqlEscape(batchNo) + "' and ProductCode='" + SqlEscape(ProductCode) + "' ");
        }

        /// <summary>
        /// 获得数据条数 根据订单号 批次号 产品代码 查询条件
        /// </summary>
        public int GetNumByOrderNoAndBatchNoAndProductCodeAndStrWhere(string orderNo, string batchNo, string ProductCode, string strWhere)
        {
            // strWhere is appended after and without brackets, as in the field-list variants.
            return dal.GetRecordCount(" OrderNo='" + SqlEscape(orderNo) + "' and  BatchNo='" + SqlEscape(batchNo) + "' and ProductCode='" + SqlEscape(ProductCode) + "' and " + strWhere);
        }

        /// <summary>
        /// 获得数据条数 根据暂存状态
        /// </summary>
        public int GetNumByHandleState(bool state)
        {
            // true counts rows with HandleState 1, false those with 0.
            return dal.GetRecordCount(" HandleState =" + (state == true ? 1 : 0));
        }

        /// <summary>
        /// 获得数据条数 根据上传状态
        /// </summary>
        public int GetNumByUpLoadState(bool state)
        {
            return dal.GetRecordCount(" UpLoadState=" + (state == true ? 1 : 0));
        }

        /// <summary>
        /// 获得数据条数 根据订单批次编码 上传状态
        /// </summary>
        public int GetNumByOrderSNAndUpLoadState(string orderSN, bool state)
        {
            // Combines the escaped order code with the 1/0 state; for S1 and false the text is "
            // OrderSN='S1' and UpLoadState=0".
            return dal.GetRecordCount(" OrderSN='"+SqlEscape(orderSN)+"' and UpLoadState=" + (state == true ? 1 : 0));
        }

        /// <summary>
        /// 获取一级码 根据订单批次编码
        /// </summary>
        public string[] Get_Lv1Code_FromOrderSN(string orderSN)
        {
            // Collects the Lv1Code column of the order's field list into an array, keeping row
            // order.
            StringBuilder strWhere = new StringBuilder();
            strWhere.Append(" OrderSN='" + SqlEscape(orderSN) + "' ");
            DataTable dataTable = dal.GetFieldList("Lv1Code", strWhere.ToString()).Tables[0];
            // Stays null when no row matches, so callers get null rather than an empty array and
            // must check before reading Length.
            string[] lv1CodeArr = null;
            if (dataTable.Rows.Count > 0)
            {
                lv1CodeArr = new string[dataTable.Rows.Count];
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    lv1CodeArr[i] = dataTable.Rows[i]["Lv1Code"].ToString();
                }
            }
            return lv1CodeArr;
        }

        /// <summary>
        /// 获取一级码 根据订单批次编码 进一步验证
        /// </summary>
        public string[] Get_Lv1Code_FromOrderSN(string orderSN, int ratio)
        {
            StringBuilder strWhere = new StringBuilder();
            strWhere.Append(" OrderSN='" + SqlEscape(orderSN) + "' ");
            // Keeps only rows whose Lv2Code occurs a number of times other than ratio within this
            // order. With ratio 4 and Lv2Code groups of 4 and 3 rows, only the Lv1Codes under the
            // group of 3 are returned.
            strWhere.Append(" and Lv2Code in (select Lv2Code from SC_Lv1Lv2Table where  OrderSN='" + SqlEscape(orderSN) + "'");
            strWhere.Append("  group by Lv2Code having Count(1)!=" + ratio + ")");
            DataTable dataTable = dal.GetFieldList("Lv1Code", strWhere.ToString()).Tables[0];
            string[] lv1CodeArr = null;
            if (dataTable.Rows.Count > 0)
            {
                lv1CodeArr = new string[dataTable.Rows.Count];
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    lv1CodeArr[i] = dataTable.Rows[i]["Lv1Code"].ToString();
                }
            }
            return lv1CodeArr;
        }

        /// <summary>
        /// 获取二级码 根据订单批次编码
        /// </summary>
        public string[] Get_Lv2Code_FromOrderSN(string orderSN)
        {
            // Same collection as the Lv1Code lookup by order, reading the Lv2Code column.
            StringBuilder strWhere = new StringBuilder();
            strWhere.Append(" OrderSN='" + SqlEscape(orderSN) + "' ");
            DataTable dataTable = dal.GetFieldList("Lv2Code", strWhere.ToString()).Tables[0];
            string[] lv2CodeArr = null;
            if (dataTable.Rows.Count > 0)
            {
                lv2CodeArr = new string[dataTable.Rows.Count];
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    lv2CodeArr[i] = dataTable.Rows[i]["Lv2Code"].ToString();
                }
            }
            return lv2CodeArr;
        }

        /// <summary>
        /// 获取二级码 根据订单批次编码和 进一步验证
        /// </summary>
        public string[] Get_Lv2Code_FromOrderSN(string orderSN, int ratio)
        {
            StringBuilder strWhere = new StringBuilder();
            strWhere.Append(" OrderSN='" + SqlEscape(orderSN) + "' ");
            strWhere.Append(" and Lv2Code in (select Lv2Code from SC_Lv1Lv2Table where  OrderSN='" + SqlEscape(orderSN) + "'");
            strWhere.Append("  group by Lv2Code having Count(1)!=" + ratio + ")");
            // Same group-size filter as the Lv1Code overload, reading the Lv2Code column of the
            // matching rows.
            DataTable dataTable = dal.GetFieldList("Lv2Code", strWhere.ToString()).Tables[0];
            string[] lv2CodeArr = null;
            if (dataTable.Rows.Count > 0)
            {
                lv2CodeArr = new string[dataTable.Rows.Count];
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    lv2CodeArr[i] = dataTable.Rows[i]["Lv2Code"].ToString();
                }
            }
            return lv2CodeArr;
        }

        /// <summary>
        /// 获取重复一级码 根据订单批次编码和 进一步验证
        /// </summary>
        public string[] Get_RepeatedLv1Code_FromOrderSN(string orderSN)
        {
            StringBuilder strWhere = new StringBuilder();
            strWhere.Append(" OrderSN='" + SqlEscape(orderSN) + "' ");
            strWhere.Append(" and Lv1Code in (select Lv1Code from SC_Lv1Lv2Table where  OrderSN='" + SqlEscape(orderSN) + "'");
            // Selects rows of the order whose Lv1Code occurs more than once within that order.
            // With code A in 2 rows and B in 1, only A's rows match.
            strWhere.Append("  group by Lv1Code having Count(1)>1)");
            DataTable dataTable = dal.GetFieldList("Lv1Code", strWhere.ToString()).Tables[0];
            string[] lv1CodeArr = null;
            if (dataTable.Rows.Count > 0)
            {
                lv1CodeArr = new string[dataTable.Rows.Count];
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    lv1CodeArr[i] = dataTable.Rows[i]["Lv1Code"].ToString();
                }
            }
            return lv1CodeArr;
        }

        /// <summary>
        /// 获取一级码 根据 二级码
        /// </summary>
        public string[] Get_Lv1Code_FromLv2Code(string lv2Code)
        {
            // Returns the Lv1Codes of rows carrying the given Lv2Code, or null when there are
            // none.
            DataTable dataTable = dal.GetFieldList("Lv1Code", "Lv2Code='" + SqlEscape(lv2Code) + "'").Tables[0];
            string[] lv1CodeArr = null;
            if (dataTable.Rows.Count > 0)
            {
                lv1CodeArr = new string[dataTable.Rows.Count];
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    lv1CodeArr[i] = dataTable.Rows[i]["Lv1Code"].ToString();
                }
            }
            return lv1CodeArr;
        }

        /// <summary>
        /// 获取一级码 根据 查询条件
        /// </summary>
        public string[] Get_Lv1Code_FromStrWhere(string strWhere)
        {
            // strWhere reaches GetFieldList unchanged; the result is null when no row comes back.
            DataTable dataTable = dal.GetFieldList("Lv1Code", strWhere).Tables[0];
            string[] lv1CodeArr = null;
            if (dataTable.Rows.Count > 0)
            {
                lv1CodeArr = new string[dataTable.Rows.Count];
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    lv1CodeArr[i] = dataTable.Rows[i]["Lv1Code"].ToString();
                }
            }
            return lv1CodeArr;
        }

        /// <summary>
        /// 获取二级码 根据 一级码
        /// </summary>
        public string[] Get_Lv2Code_FromLv1Code(string lv1Code)
        {
            // Returns the Lv2Codes of rows carrying the given Lv1Code, or null when there are
            // none.
            DataTable dataTable = dal.GetFieldList("Lv2Code", "Lv1Code='" + SqlEscape(lv1Code) + "'").Tables[0];
            string[] lv2CodeArr = null;
            if (dataTable.Rows.Count > 0)
            {
                lv2CodeArr = new string[dataTable.Rows.Count];
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    lv2CodeArr[i] = dataTable.Rows[i]["Lv2Code"].ToString();
                }
            }
            return lv2CodeArr;
        }

        /// <summary>
        /// 获取二级码 根据 查询条件
        /// </summary>
        public string[] Get_Lv2Code_FromStrWhere(string strWhere)
        {
            // strWhere reaches GetFieldList unchanged; the result is null when no row comes back.
            DataTable dataTable = dal.GetFieldList("Lv2Code", strWhere).Tables[0];
            string[] lv2CodeArr = null;
            if (dataTable.Rows.Count > 0)
            {
                lv2CodeArr = new string[dataTable.Rows.Count];
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    lv2CodeArr[i] = dataTable.Rows[i]["Lv2Code"].ToString();
                }
            }
            return lv2CodeArr;
        }

        /// <summary>
        /// 获取实体 根据一级码
        /// </summary>
        public Traceability.Model.SC_Lv1Lv2Table GetCodeModels_FromLv1Code(string lv1Code)
        {
            Traceability.Model.SC_Lv1Lv2Table model = null;
            // Only the first returned row becomes the model, and any further rows with the same
            // Lv1Code are ignored. The result is null when the table is null or empty.
            DataTable dataTables = dal.GetList(" Lv1Code='" + SqlEscape(lv1Code) + "'").Tables[0];
            if (dataTables != null && dataTables.Rows.Count > 0)
            {
                model = dal.DataRowToModel(dataTables.Rows[0]);
            }
            return model;
        }

        /// <summary>
        /// 获取实体 根据二级码
        /// </summary>
        public Traceability.Model.SC_Lv1Lv2Table GetCodeModels_FromLv2Code(string lv2Code)
        {
            Traceability.Model.SC_Lv1Lv2Table model = null;
            // First-row lookup by Lv2Code, with the same null result when nothing matches.
            DataTable dataTables = dal.GetList(" Lv2Code='" + SqlEscape(lv2Code) + "'").Tables[0];
            if (dataTables != null && dataTables.Rows.Count > 0)
            {
                model = dal.DataRowToModel(dataTables.Rows[0]);
            }
            return model;
        }

        /// <summary>
        /// 获取实体 根据查询条件
        /// </summary>
        public Traceability.Model.SC_Lv1Lv2Table GetCodeModels_FromStrWhere(string strWhere)
        {
            Traceability.Model.SC_Lv1Lv2Table model = null;
            // strWhere is forwarded unchanged, and only the first matching row is turned into a
            // model.
            DataTable dataTables = dal.GetList(strWhere).Tables[0];
            if (dataTables != null && dataTables.Rows.Count > 0)
            {
                model = dal.DataRowToModel(dataTables.Rows[0]);
            }
            return model;
        }

        /// <summary>
        /// 获取实体 根据一级码
        /// </summary>
        public Traceability.Model.SC_Lv1Lv2Table[] GetModelList_FromLv1Code(string lv1Code)
        {
            // Unlike DataTableToList, this keeps one slot per row and stores whatever
            // DataRowToModel returns, so a null model stays in the array. The array itself is null
            // when no row matches.
            DataTable dataTable = dal.GetList(" Lv1Code='" + SqlEscape(lv1Code) + "'").Tables[0];
            Traceability.Model.SC_Lv1Lv2Table[] modelArr = null;
            if (dataTable.Rows.Count > 0)
            {
                modelArr = new Traceability.Model.SC_Lv1Lv2Table[dataTable.Rows.Count];
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    modelArr[i] = dal.DataRowToModel(dataTable.Rows[i]);
                }
            }
            return modelArr;
        }

        /// <summary>
        /// 获取实体 根据二级码
        /// </summary>
        public Traceability.Model.SC_Lv1Lv2Table[] GetModelList_FromLv2Code(string lv2Code)
        {
            // Same array building as GetModelList_FromLv1Code, filtered by the escaped Lv2Code.
            DataTable dataTable = dal.GetList(" Lv2Code='" + SqlEscape(lv2Code) + "'").Tables[0];
            Traceability.Model.SC_Lv1Lv2Table[] modelArr = null;
            if (dataTable.Rows.Count > 0)
            {
                modelArr = new Traceability.Model.SC_Lv1Lv2Table[dataTable.Rows.Count];
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    modelArr[i] = dal.DataRowToModel(dataTable.Rows[i]);
                }
            }
            return modelArr;
        }

        /// <summary>
        /// 获取实体 根据查询条件
        /// </summary>
        public Traceability.Model.SC_Lv1Lv2Table[] GetModelList_FromStrWhere(string strWhere)
        {
            // strWhere is forwarded to GetList unchanged; array building is the same as in the
            // code-based overloads.
            DataTable dataTable = dal.GetList(strWhere).Tables[0];
            Traceability.Model.SC_Lv1Lv2Table[] modelArr = null;
            if (dataTable.Rows.Count > 0)
            {
                modelArr = new Traceability.Model.SC_Lv1Lv2Table[dataTable.Rows.Count];
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    modelArr[i] = dal.DataRowToModel(dataTable.Rows[i]);
                }
            }
            return modelArr;
        }

        /// <summary>
        /// 获取DataTable 根据一级码
        /// </summary>
        public DataTable GetDataTable_FromLv1Code(string lv1Code)
        {
            // Returns the first table as it is; a table with no rows is not turned into null here,
            // unlike the array methods.
            return dal.GetList(" Lv1Code='" + SqlEscape(lv1Code) + "'").Tables[0];
        }

        /// <summary>
        /// 获取DataTable 根据二级码
        /// </summary>
        public DataTable GetDataTable_FromLv2Code(string lv2Code)
        {
            // Same as GetDataTable_FromLv1Code, filtered by the escaped Lv2Code.
            return dal.GetList(" Lv2Code='" + SqlEscape(lv2Code) + "'").Tables[0];
        }

        /// <summary>
        /// 获取DataTable 根据查询条件
        /// </summary>
        public DataTable GetDataTable_FromStrWhere(string strWhere)
        {
            // strWhere is forwarded to GetList unchanged and the first table is returned as it is.
            return dal.GetList(strWhere).Tables[0];
        }
    }
}
