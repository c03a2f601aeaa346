/*
 * Provides the business-layer operations on SC_BottleTable rows, which carry a TopCode, a LblCode
 * and order columns (OrderSN, OrderNo, BatchNo, ProductCode), along with HandleState and
 * UpLoadState flags. Typed arguments become SQL condition fragments that are passed to a
 * data-access object chosen once in the constructor. Every method routes through that one object,
 * and the class keeps no other state. Text arguments pass through SqlValue before being put inside
 * single quotes, while strWhere arguments are forwarded or appended as written. Array-returning
 * lookups give null when nothing matches, whereas the List-returning methods give an empty list.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using Traceability.Model;
using System.Linq;

namespace Traceability.BLL
{
	/// <summary>
	/// SC_BottleTable
	/// </summary>	
	public class SC_BottleTable
    {
		/// <summary>
		/// The initializer sets a Sqlite data-access object, but the only constructor assigns the
		/// field again on every path, so that first instance is always replaced. Readonly still
		/// allows this assignment inside the constructor.
		/// </summary>
		private readonly Traceability.DAL.Base.SC_BottleTable dal = new Traceability.DAL.Sqlite.SC_BottleTable();
		public SC_BottleTable(DBType type)
		{
			// Every branch, default included, builds the Sqlite data-access class, so the instance
			// behaves the same whichever DBType is passed.
			switch (type)
			{
				case DBType.Sqlite:
					dal = new Traceability.DAL.Sqlite.SC_BottleTable();
					break;
				case DBType.MySql:
					dal = new Traceability.DAL.Sqlite.SC_BottleTable();
					break;
				case DBType.MSSql:
					dal = new Traceability.DAL.Sqlite.SC_BottleTable();
					break;
				default:
					dal = new Traceability.DAL.Sqlite.SC_BottleTable();
					break;
			}
		}

        /// <summary>
        /// 转义字符串中的单引号
        /// </summary>
        private static string SqlValue(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal. For
            // example ab'c becomes ab''c, and the fragment reads OrderSN='ab''c'. Null stays null,
            // and C# string concatenation turns that null into nothing, giving OrderSN=''.
            return value == null ? null : value.Replace("'", "''");
        }

		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(Traceability.Model.SC_BottleTable model)
		{
			// Passes the whole model to the data layer and returns its success flag unchanged; no
			// validation happens at this level.
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Traceability.Model.SC_BottleTable model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除所有数据
		/// </summary>
		public bool Delete()
		{
			// No condition is built or passed here, so the rows affected are decided by the data
			// layer's Delete alone.
			return dal.Delete();
		}
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Traceability.Model.SC_BottleTable GetModel()
		{			
			// GetModel takes no key, so which row comes back is decided entirely by the data
			// layer.
			return dal.GetModel();
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			// strWhere is forwarded as written, so it must already be a complete condition with
			// any literal values quoted and escaped by the caller.
			return dal.GetList(strWhere);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Traceability.Model.SC_BottleTable> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table of the returned DataSet is converted; a DataSet with no tables
			// would make Tables[0] throw.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Traceability.Model.SC_BottleTable> DataTableToList(DataTable dt)
		{
			// An empty table returns this empty list, never null, unlike the array-returning
			// lookups further down.
			List<Traceability.Model.SC_BottleTable> modelList = new List<Traceability.Model.SC_BottleTable>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Traceability.Model.SC_BottleTable model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = dal.DataRowToModel(dt.Rows[n]);
					// Rows that DataRowToModel maps to null are skipped, so the list can be
					// shorter than the row count.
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
			// Delegates to GetList with an empty condition string; what an empty condition selects
			// is left to the data layer.
			return GetList("");
		}
		/// <summary>
		/// 记录总数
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
			// startIndex and endIndex go to the data layer as given. Whether the bounds are
			// inclusive, and where counting starts, is decided there, as is how orderby is
			// applied.
			return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
		}

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool DeleteByOrderSN(string orderSN)
        {
            // After escaping, an orderSN of A'1 produces the condition OrderSN='A''1', padded with
            // a space on each side.
            return dal.DeleteByStrWhere(" OrderSN='" + SqlValue(orderSN) + "' ");
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool DeleteByOrderNo(string orderNo)
        {
            return dal.DeleteByStrWhere(" OrderNo='" + SqlValue(orderNo) + "' ");
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool DeleteByOrderNoAndProductCode(string orderNo, string ProductCode)
        {
            // Both columns must match because they are joined with and; orderNo 100 and
            // ProductCode P7 give OrderNo='100' and ProductCode='P7'.
            return dal.DeleteByStrWhere(" OrderNo='" + SqlValue(orderNo) + "' and ProductCode='" + SqlValue(ProductCode) + "'");
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool DeleteByOrderNoAndBatchNoAndProductCode(string orderNo, string batchNo, string ProductCode)
        {
            // Three equality tests joined with and; each value is escaped and quoted separately.
            return dal.DeleteByStrWhere(" OrderNo='" + SqlValue(orderNo) + "' and BatchNo='" + SqlValue(batchNo) + "' and ProductCode='" + SqlValue(ProductCode) + "'");
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool DeleteByTopCodeAndLblCode(string topCode, string lblCode)
        {
            // Rows are deleted only where both the TopCode and the LblCode match the given values.
            return dal.DeleteByStrWhere(" TopCode='" + SqlValue(topCode) + "' and LblCode='" + SqlValue(lblCode) + "'");
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool DeleteByTopCodeList(List<string> list)
        {
            // Builds an IN list one quoted, escaped element at a time, with a comma before every
            // element except the first. For [a, b] the condition is TopCode in ('a','b' ). An
            // empty list leaves nothing between the parentheses, and a null list throws when Count
            // is read.
            StringBuilder sb = new StringBuilder();
            sb.Append(" TopCode in (");
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    sb.Append("'" + SqlValue(list[i]) + "'");
                }
                else
                {
                    sb.Append(",'" + SqlValue(list[i]) + "'");
                }
            }
            sb.Append(" )");
            return dal.DeleteByStrWhere(sb.ToString());
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool DeleteByLblCodeList(List<string> list)
        {
            // Same construction as DeleteByTopCodeList on the LblCode column; duplicate entries
            // only repeat a value inside the IN list.
            StringBuilder sb = new StringBuilder();
            sb.Append(" LblCode in (");
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    sb.Append("'" + SqlValue(list[i]) + "'");
                }
                else
                {
                    sb.Append(",'" + SqlValue(list[i]) + "'");
                }
            }
            sb.Append(" )");
            return dal.DeleteByStrWhere(sb.ToString());
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool DeleteByTopCode(string code)
        {
            // The StringBuilder holds a single append, so the condition is simply TopCode ='value'
            // with the value escaped.
            StringBuilder sb = new StringBuilder();
            sb.Append(" TopCode ='" + SqlValue(code) + "'");
            return dal.DeleteByStrWhere(sb.ToString());
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool DeleteByLblCode(string code)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" LblCode ='" + SqlValue(code) + "'");
            return dal.DeleteByStrWhere(sb.ToString());
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool DeleteByHandleState(bool state)
        {
            StringBuilder sb = new StringBuilder();
            // The bool is written as a number rather than a quoted string: true yields
            // HandleState=1 and false yields HandleState=0.
            sb.Append(" HandleState=" + (state == true ? 1 : 0));
            return dal.DeleteByStrWhere(sb.ToString());
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool DeleteByUpLoadState(bool state)
        {
            // Same 1/0 mapping as DeleteByHandleState, applied to UpLoadState.
            StringBuilder sb = new StringBuilder();
            sb.Append(" UpLoadState=" + (state == true ? 1 : 0));
            return dal.DeleteByStrWhere(sb.ToString());
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool DeleteByStrWhere(string strWhere)
        {
            return dal.DeleteByStrWhere(strWhere);
        }
        /// <summary>
        /// 根据字段，更新数据
        /// </summary>
        public bool UpdateModelByField(Traceability.Model.SC_BottleTable model, string[] fieldList) {
            // fieldList names the fields to write from the model; it is passed on without any
            // checks here.
            return dal.UpdateModelByField(model, fieldList);
        }
        /// <summary>
        /// 修改条码
        /// </summary>
        /// <param name="newCode">需要修改的条码</param>
        /// <param name="oldCode">需要被修改的条码</param>
        public bool UpdateTopCode(string newCode, string oldCode)
        {
            // Passes the column name TopCode together with the new and old values. How the old
            // value selects rows is decided by the data layer's UpdateField.
            return dal.UpdateField("TopCode", newCode, oldCode);
        }

        /// <summary>
        /// 修改条码
        /// </summary>
        /// <param name="newCode">需要修改的条码</param>
        /// <param name="oldCode">需要被修改的条码</param>
        /// <param name="strWhere">查询条件</param>
        public bool UpdateTopCode(string newCode, string oldCode, string strWhere)
        {
            // Same as the two-argument overload, but strWhere is also forwarded to the data layer.
            return dal.UpdateField("TopCode", newCode, oldCode, strWhere);
        }
        /// <summary>
        /// 修改条码
        /// </summary>
        /// <param name="newCode">需要修改的条码</param>
        /// <param name="oldCode">需要被修改的条码</param>
        public bool UpdateLblCode(string newCode, string oldCode)
        {
            // Same call as UpdateTopCode(newCode, oldCode), targeting the LblCode column.
            return dal.UpdateField("LblCode", newCode, oldCode);
        }

        /// <summary>
        /// 修改条码
        /// </summary>
        /// <param name="newCode">需要修改的条码</param>
        /// <param name="oldCode">需要被修改的条码</param>
        /// <param name="strWhere">查询条件</param>
        public bool UpdateLblCode(string newCode, string oldCode, string strWhere)
        {
            return dal.UpdateField("LblCode", newCode, oldCode, strWhere);
        }

        /// <summary>
        /// 根据条件，修改字段
        /// </summary>
        public bool UpdateDefaultTopCode(string defaultCode, string strWhere) {
            // Asks the data layer to write defaultCode into TopCode on the rows that strWhere
            // selects. Both values go on as given, without SqlValue.
            return dal.UpdateFieldByStrWhere("TopCode",defaultCode,strWhere);
        }

        /// <summary>
        /// 根据条件，修改字段
        /// </summary>
        public bool UpdateDefaultLblCode(string defaultCode, string strWhere)
        {
            // Same as UpdateDefaultTopCode, writing into the LblCode column.
            return dal.UpdateFieldByStrWhere("LblCode", defaultCode, strWhere);
        }
        /// <summary>
        /// 修改上报状态
        /// </summary>
        public bool UpdateHandleStateByTopCode(bool state, List<string> list)
        {
            // Unlike the delete builders, this condition has no leading space: for [a, b] it reads
            // TopCode in ('a','b' ). The bool is passed to UpdateHandleState as a bool instead of
            // being turned into 1 or 0 here.
            StringBuilder sb = new StringBuilder();
            sb.Append("TopCode in (");
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    sb.Append("'" + SqlValue(list[i]) + "'");
                }
                else
                {
                    sb.Append(",'" + SqlValue(list[i]) + "'");
                }
            }
            sb.Append(" )");
            return dal.UpdateHandleState(state, sb.ToString());
        }

        /// <summary>
        /// 修改上报状态
        /// </summary>
        public bool UpdateHandleStateByLblCode(bool state, List<string> list)
        {
            // Same IN-list construction on LblCode, sent to UpdateHandleState.
            StringBuilder sb = new StringBuilder();
            sb.Append("LblCode in (");
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    sb.Append("'" + SqlValue(list[i]) + "'");
                }
                else
                {
                    sb.Append(",'" + SqlValue(list[i]) + "'");
                }
            }
            sb.Append(" )");
            return dal.UpdateHandleState(state, sb.ToString());
        }

        /// <summary>
        /// 修改上传状态
        /// </summary>
        public bool UpdateUpLoadStateByTopCode(bool state, List<string> list)
        {
            // Same IN-list construction on TopCode, but the state goes to UpdateUpLoadState.
            StringBuilder sb = new StringBuilder();
            sb.Append("TopCode in (");
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    sb.Append("'" + SqlValue(list[i]) + "'");
                }
                else
                {
                    sb.Append(",'" + SqlValue(list[i]) + "'");
                }
            }
            sb.Append(" )");
            return dal.UpdateUpLoadState(state, sb.ToString());
        }
        /// <summary>
        /// 修改上传状态
        /// </summary>
        public bool UpdateUpLoadStateByLblCode(bool state, List<string> list)
        {
            // LblCode variant of UpdateUpLoadStateByTopCode.
            StringBuilder sb = new StringBuilder();
            sb.Append("LblCode in (");
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    sb.Append("'" + SqlValue(list[i]) + "'");
                }
                else
                {
                    sb.Append(",'" + SqlValue(list[i]) + "'");
                }
            }
            sb.Append(" )");
            return dal.UpdateUpLoadState(state, sb.ToString());
        }
        /// <summary>
        /// 修改其他属性
        /// </summary>
        public bool UpdateOtherAttributeByTopCode(string value, string topCode)
        {
            // value is passed as given, while topCode is escaped and quoted into TopCode='…' with
            // no padding spaces.
            return dal.UpdateOtherAttribute(value, "TopCode='" + SqlValue(topCode) + "'");
        }

        /// <summary>
        /// 修改其他属性
        /// </summary>
        public bool UpdateOtherAttributeByLblCode(string value, string lblCode)
        {
            // Same as the TopCode overload, matching on LblCode instead.
            return dal.UpdateOtherAttribute(value, "LblCode='" + SqlValue(lblCode) + "'");
        }

        /// <summary>
        /// 修改其他属性
        /// </summary>
        public bool UpdateOtherAttributeByTopCode(string value, string[] listCode)
        {
            // Array overload of the same update. It reads Length instead of Count and closes the
            // list with ) and no space, so [a, b] gives TopCode in ('a','b'). A null array throws
            // when Length is read.
            StringBuilder sb = new StringBuilder();
            sb.Append("TopCode in (");
            for (int i = 0; i < listCode.Length; i++)
            {
                if (i == 0)
                {
                    sb.Append("'" + SqlValue(listCode[i]) + "'");
                }
                else
                {
                    sb.Append(",'" + SqlValue(listCode[i]) + "'");
                }
            }
            sb.Append(")");
            return dal.UpdateOtherAttribute(value, sb.ToString());
        }

        /// <summary>
        /// 修改其他属性
        /// </summary>
        public bool UpdateOtherAttributeByLblCode(string value, string[] listCode)
        {
            // LblCode counterpart of the array overload above.
            StringBuilder sb = new StringBuilder();
            sb.Append("LblCode in (");
            for (int i = 0; i < listCode.Length; i++)
            {
                if (i == 0)
                {
                    sb.Append("'" + SqlValue(listCode[i]) + "'");
                }
                else
                {
                    sb.Append(",'" + SqlValue(listCode[i]) + "'");
                }
            }
            sb.Append(")");
            return dal.UpdateOtherAttribute(value, sb.ToString());
        }

        /// <summary>
        /// 获取所有数据数量
        /// </summary>
        public int GetTopNumByOrderSN(string orderSN)
        {
            // Counts by fetching the TopCode column for the matching rows and taking the row count
            // of the first table. The number reflects rows returned, not distinct codes.
            return dal.GetFieldList("TopCode", " OrderSN='" + SqlValue(orderSN) + "' ").Tables[0].Rows.Count;
        }
        /// <summary>
        /// 获取所有数据数量
        /// </summary>
        public int GetTopNumByOrderNo(string orderNo)
        {
            // Same row-count approach, filtered by OrderNo.
            return dal.GetFieldList("TopCode", " OrderNo='" + SqlValue(orderNo) + "' ").Tables[0].Rows.Count;
        }

        /// <summary>
        /// 获取所有数据数量
        /// </summary>
        public int GetTopNumByOrderNoAndProductCode(string orderNo, string ProductCode)
        {
            // Row count of TopCode values for rows matching both OrderNo and ProductCode.
            return dal.GetFieldList("TopCode", " OrderNo='" + SqlValue(orderNo) + "' and ProductCode='" + SqlValue(ProductCode) + "' ").Tables[0].Rows.Count;
        }

        /// <summary>
        /// 获取所有数据数量
        /// </summary>
        public int GetTopNumByOrderNoAndBatchNoAndProductCode(string orderNo, string batchNo, string ProductCode)
        {
            // Row count of TopCode values for rows matching OrderNo, BatchNo and ProductCode.
            return dal.GetFieldList("TopCode", " OrderNo='" + SqlValue(orderNo) + "' and  BatchNo='" + SqlValue(batchNo) + "' and ProductCode='" + SqlValue(ProductCode) + "' ").Tables[0].Rows.Count;
        }
        /// <summary>
        /// 获取所有数据数量
        /// </summary>
        public int GetTopNumByOrderNoAndBatchNoAndProductCodeAndStrWhere(string orderNo, string batchNo, string ProductCode, string strWhere)
        {
            // strWhere is appended after and without parentheses or escaping, so it must be a
            // complete condition. For strWhere UpLoadState=0 the tail reads … and UpLoadState=0.
            // SQL binds and tighter than or, so a strWhere like X or Y is not grouped with the
            // earlier terms. An empty string leaves a trailing and.
            return dal.GetFieldList("TopCode", " OrderNo='" + SqlValue(orderNo) + "' and  BatchNo='" + SqlValue(batchNo) + "' and ProductCode='" + SqlValue(ProductCode) + "' and " + strWhere).Tables[0].Rows.Count;
        }

        /// <summary>
        /// 获取所有数据数量
        /// </summary>
        public int GetLblNumByOrderSN(string orderSN)
        {
            // Same counts as the GetTopNum methods, taken over the LblCode column.
            return dal.GetFieldList("LblCode", " OrderSN='" + SqlValue(orderSN) + "' ").Tables[0].Rows.Count;
        }
        /// <summary>
        /// 获取所有数据数量
        /// </summary>
        public int GetLblNumByOrderNo(string orderNo)
        {
            // LblCode row count for one OrderNo.
            return dal.GetFieldList("LblCode", " OrderNo='" + SqlValue(orderNo) + "' ").Tables[0].Rows.Count;
        }

        /// <summary>
        /// 获取所有数据数量
        /// </summary>
        public int GetLblNumByOrderNoAndProductCode(string orderNo, string ProductCode)
        {
            // LblCode row count for OrderNo and ProductCode.
            return dal.GetFieldList("LblCode", " OrderNo='" + SqlValue(orderNo) + "' and ProductCode='" + SqlValue(ProductCode) + "' ").Tables[0].Rows.Count;
        }

        /// <summary>
        /// 获取所有数据数量
        /// </summary>
        public int GetLblNumByOrderNoAndBatchNoAndProductCode(string orderNo, string batchNo, string ProductCode)
        {
            // LblCode row count for OrderNo, BatchNo and ProductCode.
            return dal.GetFieldList("LblCode", " OrderNo='" + SqlValue(orderNo) + "' and  BatchNo='" + SqlValue(batchNo) + "' and ProductCode='" + SqlValue(ProductCode) + "' ").Tables[0].Rows.Count;
        }
        /// <summary>
        /// 获取所有数据数量
        /// </summary>
        public int GetLblNumByOrderNoAndBatchNoAndProductCodeAndStrWhere(string orderNo, string batchNo, string ProductCode, string strWhere)
        {
            // Same raw strWhere rule as GetTopNumByOrderNoAndBatchNoAndProductCodeAndStrWhere
            // applies here.
            return dal.GetFieldList("LblCode", " OrderNo='" + SqlValue(orderNo) + "' and  BatchNo='" + SqlValue(batchNo) + "' and ProductCode='" + SqlValue(ProductCode) + "' and " + strWhere).Tables[0].Rows.Count;
        }
        /// <summary>
        /// 获取所有数据数量
        /// </summary>
        public int GetNumByTopCode(string data)
        {
            // Uses GetRecordCount, so the data layer computes the count; no DataTable of codes is
            // read here.
            return dal.GetRecordCount("TopCode = '" + SqlValue(data) + "'");
        }
        /// <summary>
        /// 获取所有数据数量
        /// </summary>
        public int GetNumByLblCode(string data)
        {
            // Record count of rows whose LblCode equals the escaped value.
            return dal.GetRecordCount("LblCode = '" + SqlValue(data) + "'");
        }

        /// <summary>
        /// 获取所有数据数量
        /// </summary>
        public int GetNumByOrderSN(string orderSN)
        {
            // Record count of rows in one OrderSN.
            return dal.GetRecordCount(" OrderSN='" + SqlValue(orderSN) + "' ");
        }
        /// <summary>
        /// 获取所有数据数量
        /// </summary>
        public int GetNumByOrderNo(string orderNo)
        {
            // Record count of rows in one OrderNo.
            return dal.GetRecordCount(" OrderNo='" + SqlValue(orderNo) + "' ");
        }

        /// <summary>
        /// 获取所有数据数量
        /// </summary>
        public int GetNumByOrderNoAndProductCode(string orderNo, string ProductCode)
        {
            // Record count of rows matching OrderNo and ProductCode together.
            return dal.GetRecordCount(" OrderNo='" + SqlValue(orderNo) + "' and ProductCode='" + SqlValue(ProductCode) + "' ");
        }

        /// <summary>
        /// 获取所有数据数量
        /// </summary>
        public int GetNumByOrderNoAndBatchNoAndProductCode(string orderNo, string batchNo, string ProductCode)
        {
            // Record count of rows matching OrderNo, BatchNo and ProductCode.
            return dal.GetRecordCount(" OrderNo='" + SqlValue(orderNo) + "' and  BatchNo='" + SqlValue(batchNo) + "' and ProductCode='" + SqlValue(ProductCode) + "' ");
        }
        /// <summary>
        /// 获取所有数据数量
        /// </summary>
        public int GetNumByOrderNoAndBatchNoAndProductCodeAndStrWhere(string orderNo, string batchNo, string ProductCode, string strWhere)
        {
            // strWhere follows and unescaped and ungrouped; the precedence and empty-string notes
            // above hold here too.
            return dal.GetRecordCount(" OrderNo='" + SqlValue(orderNo) + "' and  BatchNo='" + SqlValue(batchNo) + "' and ProductCode='" + SqlValue(ProductCode) + "' and "+strWhere);
        }

        /// <summary>
        /// 获取所有数据数量
        /// </summary>
        public int GetNumByHandleState(bool state)
        {
            // true becomes HandleState =1 and false becomes HandleState =0.
            return dal.GetRecordCount(" HandleState ="+(state==true?1:0));
        }

        /// <summary>
        /// 获取所有数据数量
        /// </summary>
        public int GetNumByUpLoadState(bool state)
        {
            // true becomes UpLoadState=1 and false becomes UpLoadState=0.
            return dal.GetRecordCount(" UpLoadState=" + (state == true ? 1 : 0));
        }
        /// <summary>
        /// 获取所有数据数量
        /// </summary>
        public int GetNumByOrderSNAndUpLoadState(string orderSN,bool state)
        {
            // orderSN S1 with state true gives OrderSN='S1' and UpLoadState=1.
            return dal.GetRecordCount(" OrderSN='" + SqlValue(orderSN) + "' and UpLoadState=" + (state == true ? 1 : 0));
        }
        /// <summary>
        /// 通过订单号查询数据集合
        /// </summary>
        public string[] Get_TopCode_FromOrderSN(string orderSN,int ratio)
        {
            // Selects the TopCode of every row in the order whose TopCode occurs some number of
            // times other than ratio within that same order. With ratio 6, a code stored 4 times
            // is returned 4 times, one entry per row, while a code stored exactly 6 times is left
            // out. The subquery names the SC_BottleTable table directly.
            StringBuilder sb = new StringBuilder();
            sb.Append(" OrderSN='" + SqlValue(orderSN) + "' ");
            sb.Append(" and TopCode in (select TopCode from SC_BottleTable where  OrderSN='" + SqlValue(orderSN) + "'");
            sb.Append("  group by TopCode having Count(1)!=" + ratio + ")");
            DataTable dt = dal.GetFieldList("TopCode", sb.ToString()).Tables[0];
            // Codes stays null when no row matches, so callers must test for null rather than for
            // an empty array.
            string[] Codes = null;
            if (dt.Rows.Count > 0)
            {
                Codes = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // For a DBNull value, ToString gives an empty string.
                    Codes[i] = dt.Rows[i]["TopCode"].ToString();
                }
            }
            return Codes;
        }
        /// <summary>
        /// 通过订单号查询数据集合
        /// </summary>
        public string[] Get_LblCode_FromOrderSN(string orderSN, int ratio)
        {
            // Same ratio test as Get_TopCode_FromOrderSN, grouping and returning LblCode.
            StringBuilder sb = new StringBuilder();
            sb.Append(" OrderSN='" + SqlValue(orderSN) + "' ");
            sb.Append(" and LblCode in (select LblCode from SC_BottleTable where  OrderSN='" + SqlValue(orderSN) + "'");
            sb.Append("  group by LblCode having Count(1)!=" + ratio + ")");
            DataTable dt = dal.GetFieldList("LblCode", sb.ToString()).Tables[0];
            string[] Codes = null;
            if (dt.Rows.Count > 0)
            {
                Codes = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Codes[i] = dt.Rows[i]["LblCode"].ToString();
                }
            }
            return Codes;
        }

        /// <summary>
        /// 通过订单号查询重复的二维码
        /// </summary>
        public string[] Get_RepeatedTopCode_FromOrderSN(string orderSN)
        {
            // Count(1)>1 keeps codes that occur more than once in the order. A code stored 3 times
            // yields 3 entries, so the result itself contains repeats.
            StringBuilder sb = new StringBuilder();
            sb.Append(" OrderSN='" + SqlValue(orderSN) + "' ");
            sb.Append(" and TopCode in (select TopCode from SC_BottleTable where  OrderSN='" + SqlValue(orderSN) + "'");
            sb.Append("  group by TopCode having Count(1)>1)");
            DataTable dt = dal.GetFieldList("TopCode", sb.ToString()).Tables[0];
            string[] Codes = null;
            if (dt.Rows.Count > 0)
            {
                Codes = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Codes[i] = dt.Rows[i]["TopCode"].ToString();
                }
            }
            return Codes;
        }

        /// <summary>
        /// 通过包装条码查询小包装二维码
        /// </summary>
        public string[] Get_TopCode_FromLblCode(string lblCode)
        {
            // Returns every TopCode stored under the given LblCode, one per row, or null when
            // there is none.
            DataTable dt = dal.GetFieldList("TopCode", "LblCode='" + SqlValue(lblCode) + "'").Tables[0];
            string[] Codes = null;
            if (dt.Rows.Count > 0)
            {
                Codes = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Codes[i] = dt.Rows[i]["TopCode"].ToString();
                }
            }
            return Codes;
        }
        /// <summary>
        /// 通过条件查询小包装二维码
        /// </summary>
        public string[] Get_TopCode_FromStrWhere(string strWhere)
        {
            // strWhere is forwarded as written; the result is null on no rows, otherwise the
            // TopCode of each row.
            DataTable dt = dal.GetFieldList("TopCode", strWhere).Tables[0];
            string[] Codes = null;
            if (dt.Rows.Count > 0)
            {
                Codes = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Codes[i] = dt.Rows[i]["TopCode"].ToString();
                }
            }
            return Codes;
        }
        /// <summary>
        /// 通过小包装条码查询包装条码
        /// </summary>
        public string[] Get_LblCode_FromTopCode(string topCode)
        {
            // Returns every LblCode stored with the given TopCode, one per row, or null when there
            // is none.
            DataTable dt = dal.GetFieldList("LblCode", "TopCode='" + SqlValue(topCode) + "'").Tables[0];
            string[] Codes = null;
            if (dt.Rows.Count > 0)
            {
                Codes = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Codes[i] = dt.Rows[i]["LblCode"].ToString();
                }
            }
            return Codes;
        }

        /// <summary>
        /// 通过条件查询包装条码
        /// </summary>
        public string[] Get_LblCode_FromStrWhere(string strWhere)
        {
            // Caller-written condition forwarded as is; the LblCode of each row is returned, or
            // null when no row matches.
            DataTable dt = dal.GetFieldList("LblCode", strWhere).Tables[0];
            string[] Codes = null;
            if (dt.Rows.Count > 0)
            {
                Codes = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Codes[i] = dt.Rows[i]["LblCode"].ToString();
                }
            }
            return Codes;
        }

        /// <summary>
        /// 通过小包装二维码查询数据模型
        /// </summary>
        public Traceability.Model.SC_BottleTable GetCodeModels_FromTopCode(string topCode)
        {
            // Only the first row is mapped even if several rows share the TopCode, and that row is
            // whichever one the data layer returns first. Null comes back when nothing matches.
            Traceability.Model.SC_BottleTable model = null;
            DataTable dt = dal.GetList(" TopCode='" + SqlValue(topCode) + "'").Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                model = dal.DataRowToModel(dt.Rows[0]);
            }
            return model;
        }
        /// <summary>
        /// 通过包装条码查询数据模型
        /// </summary>
        public Traceability.Model.SC_BottleTable GetCodeModels_FromLblCode(string lblCode)
        {
            // First-row lookup by LblCode, with the same null-on-no-match rule.
            Traceability.Model.SC_BottleTable model = null;
            DataTable dt = dal.GetList(" LblCode='" + SqlValue(lblCode) + "'").Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                model = dal.DataRowToModel(dt.Rows[0]);
            }
            return model;
        }
        /// <summary>
        /// Same first-row lookup, with a caller-written condition passed through unchanged.
        /// </summary>
        public Traceability.Model.SC_BottleTable GetCodeModels_FromStrWhere(string strWhere)
        {
            Traceability.Model.SC_BottleTable model = null;
            DataTable dt = dal.GetList(strWhere).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                model = dal.DataRowToModel(dt.Rows[0]);
            }
            return model;
        }
        /// <summary>
        /// 通过小包装二维码查询数据模型
        /// </summary>
        public Traceability.Model.SC_BottleTable[] GetModelList_FromTopCode(string topCode)
        {
            // Maps every matching row into an array sized to the row count. Unlike
            // DataTableToList, this does not skip null results from DataRowToModel, so an entry
            // can be null. The array itself is null when there are no rows.
            Traceability.Model.SC_BottleTable[] models = null;
            DataTable dt = dal.GetList(" TopCode='" + SqlValue(topCode) + "'").Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                models = new Traceability.Model.SC_BottleTable[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    models[i] = dal.DataRowToModel(dt.Rows[i]);
                }
            }
            return models;
        }
        /// <summary>
        /// 通过包装条码查询数据模型
        /// </summary>
        public Traceability.Model.SC_BottleTable[] GetModelList_FromLblCode(string lblCode)
        {
            // LblCode version of GetModelList_FromTopCode, with the same null rules.
            Traceability.Model.SC_BottleTable[] models = null;
            DataTable dt = dal.GetList(" LblCode='" + SqlValue(lblCode) + "'").Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                models = new Traceability.Model.SC_BottleTable[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    models[i] = dal.DataRowToModel(dt.Rows[i]);
                }
            }
            return models;
        }
        /// <summary>
        /// Array of all rows selected by the raw strWhere; null when none match.
        /// </summary>
        public Traceability.Model.SC_BottleTable[] GetModelList_FromStrWhere(string strWhere)
        {
            Traceability.Model.SC_BottleTable[] models = null;
            DataTable dt = dal.GetList(strWhere).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                models = new Traceability.Model.SC_BottleTable[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    models[i] = dal.DataRowToModel(dt.Rows[i]);
                }
            }
            return models;
        }
        #endregion  BasicMethod
    }
}
