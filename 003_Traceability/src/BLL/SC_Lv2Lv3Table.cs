/*
 * Wraps the Lv2Code/Lv3Code table's data-access object with query helpers keyed by codes, order
 * numbers, batch and product codes, and handle or upload state. Most methods build a SQL condition
 * string from their arguments, escape each quoted value with Escape, and pass the string to one
 * dal method. Results come back as a bool, a row count, a string array, a model, a model array or
 * a DataTable. Every call goes through the single dal instance chosen in the constructor, and no
 * other state is kept between calls.
 */
using Traceability.DAL.Base;
using System;
using System.Data;
using System.Collections.Generic;
using Traceability.Model;
using System.Text;

namespace Traceability.BLL
{
    /// <summary>
    /// 唯一标识表
    /// </summary>
    public class SC_Lv2Lv3Table
    {
        /// <summary>
        /// The DAL instance behind every method in this class. It is typed as the base DAL class,
        /// so the concrete instance can be swapped without changing any caller. The constructor
        /// always assigns a new instance, replacing the one created by this initializer.
        /// </summary>
        private readonly Traceability.DAL.Base.SC_Lv2Lv3Table dal = new DAL.Sqlite.SC_Lv2Lv3Table();
        /// <summary>
        /// Chooses the DAL instance from the requested database type. After construction, dal is
        /// never reassigned.
        /// </summary>
        public SC_Lv2Lv3Table(DBType type)
        {
            switch (type)
            {
                case DBType.Sqlite:
                    dal = new DAL.Sqlite.SC_Lv2Lv3Table();
                    break;
                case DBType.MySql:
                    dal = new DAL.Sqlite.SC_Lv2Lv3Table();
                    break;
                case DBType.MSSql:
                    dal = new DAL.Sqlite.SC_Lv2Lv3Table();
                    break;
                default:
                    dal = new DAL.Sqlite.SC_Lv2Lv3Table();
                    break;
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string Escape(string value)
        {
            // Doubles each single quote so the value stays inside one quoted SQL string literal;
            // for example, ab'c becomes ab''c. A null input returns null. Every helper below that
            // wraps a caller's value in quotes passes it through here first.
            return value == null ? null : value.Replace("'", "''");
        }

        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Traceability.Model.SC_Lv2Lv3Table model)
        {
            // Passes the model straight to the DAL. The returned bool is whatever the DAL's Add
            // reports.
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Traceability.Model.SC_Lv2Lv3Table model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除所有数据
        /// </summary>
        public bool Delete()
        {
            // Calls the DAL's parameterless Delete, so no condition from this class limits which
            // rows it removes.
            return dal.Delete();
        }
        /// <summary>
        /// 获得数据实体
        /// </summary>
        public Traceability.Model.SC_Lv2Lv3Table GetModel()
        {
            return dal.GetModel();
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // strWhere goes to the DAL unchanged. Unlike the code-based helpers, it is not
            // escaped, so the caller must pass a complete, valid SQL condition.
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Traceability.Model.SC_Lv2Lv3Table> GetModelList(string strWhere)
        {
            // Reads only the first table of the returned DataSet, then converts each of its rows
            // to a model.
            DataSet ds = dal.GetList(strWhere);
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Traceability.Model.SC_Lv2Lv3Table> DataTableToList(DataTable dt)
        {
            // Always returns a list, never null. An empty table gives an empty list.
            List<Traceability.Model.SC_Lv2Lv3Table> modelList = new List<Traceability.Model.SC_Lv2Lv3Table>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Traceability.Model.SC_Lv2Lv3Table model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // Each row is mapped by the DAL. Rows that map to null are skipped, so the
                    // list can be shorter than dt.Rows.Count.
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
        /// 获得全部数据列表
        /// </summary>
        public DataSet GetAllList()
        {
            // Passes an empty condition to GetList to mean no filter. How the DAL treats that
            // empty string decides which rows come back.
            return GetList("");
        }

        /// <summary>
        /// 获得记录总数
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            // Returns the DAL's count for the given condition, which is passed through unescaped.
            return dal.GetRecordCount(strWhere);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // startIndex, endIndex and orderby go to the DAL as given. How the range bounds are
            // applied is decided there.
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }
        /// <summary>
        /// 根据生产工单删除数据
        /// </summary>
        public bool DeleteByOrderSN(string orderSN)
        {
            // Builds the condition " OrderSN='<escaped value>' ", with the spaces kept around it,
            // and deletes every matching row.
            return dal.DeleteByStrWhere(" OrderSN='" + Escape(orderSN) + @"' ");
        }
        /// <summary>
        /// 根据工单号删除数据
        /// </summary>
        public bool DeleteByOrderNo(string orderNo)
        {
            return dal.DeleteByStrWhere(" OrderNo='" + Escape(orderNo) + @"' ");
        }
        /// <summary>
        /// 根据工单号和产品代码删除数据
        /// </summary>
        public bool DeleteByOrderNoAndProductCode(string orderNo, string ProductCode)
        {
            // Both values are escaped and joined with AND, so a row is deleted only when both
            // OrderNo and ProductCode match.
            return dal.DeleteByStrWhere(" OrderNo='" + Escape(orderNo) + @"' and ProductCode='" + Escape(ProductCode) + "'");
        }
        /// <summary>
        /// 根据工单号和批次号和产品代码删除数据
        /// </summary>
        public bool DeleteByOrderNoAndBatchNoAndProductCode(string orderNo, string batchNo, string ProductCode)
        {
            // A row must match all three fields, OrderNo, BatchNo and ProductCode, to be deleted.
            return dal.DeleteByStrWhere(" OrderNo='" + Escape(orderNo) + @"' and BatchNo='" + Escape(batchNo) + @"' and ProductCode='" + Escape(ProductCode) + "'");
        }
        /// <summary>
        /// 根据二级码和三级码删除数据
        /// </summary>
        public bool DeleteByLv2CodeAndLv3Code(string lv2Code, string lv3Code)
        {
            // Deletes only the rows that link this exact Lv2Code to this exact Lv3Code.
            return dal.DeleteByStrWhere(" Lv2Code='" + Escape(lv2Code) + @"' and Lv3Code='" + Escape(lv3Code) + "'");
        }

        /// <summary>
        /// 根据二级码删除数据
        /// </summary>
        public bool DeleteByLv2CodeList(List<string> list)
        {
            // Builds an IN list. For example, list {"A","B"} gives " Lv2Code in ('A','B' )". Only
            // the first item is written without a leading comma. A null list throws when Count is
            // read.
            StringBuilder strWhere = new StringBuilder();
            strWhere.Append(" Lv2Code in (");
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    strWhere.Append("'" + Escape(list[i]) + "'");
                }
                else
                {
                    strWhere.Append(@",'" + Escape(list[i]) + "'");
                }
            }
            strWhere.Append(" )");
            return dal.DeleteByStrWhere(strWhere.ToString());
        }
        /// <summary>
        /// 根据三级码删除数据
        /// </summary>
        public bool DeleteByLv3CodeList(List<string> list)
        {
            // Same IN-list construction as DeleteByLv2CodeList, but it matches against Lv3Code.
            StringBuilder strWhere = new StringBuilder();
            strWhere.Append(" Lv3Code in (");
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    strWhere.Append("'" + Escape(list[i]) + "'");
                }
                else
                {
                    strWhere.Append(@",'" + Escape(list[i]) + "'");
                }
            }
            strWhere.Append(" )");
            return dal.DeleteByStrWhere(strWhere.ToString());
        }
        /// <summary>
        /// 根据二级码删除数据
        /// </summary>
        public bool DeleteByLv2Code(string code)
        {
            StringBuilder strWhere = new StringBuilder();
            // Uses a StringBuilder for a single equality test. The result is " Lv2Code ='<escaped
            // code>'".
            strWhere.Append(" Lv2Code ='" + Escape(code) + @"'");
            return dal.DeleteByStrWhere(strWhere.ToString());
        }
        /// <summary>
        /// 根据三级码删除数据
        /// </summary>
        public bool DeleteByLv3Code(string code)
        {
            StringBuilder strWhere = new StringBuilder();
            // Deletes every row whose Lv3Code equals the escaped code.
            strWhere.Append(" Lv3Code ='" + Escape(code) + @"'");
            return dal.DeleteByStrWhere(strWhere.ToString());
        }
        /// <summary>
        /// 根据处理状态删除数据
        /// </summary>
        public bool DeleteByHandleState(bool state)
        {
            StringBuilder strWhere = new StringBuilder();
            // The bool is written as a numeric literal: true becomes HandleState=1 and false
            // becomes HandleState=0. This relies on the column storing the state as 1 or 0.
            strWhere.Append(" HandleState=" + (state == true ? 1 : 0));
            return dal.DeleteByStrWhere(strWhere.ToString());
        }
        /// <summary>
        /// 根据上传状态删除数据
        /// </summary>
        public bool DeleteByUpLoadState(bool state)
        {
            StringBuilder strWhere = new StringBuilder();
            // Uses the same 1/0 mapping as DeleteByHandleState, applied to UpLoadState.
            strWhere.Append(" UpLoadState=" + (state == true ? 1 : 0));
            return dal.DeleteByStrWhere(strWhere.ToString());
        }

        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public bool DeleteByStrWhere(string strWhere)
        {
            // Passes the condition through without escaping. The caller owns the SQL text.
            return dal.DeleteByStrWhere(strWhere);
        }
        /// <summary>
        /// 根据需求，更新若干个字段
        /// </summary>
        public bool UpdateModelByField(Traceability.Model.SC_Lv2Lv3Table model, string[] fieldList)
        {
            // fieldList names the columns the DAL should update from the model. Which row is
            // targeted is decided inside the DAL.
            return dal.UpdateModelByField(model, fieldList);
        }
        /// <summary>
        /// 修改二级码
        /// </summary>
        public bool UpdateLv2Code(string newCode, string oldCode)
        {
            // Sends the column name, the new value and the old value to the DAL. Here the helper
            // does not escape either code, which differs from the condition builders in this
            // class.
            return dal.UpdateField("Lv2Code", newCode, oldCode);
        }
        /// <summary>
        /// 修改二级码(多条件)
        /// </summary>
        public bool UpdateLv2Code(string newCode, string oldCode, string strWhere)
        {
            // Adds the caller's extra condition, unescaped, to the old-value match done by the
            // DAL.
            return dal.UpdateField("Lv2Code", newCode, oldCode, strWhere);
        }
        /// <summary>
        /// 修改三级码
        /// </summary>
        public bool UpdateLv3Code(string newCode, string oldCode)
        {
            // Sends the column name Lv3Code with the unescaped new and old values.
            return dal.UpdateField("Lv3Code", newCode, oldCode);
        }
        /// <summary>
        /// 修改三级码
        /// </summary>
        public bool UpdateLv3Code(string newCode, string oldCode, string strWhere)
        {
            // Same as the two-argument overload, plus a raw extra condition.
            return dal.UpdateField("Lv3Code", newCode, oldCode, strWhere);
        }
        /// <summary>
        /// 根据条件更新二级码(多条件)
        /// </summary>
        public bool UpdateDefaultLv2Code(string defaultCode, string strWhere)
        {
            // Sets Lv2Code to defaultCode on every row matching strWhere. Neither argument is
            // escaped here.
            return dal.UpdateFieldByStrWhere("Lv2Code", defaultCode, strWhere);
        }
        /// <summary>
        /// 根据条件更新三级码(多条件)
        /// </summary>
        public bool UpdateDefaultLv3Code(string defaultCode, string strWhere)
        {
            // Sets Lv3Code to defaultCode on every row matching strWhere.
            return dal.UpdateFieldByStrWhere("Lv3Code", defaultCode, strWhere);
        }
        /// <summary>
        /// 根据二级码更新处理状态
        /// </summary>
        public bool UpdateHandleStateByLv2Code(bool state, List<string> list)
        {
            // Builds an IN condition with no leading space. For example, {"A"} gives "Lv2Code in
            // ('A' )". The DAL then applies the state to all matching rows in one call.
            StringBuilder strWhere = new StringBuilder();
            strWhere.Append("Lv2Code in (");
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    strWhere.Append("'" + Escape(list[i]) + "'");
                }
                else
                {
                    strWhere.Append(@",'" + Escape(list[i]) + "'");
                }
            }
            strWhere.Append(" )");
            return dal.UpdateHandleState(state, strWhere.ToString());
        }
        /// <summary>
        /// 根据三级码更新处理状态
        /// </summary>
        public bool UpdateHandleStateByLv3Code(bool state, List<string> list)
        {
            // Same construction as UpdateHandleStateByLv2Code, applied to Lv3Code.
            StringBuilder strWhere = new StringBuilder();
            strWhere.Append("Lv3Code in (");
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    strWhere.Append("'" + Escape(list[i]) + "'");
                }
                else
                {
                    strWhere.Append(@",'" + Escape(list[i]) + "'");
                }
            }
            strWhere.Append(" )");
            return dal.UpdateHandleState(state, strWhere.ToString());
        }
        /// <summary>
        /// 根据二级码更上传状态
        /// </summary>
        public bool UpdateUpLoadStateByLv2Code(bool state, List<string> list)
        {
            // Builds the same Lv2Code IN condition, then routes it to the DAL's upload-state
            // update instead of the handle-state one.
            StringBuilder strWhere = new StringBuilder();
            strWhere.Append("Lv2Code in (");
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    strWhere.Append("'" + Escape(list[i]) + "'");
                }
                else
                {
                    strWhere.Append(@",'" + Escape(list[i]) + "'");
                }
            }
            strWhere.Append(" )");
            return dal.UpdateUpLoadState(state, strWhere.ToString());
        }
        /// <summary>
        /// 根据三级码更新上传状态
        /// </summary>
        public bool UpdateUpLoadStateByLv3Code(bool state, List<string> list)
        {
            // Builds a Lv3Code IN condition and passes it to the DAL's upload-state update.
            StringBuilder strWhere = new StringBuilder();
            strWhere.Append("Lv3Code in (");
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    strWhere.Append("'" + Escape(list[i]) + "'");
                }
                else
                {
                    strWhere.Append(@",'" + Escape(list[i]) + "'");
                }
            }
            strWhere.Append(" )");
            return dal.UpdateUpLoadState(state, strWhere.ToString());
        }
        /// <summary>
        /// 根据二级码更新备用字段
        /// </summary>
        public bool UpdateOtherAttributeByLv2Code(string value, string lv2Code)
        {
            // The code used in the condition is escaped, but value is handed to the DAL as is.
            return dal.UpdateOtherAttribute(value, "Lv2Code='" + Escape(lv2Code) + "'");
        }
        /// <summary>
        /// 根据三级码更新备用字段
        /// </summary>
        public bool UpdateOtherAttributeByLv3Code(string value, string lv3Code)
        {
            // Matches a single Lv3Code with an escaped equality test.
            return dal.UpdateOtherAttribute(value, "Lv3Code='" + Escape(lv3Code) + "'");
        }
        /// <summary>
        /// 根据二级码更新备用字段
        /// </summary>
        public bool UpdateOtherAttributeByLv2Code(string value, string[] listCode)
        {
            // This array overload closes with ")" and no space before it. For example, {"A","B"}
            // gives "Lv2Code in ('A','B')". A null array throws when Length is read.
            StringBuilder strWhere = new StringBuilder();
            strWhere.Append("Lv2Code in (");
            for (int i = 0; i < listCode.Length; i++)
            {
                if (i == 0)
                {
                    strWhere.Append("'" + Escape(listCode[i]) + "'");
                }
                else
                {
                    strWhere.Append(@",'" + Escape(listCode[i]) + "'");
                }
            }
            strWhere.Append(")");
            return dal.UpdateOtherAttribute(value, strWhere.ToString());
        }
        /// <summary>
        /// 根据三级码更新备用字段
        /// </summary>
        public bool UpdateOtherAttributeByLv3Code(string value, string[] listCode)
        {
            // Same as the Lv2Code array overload, but it matches against Lv3Code.
            StringBuilder strWhere = new StringBuilder();
            strWhere.Append("Lv3Code in (");
            for (int i = 0; i < listCode.Length; i++)
            {
                if (i == 0)
                {
                    strWhere.Append("'" + Escape(listCode[i]) + "'");
                }
                else
                {
                    strWhere.Append(@",'" + Escape(listCode[i]) + "'");
                }
            }
            strWhere.Append(")");
            return dal.UpdateOtherAttribute(value, strWhere.ToString());
        }
        /// <summary>
        /// 根据生产工单获取二级个数
        /// </summary>
        public int GetLv2NumByOrderSN(string orderSN)
        {
            // Counts the rows the DAL returns for the Lv2Code field. Whether repeated codes count
            // once or more depends on what GetFieldList returns.
            DataSet ds = dal.GetFieldList("Lv2Code", " OrderSN='" + Escape(orderSN) + @"' ");
            return ds.Tables[0].Rows.Count;
        }
        /// <summary>
        /// 根据生产工单和产品包率获取已绑定的二级个数(三级有个数且必为整装)
        /// </summary>
        public int GetLv2NumByOrderSN(string orderSN, int PackageNumbers)
        {
            // The subquery keeps only the Lv3Codes in this order whose row count equals
            // PackageNumbers, and the outer condition counts the Lv2Code rows under them. For
            // example, with PackageNumbers 4, where Lv3 X has 4 rows and Y has 3, only X qualifies
            // and the result is 4.
            DataSet ds = dal.GetFieldList("Lv2Code", " OrderSN='" + Escape(orderSN) + @"' and Lv3Code in (select Lv3Code from SC_Lv2Lv3Table where OrderSN='" + Escape(orderSN) + @"' group by Lv3Code having Count(1)=" + PackageNumbers.ToString() + ")");
            return ds.Tables[0].Rows.Count;
        }
        /// <summary>
        /// 根据生产工单和产品包率获取未绑定的二级个数(三级有个数且不为整装)
        /// </summary>
        public int GetNoneLv2NumByOrderSN(string orderSN, int PackageNumbers)
        {
            // This is the opposite filter to the overload above, using != instead of =. With the
            // same example (X has 4 rows, Y has 3, PackageNumbers 4), only Y qualifies and the
            // result is 3.
            DataSet ds = dal.GetFieldList("Lv2Code", " OrderSN='" + Escape(orderSN) + @"' and Lv3Code in (select Lv3Code from SC_Lv2Lv3Table where OrderSN='" + Escape(orderSN) + @"' group by Lv3Code having Count(1)!=" + PackageNumbers.ToString() + ")");
            return ds.Tables[0].Rows.Count;
        }
        /// <summary>
        /// 根据工单号获取二级个数
        /// </summary>
        public int GetLv2NumByOrderNo(string orderNo)
        {
            // Same counting approach as GetLv2NumByOrderSN, keyed on OrderNo.
            DataSet ds = dal.GetFieldList("Lv2Code", " OrderNo='" + Escape(orderNo) + @"' ");
            return ds.Tables[0].Rows.Count;
        }
        /// <summary>
        /// 根据工单号和产品代码获取二级个数
        /// </summary>
        public int GetLv2NumByOrderNoAndProductCode(string orderNo, string ProductCode)
        {
            // Counts Lv2Code rows whose OrderNo and ProductCode both match.
            DataSet ds = dal.GetFieldList("Lv2Code", " OrderNo='" + Escape(orderNo) + @"' and ProductCode='" + Escape(ProductCode) + @"' ");
            return ds.Tables[0].Rows.Count;
        }
        /// <summary>
        /// 根据工单号和批次号和产品代码获取二级个数
        /// </summary>
        public int GetLv2NumByOrderNoAndBatchNoAndProductCode(string orderNo, string batchNo, string ProductCode)
        {
            // Counts Lv2Code rows matching OrderNo, BatchNo and ProductCode together.
            DataSet ds = dal.GetFieldList("Lv2Code", " OrderNo='" + Escape(orderNo) + @"' and  BatchNo='" + Escape(batchNo) + @"' and ProductCode='" + Escape(ProductCode) + @"' ");
            return ds.Tables[0].Rows.Count;
        }
        /// <summary>
        /// 根据工单号和批次号和产品代码获取二级个数
        /// </summary>
        public int GetLv2NumByOrderNoAndBatchNoAndProductCodeAndStrWhere(string orderNo, string batchNo, string ProductCode, string strWhere)
        {
            // The caller's strWhere is appended after a trailing "and" without escaping. It must
            // therefore be a non-empty, valid condition, or the combined SQL text is incomplete.
            DataSet ds = dal.GetFieldList("Lv2Code", " OrderNo='" + Escape(orderNo) + "' and  BatchNo='" + Escape(batchNo) + @"' and ProductCode='" + Escape(ProductCode) + @"' and " + strWhere);
            return ds.Tables[0].Rows.Count;
        }
        /// <summary>
        /// 根据条件获取二级个数
        /// </summary>
        public int GetLv2NumByStrWhere(string strWhere)
        {
            // Counts rows for the Lv2Code field under a raw condition.
            DataSet ds = dal.GetFieldList("Lv2Code", strWhere);
            return ds.Tables[0].Rows.Count;
        }
        /// <summary>
        /// 根据生产工单获取三级个数
        /// </summary>
        public int GetLv3NumByOrderSN(string orderSN)
        {
            // Counts rows of the Lv3Code field, so each Lv2/Lv3 pair row is counted, not each
            // distinct Lv3Code, unless the DAL removes duplicates.
            DataSet ds = dal.GetFieldList("Lv3Code", " OrderSN='" + Escape(orderSN) + @"' ");
            return ds.Tables[0].Rows.Count;
        }
        /// <summary>
        /// 根据工单号获取三级个数
        /// </summary>
        public int GetLv3NumByOrderNo(string orderNo)
        {
            // Counts Lv3Code rows for one OrderNo.
            DataSet ds = dal.GetFieldList("Lv3Code", " OrderNo='" + Escape(orderNo) + @"' ");
            return ds.Tables[0].Rows.Count;
        }
        /// <summary>
        /// 根据工单号和产品代码获取三级个数
        /// </summary>
        public int GetLv3NumByOrderNoAndProductCode(string orderNo, string ProductCode)
        {
            // Counts Lv3Code rows whose OrderNo and ProductCode both match.
            DataSet ds = dal.GetFieldList("Lv3Code", " OrderNo='" + Escape(orderNo) + @"' and ProductCode='" + Escape(ProductCode) + @"' ");
            return ds.Tables[0].Rows.Count;
        }
        /// <summary>
        /// 根据工单号和批次号和产品代码获取三级个数
        /// </summary>
        public int GetLv3NumByOrderNoAndBatchNoAndProductCode(string orderNo, string batchNo, string ProductCode)
        {
            // Counts Lv3Code rows matching all three order fields.
            DataSet ds = dal.GetFieldList("Lv3Code", " OrderNo='" + Escape(orderNo) + @"' and  BatchNo='" + Escape(batchNo) + @"' and ProductCode='" + Escape(ProductCode) + @"' ");
            return ds.Tables[0].Rows.Count;
        }
        /// <summary>
        /// 根据工单号和批次号和产品代码获取三级个数
        /// </summary>
        public int GetLv3NumByOrderNoAndBatchNoAndProductCodeAndStrWhere(string orderNo, string batchNo, string ProductCode, string strWhere)
        {
            // Appends the raw strWhere after "and", as in the Lv2 version. The caller must supply
            // a valid condition.
            DataSet ds = dal.GetFieldList("Lv3Code", " OrderNo='" + Escape(orderNo) + "' and  BatchNo='" + Escape(batchNo) + @"' and ProductCode='" + Escape(ProductCode) + @"' and " + strWhere);
            return ds.Tables[0].Rows.Count;
        }
        /// <summary>
        /// 根据条件获取三级个数
        /// </summary>
        public int GetLv3NumByStrWhere(string strWhere)
        {
            // Counts rows for the Lv3Code field under a raw condition.
            DataSet ds = dal.GetFieldList("Lv3Code", strWhere);
            return ds.Tables[0].Rows.Count;
        }
        /// <summary>
        /// 根据二级码获取个数
        /// </summary>
        public int GetNumByLv2Code(string data)
        {
            // Uses the DAL's record count rather than fetching a field list, so it returns how
            // many rows hold this Lv2Code.
            return dal.GetRecordCount("Lv2Code = '" + Escape(data) + "'");
        }
        /// <summary>
        /// 根据三级码获取个数
        /// </summary>
        public int GetNumByLv3Code(string data)
        {
            // Counts how many rows hold this Lv3Code. A result above 1 is normal when several
            // Lv2Codes share one Lv3Code.
            return dal.GetRecordCount("Lv3Code = '" + Escape(data) + "'");
        }
        /// <summary>
        /// 根据生产工单获取个数
        /// </summary>
        public int GetNumByOrderSN(string orderSN)
        {
            // Counts all rows for one OrderSN.
            return dal.GetRecordCount(" OrderSN='" + Escape(orderSN) + @"' ");
        }
        /// <summary>
		/// 根据工单号获取个数
		/// </summary>
		public int GetNumByOrderNo(string orderNo)
        {
            // Counts all rows for one OrderNo.
            return dal.GetRecordCount(" OrderNo='" + Escape(orderNo) + @"' ");
        }
        /// <summary>
        /// 根据工单号和产品代码获取个数
        /// </summary>
        public int GetNumByOrderNoAndProductCode(string orderNo, string ProductCode)
        {
            // Counts rows whose OrderNo and ProductCode both match.
            return dal.GetRecordCount(" OrderNo='" + Escape(orderNo) + @"' and ProductCode='" + Escape(ProductCode) + @"' ");
        }
        /// <summary>
        /// 根据工单号和批次号和产品代码获取个数
        /// </summary>
        public int GetNumByOrderNoAndBatchNoAndProductCode(string orderNo, string batchNo, string ProductCode)
        {
            // Counts rows matching OrderNo, BatchNo and ProductCode together.
            return dal.GetRecordCount(" OrderNo='" + Escape(orderNo) + @"' and  BatchNo='" + Escape(batchNo) + @"' and ProductCode='" + Escape(ProductCode) + @"' ");
        }
        /// <summary>
        /// 根据工单号和批次号和产品代码获取个数
        /// </summary>
        public int GetNumByOrderNoAndBatchNoAndProductCodeAndStrWhere(string orderNo, string batchNo, string ProductCode, string strWhere)
        {
            // Combines the three escaped matches with the caller's raw condition through "and".
            return dal.GetRecordCount(" OrderNo='" + Escape(orderNo) + @"' and  BatchNo='" + Escape(batchNo) + @"' and ProductCode='" + Escape(ProductCode) + @"' and " + strWhere);
        }
        /// <summary>
        /// 根据处理状态获取个数
        /// </summary>
        public int GetNumByHandleState(bool state)
        {
            // Maps true to 1 and false to 0 before counting, as the delete helpers do.
            return dal.GetRecordCount(" HandleState =" + (state == true ? 1 : 0));
        }
        /// <summary>
        /// 根据上传状态获取个数
        /// </summary>
        public int GetNumByUpLoadState(bool state)
        {
            // Counts rows by upload state, with true mapped to 1 and false to 0.
            return dal.GetRecordCount(" UpLoadState=" + (state == true ? 1 : 0));
        }
        /// <summary>
        /// 根据生产工单获取上传状态个数
        /// </summary>
        public int GetNumByOrderSNAndUpLoadState(string orderSN, bool state)
        {
            // Combines the escaped OrderSN match with the numeric upload state.
            return dal.GetRecordCount(" OrderSN='" + Escape(orderSN) + @"' and UpLoadState=" + (state == true ? 1 : 0));
        }
        /// <summary>
		/// 根据生产工单获取二级码
		/// </summary>
		public string[] Get_Lv2Code_FromOrderSN(string orderSN)
        {
            StringBuilder strWhere = new StringBuilder();
            strWhere.Append(" OrderSN='" + Escape(orderSN) + @"' ");
            DataTable dt = dal.GetFieldList("Lv2Code", strWhere.ToString()).Tables[0];
            // Stays null when no rows match. Callers must check for null rather than for an empty
            // array.
            string[] values = null;
            if (dt.Rows.Count > 0)
            {
                values = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each cell is turned into a string with ToString, so a database null becomes
                    // whatever DBNull.ToString gives, not a C# null.
                    values[i] = dt.Rows[i]["Lv2Code"].ToString();
                }
            }
            return values;
        }
        /// <summary>
		/// 根据生产工单获取二级码(二级码个数不等于产品包率的集合)
		/// </summary>
		public string[] Get_Lv2Code_FromOrderSN(string orderSN, int ratio)
        {
            StringBuilder strWhere = new StringBuilder();
            strWhere.Append(" OrderSN='" + Escape(orderSN) + @"' ");
            // Keeps only the Lv2Codes whose Lv3Code group in this order does not have exactly
            // ratio rows. For example, with ratio 6, a Lv3Code holding 5 rows returns its 5
            // Lv2Codes. The result is null when every group is full.
            strWhere.Append(" and Lv3Code in (select Lv3Code from SC_Lv2Lv3Table where  OrderSN='" + Escape(orderSN) + @"'");
            strWhere.Append(@"  group by Lv3Code having Count(1)!=" + ratio.ToString() + ")");
            DataTable dt = dal.GetFieldList("Lv2Code", strWhere.ToString()).Tables[0];
            string[] values = null;
            if (dt.Rows.Count > 0)
            {
                values = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    values[i] = dt.Rows[i]["Lv2Code"].ToString();
                }
            }
            return values;
        }
        /// <summary>
		/// 根据生产工单获取三级码(三级码个数不等于产品包率的集合)
		/// </summary>
		public string[] Get_Lv3Code_FromOrderSN(string orderSN, int ratio)
        {
            // Uses the same partial-group filter as the Lv2 overload, but returns Lv3Code values.
            // A Lv3Code appears once for each of its rows, so a group of 5 yields that code 5
            // times.
            StringBuilder strWhere = new StringBuilder();
            strWhere.Append(" OrderSN='" + Escape(orderSN) + @"' ");
            strWhere.Append(" and Lv3Code in (select Lv3Code from SC_Lv2Lv3Table where  OrderSN='" + Escape(orderSN) + @"'");
            strWhere.Append(@"  group by Lv3Code having Count(1)!=" + ratio.ToString() + ")");
            DataTable dt = dal.GetFieldList("Lv3Code", strWhere.ToString()).Tables[0];
            string[] values = null;
            if (dt.Rows.Count > 0)
            {
                values = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    values[i] = dt.Rows[i]["Lv3Code"].ToString();
                }
            }
            return values;
        }
        /// <summary>
		/// 根据生产工单获取重复二级码
		/// </summary>
		public string[] Get_RepeatedLv2Code_FromOrderSN(string orderSN)
        {
            // The subquery groups by Lv2Code within the order and keeps the codes seen more than
            // once. The outer query then returns every row of those codes, so a code stored twice
            // appears twice in the array.
            StringBuilder strWhere = new StringBuilder();
            strWhere.Append(" OrderSN='" + Escape(orderSN) + @"' ");
            strWhere.Append(" and Lv2Code in (select Lv2Code from SC_Lv2Lv3Table where  OrderSN='" + Escape(orderSN) + @"'");
            strWhere.Append(@"  group by Lv2Code having Count(1)>1)");
            DataTable dt = dal.GetFieldList("Lv2Code", strWhere.ToString()).Tables[0];
            string[] values = null;
            if (dt.Rows.Count > 0)
            {
                values = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    values[i] = dt.Rows[i]["Lv2Code"].ToString();
                }
            }
            return values;
        }
        /// <summary>
        /// 根据三级码获取二级码
        /// </summary>
        public string[] Get_Lv2Code_FromLv3Code(string lv3Code)
        {
            // Returns every Lv2Code linked to this Lv3Code, or null if none are linked.
            DataTable dt = dal.GetFieldList("Lv2Code", "Lv3Code='" + Escape(lv3Code) + @"'").Tables[0];
            string[] values = null;
            if (dt.Rows.Count > 0)
            {
                values = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    values[i] = dt.Rows[i]["Lv2Code"].ToString();
                }
            }
            return values;
        }
        /// <summary>
        /// 根据条件获取二级码
        /// </summary>
        public string[] Get_Lv2Code_FromStrWhere(string strWhere)
        {
            // The raw condition selects rows, and only the Lv2Code column is copied out. The
            // result is null on no match.
            DataTable dt = dal.GetFieldList("Lv2Code", strWhere).Tables[0];
            string[] values = null;
            if (dt.Rows.Count > 0)
            {
                values = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    values[i] = dt.Rows[i]["Lv2Code"].ToString();
                }
            }
            return values;
        }
        /// <summary>
        /// 根据二级码获取三级码
        /// </summary>
        public string[] Get_Lv3Code_FromLv2Code(string lv2Code)
        {
            // Returns every Lv3Code stored against this Lv2Code, or null if there is none.
            DataTable dt = dal.GetFieldList("Lv3Code", "Lv2Code='" + Escape(lv2Code) + @"'").Tables[0];
            string[] values = null;
            if (dt.Rows.Count > 0)
            {
                values = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    values[i] = dt.Rows[i]["Lv3Code"].ToString();
                }
            }
            return values;
        }
        /// <summary>
        /// 根据条件获取三级码
        /// </summary>
        public string[] Get_Lv3Code_FromStrWhere(string strWhere)
        {
            // Copies the Lv3Code column from the rows matching a raw condition. The result is null
            // when nothing matches.
            DataTable dt = dal.GetFieldList("Lv3Code", strWhere).Tables[0];
            string[] values = null;
            if (dt.Rows.Count > 0)
            {
                values = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    values[i] = dt.Rows[i]["Lv3Code"].ToString();
                }
            }
            return values;
        }
        /// <summary>
        /// 根据二级码获取码集合
        /// </summary>
        public Traceability.Model.SC_Lv2Lv3Table GetCodeModels_FromLv2Code(string lv2Code)
        {
            Traceability.Model.SC_Lv2Lv3Table model = null;
            // Fetches all matching rows but maps only the first. Any further rows for the same
            // Lv2Code are ignored, and null is returned when none match.
            DataTable dt = dal.GetList(" Lv2Code='" + Escape(lv2Code) + "'").Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                model = dal.DataRowToModel(dt.Rows[0]);
            }
            return model;
        }
        /// <summary>
        /// 根据三级码获取码集合
        /// </summary>
        public Traceability.Model.SC_Lv2Lv3Table GetCodeModels_FromLv3Code(string lv3Code)
        {
            Traceability.Model.SC_Lv2Lv3Table model = null;
            // Maps only the first matching row. When several Lv2Codes share this Lv3Code, the one
            // returned depends on the order the DAL returns rows in.
            DataTable dt = dal.GetList(" Lv3Code='" + Escape(lv3Code) + "'").Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                model = dal.DataRowToModel(dt.Rows[0]);
            }
            return model;
        }
        /// <summary>
        /// 根据条件获取码集合
        /// </summary>
        public Traceability.Model.SC_Lv2Lv3Table GetCodeModels_FromStrWhere(string strWhere)
        {
            Traceability.Model.SC_Lv2Lv3Table model = null;
            // Returns the first row matching a raw condition as a model, or null.
            DataTable dt = dal.GetList(strWhere).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                model = dal.DataRowToModel(dt.Rows[0]);
            }
            return model;
        }
        /// <summary>
        /// 根据二级码获取码集合
        /// </summary>
        public Traceability.Model.SC_Lv2Lv3Table[] GetModelList_FromLv2Code(string lv2Code)
        {
            // Unlike DataTableToList, this keeps a null from DataRowToModel in its slot. It also
            // returns null, not an empty array, when no rows match.
            DataTable dt = dal.GetList(" Lv2Code='" + Escape(lv2Code) + "'").Tables[0];
            Traceability.Model.SC_Lv2Lv3Table[] models = null;
            if (dt.Rows.Count > 0)
            {
                models = new Traceability.Model.SC_Lv2Lv3Table[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    models[i] = dal.DataRowToModel(dt.Rows[i]);
                }
            }
            return models;
        }
        /// <summary>
        /// 根据三级码获取码集合
        /// </summary>
        public Traceability.Model.SC_Lv2Lv3Table[] GetModelList_FromLv3Code(string lv3Code)
        {
            // Builds one model per Lv3Code row. Null models are kept in their slots, and the array
            // itself is null on no match.
            DataTable dt = dal.GetList(" Lv3Code='" + Escape(lv3Code) + "'").Tables[0];
            Traceability.Model.SC_Lv2Lv3Table[] models = null;
            if (dt.Rows.Count > 0)
            {
                models = new Traceability.Model.SC_Lv2Lv3Table[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    models[i] = dal.DataRowToModel(dt.Rows[i]);
                }
            }
            return models;
        }
        /// <summary>
        /// 根据条件获取码集合
        /// </summary>
        public Traceability.Model.SC_Lv2Lv3Table[] GetModelList_FromStrWhere(string strWhere)
        {
            // Maps every row matching a raw condition, keeping the array length equal to the row
            // count.
            DataTable dt = dal.GetList(strWhere).Tables[0];
            Traceability.Model.SC_Lv2Lv3Table[] models = null;
            if (dt.Rows.Count > 0)
            {
                models = new Traceability.Model.SC_Lv2Lv3Table[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    models[i] = dal.DataRowToModel(dt.Rows[i]);
                }
            }
            return models;
        }
        /// <summary>
        /// 根据二级码获取码集合
        /// </summary>
        public DataTable GetDataTable_FromLv2Code(string lv2Code)
        {
            // Returns the DAL's first table directly, with no mapping, so callers get the raw
            // columns.
            return dal.GetList(" Lv2Code='" + Escape(lv2Code) + "'").Tables[0];
        }
        /// <summary>
        /// 根据三级码获取码集合
        /// </summary>
        public DataTable GetDataTable_FromLv3Code(string lv3Code)
        {
            // Returns the raw rows for one Lv3Code.
            return dal.GetList(" Lv3Code='" + Escape(lv3Code) + "'").Tables[0];
        }
        /// <summary>
        /// 根据条件获取码集合
        /// </summary>
        public DataTable GetDataTable_FromStrWhere(string strWhere)
        {
            // Returns the raw table for a caller-supplied, unescaped condition.
            return dal.GetList(strWhere).Tables[0];
        }
        #endregion
    }
}
