/*
 * Forwards to the summary table's data-access object, either directly or after building a SQL
 * WHERE fragment from its arguments. That fragment then goes to a data-access call such as
 * DeleteByStrWhere, GetRecordCount, GetFieldList, GetList, UpdateHandleState, UpdateUpLoadState or
 * UpdateOtherAttribute. String arguments that end up inside quoted literals pass through EscapeSql
 * first. Parameters named strWhere are concatenated or forwarded as raw SQL. Query helpers read
 * only the first DataTable of the returned DataSet and turn its rows into string arrays or models.
 * Arrays come back null when nothing matches, while GetModelList and DataTableToList return an
 * empty list. The only state is the data-access object held in dal, so an instance carries no data
 * between calls and methods can be called in any order.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Traceability.Model;
namespace Traceability.BLL
{
	/// <summary>
	/// SC_SummaryTable
	/// </summary>
	public class SC_SummaryTable
	{
		/// <summary>
		/// The single data-access object every method delegates to; only the constructor may
		/// replace this initial instance, and no method reassigns it afterwards.
		/// </summary>
		private readonly Traceability.DAL.Base.SC_SummaryTable dal=new Traceability.DAL.Sqlite.SC_SummaryTable();
        /// <summary>
        /// 实例化对象
        /// </summary>
        /// <param name="type">数据库类型</param>
        public SC_SummaryTable(DBType type)
        {
            switch (type)
            {
                case DBType.Sqlite:
                    dal = new DAL.Sqlite.SC_SummaryTable();
                    break;
                case DBType.MySql:
                    dal = new DAL.Sqlite.SC_SummaryTable();
                    break;
                case DBType.MSSql:
                    dal = new DAL.Sqlite.SC_SummaryTable();
                    break;
                default:
                    dal = new DAL.Sqlite.SC_SummaryTable();
                    break;
            }
        }

      
		//增加一条数据
		public bool Add(Traceability.Model.SC_SummaryTable model)
		{
			// Returns whatever the data-access Add reports; the model is not checked or altered at
			// this layer, so any validation must happen before the call or inside the data-access
			// class.
			return dal.Add(model);
		}
		//更新一条数据
		public bool Update(Traceability.Model.SC_SummaryTable model)
		{
			return dal.Update(model);
		}
        //清空表数据
        public bool Delete()
        {
            // Unlike the DeleteBy methods, this passes no condition at all, so which rows are
            // removed is decided entirely by the data-access Delete.
            return dal.Delete();
        }
        //得到实体
        public Traceability.Model.SC_SummaryTable GetModel()
		{
			// No key or condition is passed, so which row, if any, becomes the returned model is
			// decided inside the data-access GetModel.
			return dal.GetModel();
		}
		//得到数据集
		public DataSet GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}

        //得到实体集
        public List<Traceability.Model.SC_SummaryTable> GetModelList(string strWhere)
        {
            // Only Tables[0] of the DataSet is read; its rows go through DataTableToList, so rows
            // that map to null are dropped and a query with no matches yields an empty list rather
            // than null.
            DataSet ds = dal.GetList(strWhere);
            return DataTableToList(ds.Tables[0]);
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Traceability.Model.SC_SummaryTable> DataTableToList(DataTable dt)
		{
			List<Traceability.Model.SC_SummaryTable> list=new List<Traceability.Model.SC_SummaryTable>();
			// The row count is read once up front; with zero rows the loop is skipped and the
			// freshly created empty list is returned, so this method never returns null.
			int rowsCount=dt.Rows.Count;
			if (rowsCount>0)
			{
				Traceability.Model.SC_SummaryTable model;
				for (int n=0;n<rowsCount;n++)
				{
					// Each row is converted by the data-access DataRowToModel; a null result is
					// skipped rather than added, so the list can be shorter than dt.Rows.Count.
					model=dal.DataRowToModel(dt.Rows[n]);
					if (model!=null)
					{
						list.Add(model);
					}
				}
			}
			return list;
		}

        //获得所有数据
        public DataSet GetAllList()
        {
            return GetList("");
        }
		//获得记录总数
		public int GetRecordCount(string strWhere)
		{
			return dal.GetRecordCount(strWhere);
		}
		//获得数据列表
		public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
		{
			// The paging bounds and sort expression are forwarded unchecked; how startIndex and
			// endIndex select rows is defined by the data-access GetListByPage.
			return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
		}

        /// <summary>
        /// 通过工单号删除
        /// </summary>
        public bool DeleteByOrderSN(string orderSN)
        {
            // EscapeSql doubles any single quote, so an order number AB'1 becomes the literal
            // 'AB''1' and stays one string value; a null argument concatenates as nothing, giving
            // the condition OrderSN=''.
            return dal.DeleteByStrWhere(" OrderSN='" + EscapeSql(orderSN) + "' ");
        }

        /// <summary>
        /// 通过订单号删除
        /// </summary>
        public bool DeleteByOrderNo(string orderNo)
        {
            return dal.DeleteByStrWhere(" OrderNo='" + EscapeSql(orderNo) + "' ");
        }

        /// <summary>
        /// 通过订单号和产品码删除
        /// </summary>
        public bool DeleteByOrderNoAndProductCode(string orderNo, string ProductCode)
        {
            // The two tests are joined with and, so a row is deleted only when both its order
            // number and product code match.
            return dal.DeleteByStrWhere(" OrderNo='" + EscapeSql(orderNo) + "' and ProductCode='" + EscapeSql(ProductCode) + "'");
        }

        /// <summary>
        /// 通过订单号和批次号和产品码删除
        /// </summary>
        public bool DeleteByOrderNoAndBatchNoAndProductCode(string orderNo, string batchNo, string ProductCode)
        {
            // Three escaped equality tests joined with and; each value is escaped on its own, so a
            // quote in one argument cannot close the literal of another.
            return dal.DeleteByStrWhere(" OrderNo='" + EscapeSql(orderNo) + "' and BatchNo='" + EscapeSql(batchNo) + "' and ProductCode='" + EscapeSql(ProductCode) + "'");
        }

        /// <summary>
        /// 通过一级码和二级码删除
        /// </summary>
        public bool DeleteByLv1CodeAndLv2Code(string lv1Code,string lv2Code)
        {
            // Deletes only rows carrying this exact pair of first-level and second-level codes;
            // rows that share just one of the two codes are kept.
            return dal.DeleteByStrWhere(" Lv1Code='" + EscapeSql(lv1Code) + "' and Lv2Code='"+ EscapeSql(lv2Code) + "'");
        }
        /// <summary>
        /// 通过List<string>一级码列表删除
        /// </summary>
        public bool DeleteByLv1CodeList(List<string> list)
        {
            // Builds a comma-separated IN list: for the items A and B'C the fragment becomes "
            // Lv1Code in ('A','B''C' )". Index 0 is handled apart so that no comma precedes the
            // first item. A null list throws at list.Count before any SQL is built.
            System.Text.StringBuilder sqlString = new System.Text.StringBuilder();
            sqlString.Append(" Lv1Code in (");
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    sqlString.Append("'" + EscapeSql(list[i]) + "'");
                }
                else
                {
                    sqlString.Append(",'" + EscapeSql(list[i]) + "'");
                }
            }
            sqlString.Append(" )");
            return dal.DeleteByStrWhere(sqlString.ToString());
        }
        /// <summary>
        /// 通过List<string>二级码列表删除
        /// </summary>
        public bool DeleteByLv2CodeList(List<string> list)
        {
            // Same IN-list construction as DeleteByLv1CodeList, applied to the Lv2Code column.
            System.Text.StringBuilder sqlString = new System.Text.StringBuilder();
            sqlString.Append(" Lv2Code in (");
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    sqlString.Append("'" + EscapeSql(list[i]) + "'");
                }
                else
                {
                    sqlString.Append(",'" + EscapeSql(list[i]) + "'");
                }
            }
            sqlString.Append(" )");
            return dal.DeleteByStrWhere(sqlString.ToString());
        }
        /// <summary>
        /// 通过一级码删除
        /// </summary>
        public bool DeleteByLv1Code(string code)
        {
            System.Text.StringBuilder sqlString = new System.Text.StringBuilder();
            // A single escaped equality test; every row holding this first-level code is removed,
            // however many there are.
            sqlString.Append(" Lv1Code ='"+EscapeSql(code)+"'");
            return dal.DeleteByStrWhere(sqlString.ToString());
        } 
        /// <summary>
        /// 通过二级码删除
        /// </summary>
        public bool DeleteByLv2Code(string code)
        {
            System.Text.StringBuilder sqlString = new System.Text.StringBuilder();
            sqlString.Append(" Lv2Code ='" + EscapeSql(code) + "'");
            return dal.DeleteByStrWhere(sqlString.ToString());
        }
        /// <summary>
        /// 通过处理状态删除
        /// </summary>
        public bool DeleteByHandleState(bool state)
        {
            System.Text.StringBuilder sqlString = new System.Text.StringBuilder();
            // The flag is written as an integer literal: true gives " HandleState=1" and false
            // gives " HandleState=0", the same mapping GetNumByHandleState uses when counting.
            sqlString.Append(" HandleState=" + (state == true ? 1 : 0));
            return dal.DeleteByStrWhere(sqlString.ToString());
        }
        /// <summary>
        /// 通过上传状态删除
        /// </summary>
        public bool DeleteByUpLoadState(bool state)
        {
            System.Text.StringBuilder sqlString = new System.Text.StringBuilder();
            // Same 1/0 mapping as DeleteByHandleState, applied to the upload flag.
            sqlString.Append(" UpLoadState=" + (state == true ? 1 : 0));
            return dal.DeleteByStrWhere(sqlString.ToString());
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteByStrWhere(string strWhere)
        {
            // strWhere is forwarded verbatim, without EscapeSql, so the caller must supply a
            // complete SQL condition with its literals already quoted and escaped.
            return dal.DeleteByStrWhere(strWhere);
        }

        #region 修改部分属性数据库
        /// <summary>
        /// 通过指定条件更新数据库数据
        /// </summary>
        public bool UpdateModelByField(Traceability.Model.SC_SummaryTable model,string[]fieldList)
        {
            // fieldList names which properties of model are written; how the target row is chosen
            // is left to the data-access UpdateModelByField.
            return dal.UpdateModelByField(model, fieldList);
        }

        /// <summary>
        /// 更新一级码
        /// </summary>
        public bool UpdateLv1Code(string newCode,string oldCode)
        {
            // The column name is fixed here, so callers can only change Lv1Code; newCode and
            // oldCode reach UpdateField as given, without passing through EscapeSql.
            return dal.UpdateField("Lv1Code", newCode, oldCode);
        }
        /// <summary>
        /// 通过某条件更新一级码
        /// </summary>
        public bool UpdateLv1Code(string newCode, string oldCode, string strWhere)
        {
            // Same as the two-argument overload but also forwards strWhere, unescaped, to narrow
            // which rows are changed.
            return dal.UpdateField("Lv1Code", newCode, oldCode, strWhere);
        }
        /// <summary>
        /// 更新二级码
        /// </summary>
        public bool UpdateLv2Code(string newCode, string oldCode)
        {
            // Second-level counterpart of UpdateLv1Code; the values are forwarded without
            // EscapeSql.
            return dal.UpdateField("Lv2Code",newCode,oldCode);
        }
        /// <summary>
        /// 通过某条件更新二级码
        /// </summary>
        public bool UpdateLv2Code(string newCode, string oldCode, string strWhere)
        {
            return dal.UpdateField("Lv2Code", newCode, oldCode,strWhere);
        }
        /// <summary>
        /// 用指定值更新指定一级码
        /// </summary>
        public bool UpdateDefaultLv1Code(string defaultCode, string strWhere)
        {
            // Sets Lv1Code to defaultCode on every row matched by strWhere; no old value is
            // compared, so the condition alone decides which rows change.
            return dal.UpdateFieldByStrWhere("Lv1Code", defaultCode, strWhere);
        }
        /// <summary>
        /// 用指定值更新指定二级码
        /// </summary>
        public bool UpdateDefaultLv2Code(string defaultCode, string strWhere)
        {
            // Second-level counterpart of UpdateDefaultLv1Code; strWhere alone selects the rows.
            return dal.UpdateFieldByStrWhere("Lv2Code", defaultCode, strWhere);
        }
        /// <summary>
        /// 通过一级码更新处理状态
        /// </summary>
        public bool UpdateHandleStateByLv1Code(bool state, List<string> list)
        {
            // Builds the condition handed to UpdateHandleState together with the new state. This
            // fragment has no leading space, unlike the delete lists: for the single item A it
            // reads "Lv1Code in ('A' )".
            System.Text.StringBuilder sqlString = new System.Text.StringBuilder();
            sqlString.Append("Lv1Code in (");
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    sqlString.Append("'" + EscapeSql(list[i]) + "'");
                }
                else
                {
                    sqlString.Append(",'" + EscapeSql(list[i]) + "'");
                }
            }
            sqlString.Append(" )");
            return dal.UpdateHandleState(state, sqlString.ToString());
        }
        /// <summary>
        /// 通过二级码更新处理状态
        /// </summary>
        public bool UpdateHandleStateByLv2Code(bool state, List<string> list)
        {
            // Same list building as UpdateHandleStateByLv1Code, keyed on Lv2Code.
            System.Text.StringBuilder sqlString = new System.Text.StringBuilder();
            sqlString.Append("Lv2Code in (");
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    sqlString.Append("'" + EscapeSql(list[i]) + "'");
                }
                else
                {
                    sqlString.Append(",'" + EscapeSql(list[i]) + "'");
                }
            }
            sqlString.Append(" )");
            return dal.UpdateHandleState(state, sqlString.ToString());
        }
        /// <summary>
        /// 通过一级码更新上传状态
        /// </summary>
        public bool UpdateUpLoadStateByLv1Code(bool state, List<string> list)
        {
            // Same IN-list construction as the handle-state updates, but the condition is routed
            // to UpdateUpLoadState.
            System.Text.StringBuilder sqlString = new System.Text.StringBuilder();
            sqlString.Append("Lv1Code in (");
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    sqlString.Append("'" + EscapeSql(list[i]) + "'");
                }
                else
                {
                    sqlString.Append(",'" + EscapeSql(list[i]) + "'");
                }
            }
            sqlString.Append(" )");
            return dal.UpdateUpLoadState(state, sqlString.ToString());
        }
        /// <summary>
        /// 通过二级码更新上传状态
        /// </summary>
        public bool UpdateUpLoadStateByLv2Code(bool state, List<string> list)
        {
            // Second-level variant of UpdateUpLoadStateByLv1Code.
            System.Text.StringBuilder sqlString = new System.Text.StringBuilder();
            sqlString.Append("Lv2Code in (");
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    sqlString.Append("'" + EscapeSql(list[i]) + "'");
                }
                else
                {
                    sqlString.Append(",'" + EscapeSql(list[i]) + "'");
                }
            }
            sqlString.Append(" )");
            return dal.UpdateUpLoadState(state, sqlString.ToString());
        }
        /// <summary>
        /// 通过三级码更新上传状态
        /// </summary>
        public bool UpdateUpLoadStateByLv3Code(bool state, List<string> list)
        {
            // Third-level variant; among the list-based update and delete methods in this class,
            // Lv3Code is used only here, for the upload state.
            System.Text.StringBuilder sqlString = new System.Text.StringBuilder();
            sqlString.Append("Lv3Code in (");
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    sqlString.Append("'" + EscapeSql(list[i]) + "'");
                }
                else
                {
                    sqlString.Append(",'" + EscapeSql(list[i]) + "'");
                }
            }
            sqlString.Append(" )");
            return dal.UpdateUpLoadState(state, sqlString.ToString());
        }

        #region 更新附加属性数据
        /// <summary>
        /// 通过一级码更新附加属性数据
        /// </summary>
        public bool UpdateOtherAttributeByLv1Code(string value, string lv1Code)
        {
            // Single-code overload: the code is escaped into the condition, while value is passed
            // to UpdateOtherAttribute as given.
            return dal.UpdateOtherAttribute(value, "Lv1Code='" + EscapeSql(lv1Code) + "'");
        }
        /// <summary>
        /// 通过二级码更新附加属性数据
        /// </summary>
        public bool UpdateOtherAttributeByLv2Code(string value, string lv2Code)
        {
            // Second-level single-code overload; the same escaping applies to the code only.
            return dal.UpdateOtherAttribute(value, "Lv2Code='" + EscapeSql(lv2Code) + "'");
        }
        /// <summary>
        /// 通过一级码列表更新附加属性数据
        /// </summary>
        public bool UpdateOtherAttributeByLv1Code(string value, string[] listCode)
        {
            // Array overload, closing the list with ")" and no space: for the codes A and B the
            // condition is "Lv1Code in ('A','B')". A null array throws at listCode.Length.
            System.Text.StringBuilder sqlString = new System.Text.StringBuilder();  
            sqlString.Append("Lv1Code in (");
            for (int i = 0; i < listCode.Length; i++)
            {
                if(i==0)
                {
                    sqlString.Append("'"+ EscapeSql(listCode[i]) + "'");
                }
                else
                {
                    sqlString.Append(",'" + EscapeSql(listCode[i]) + "'");
                }
            }
            sqlString.Append(")");
            return dal.UpdateOtherAttribute(value, sqlString.ToString());
        }
        /// <summary>
        /// 通过二级码列表更新附加属性数据
        /// </summary>
        public bool UpdateOtherAttributeByLv2Code(string value, string[] listCode)
        {
            // Second-level array overload, built the same way as the Lv1Code one.
            System.Text.StringBuilder sqlString = new System.Text.StringBuilder();
            sqlString.Append("Lv2Code in (");
            for (int i = 0; i < listCode.Length; i++)
            {
                if (i == 0)
                {
                    sqlString.Append("'" + EscapeSql(listCode[i]) + "'");
                }
                else
                {
                    sqlString.Append(",'" + EscapeSql(listCode[i]) + "'");
                }
            }
            sqlString.Append(")");
            return dal.UpdateOtherAttribute(value, sqlString.ToString());
        }
        #endregion
        #endregion

        #region GetNumber
        /// <summary>
        /// 通过工单号获得记录数
        /// </summary>
        public int GetLv1NumByOrderSN(string orderSN)
        {
            // Counts in memory: GetFieldList returns the Lv1Code column for the matching rows, and
            // the result is the row count of its first table. Every matching row is therefore
            // loaded just to be counted, whereas GetNumByOrderSN asks GetRecordCount instead.
            return dal.GetFieldList("Lv1Code", " OrderSN='" + EscapeSql(orderSN) + "' ").Tables[0].Rows.Count;
        }
        /// <summary>
        /// 通过订单号获得记录数
        /// </summary>
        public int GetLv1NumByOrderNo(string orderNo)
        {
            return dal.GetFieldList("Lv1Code", " OrderNo='" + EscapeSql(orderNo) + "' ").Tables[0].Rows.Count;
        }
        /// <summary>
        /// 通过订单号和产品码获得记录数
        /// </summary>
        public int GetLv1NumByOrderNoAndProductCode(string orderNo, string ProductCode)
        {
            // Same in-memory count as GetLv1NumByOrderSN, filtered on order number and product
            // code together.
            return dal.GetFieldList("Lv1Code", " OrderNo='" + EscapeSql(orderNo) + "' and ProductCode='" + EscapeSql(ProductCode) + "' ").Tables[0].Rows.Count;
        }
        /// <summary>
        /// 通过订单号和批次号和产品码获得记录数
        /// </summary>
        public int GetLv1NumByOrderNoAndBatchNoAndProductCode(string orderNo, string batchNo, string ProductCode)
        {
            return dal.GetFieldList("Lv1Code", " OrderNo='" + EscapeSql(orderNo) + "' and  BatchNo='" + EscapeSql(batchNo) + "' and ProductCode='" + EscapeSql(ProductCode) + "' ").Tables[0].Rows.Count;
        }
        /// <summary>
        /// 通过订单号和批次号和产品码和指定条件获得记录数
        /// </summary>
        public int GetLv1NumByOrderNoAndBatchNoAndProductCodeAndStrWhere(string orderNo, string batchNo, string ProductCode,string strWhere)
        {
            // strWhere is appended after a trailing "and" without escaping, so it must be a
            // complete predicate. For example, with strWhere UpLoadState=0 the condition ends in
            // "... and UpLoadState=0".
            return dal.GetFieldList("Lv1Code", " OrderNo='" + EscapeSql(orderNo) + "' and  BatchNo='" + EscapeSql(batchNo) + "' and ProductCode='" + EscapeSql(ProductCode) + "' and "+ strWhere).Tables[0].Rows.Count;
        }

        /// <summary>
        /// 通过工单号获得记录数
        /// </summary>
        public int GetLv2NumByOrderSN(string orderSN)
        {
            // Same in-memory count as GetLv1NumByOrderSN, but over the Lv2Code column; the result
            // is the number of rows GetFieldList returns.
            return dal.GetFieldList("Lv2Code", " OrderSN='" + EscapeSql(orderSN) + "' ").Tables[0].Rows.Count;
        }
        /// <summary>
        /// 通过订单号获得记录数
        /// </summary>
        public int GetLv2NumByOrderNo(string orderNo)
        {
            return dal.GetFieldList("Lv2Code", " OrderNo='" + EscapeSql(orderNo) + "' ").Tables[0].Rows.Count;
        }
        /// <summary>
        /// 通过订单号和产品码获得记录数
        /// </summary>
        public int GetLv2NumByOrderNoAndProductCode(string orderNo, string ProductCode)
        {
            return dal.GetFieldList("Lv2Code", " OrderNo='" + EscapeSql(orderNo) + "' and ProductCode='" + EscapeSql(ProductCode) + "' ").Tables[0].Rows.Count;
        }
        /// <summary>
        /// 通过订单号和批次号和产品码获得记录数
        /// </summary>
        public int GetLv2NumByOrderNoAndBatchNoAndProductCode(string orderNo, string batchNo, string ProductCode)
        {
            return dal.GetFieldList("Lv2Code", " OrderNo='" + EscapeSql(orderNo) + "' and  BatchNo='" + EscapeSql(batchNo) + "' and ProductCode='" + EscapeSql(ProductCode) + "' ").Tables[0].Rows.Count;
        }
        /// <summary>
        /// 通过订单号和批次号和产品码和指定条件获得记录数
        /// </summary>
        public int GetLv2NumByOrderNoAndBatchNoAndProductCodeAndStrWhere(string orderNo, string batchNo, string ProductCode, string strWhere)
        {
            // As GetLv1NumByOrderNoAndBatchNoAndProductCodeAndStrWhere, with strWhere appended raw
            // after "and".
            return dal.GetFieldList("Lv2Code", " OrderNo='" + EscapeSql(orderNo) + "' and  BatchNo='" + EscapeSql(batchNo) + "' and ProductCode='" + EscapeSql(ProductCode) + "' and " + strWhere).Tables[0].Rows.Count;
        }

        /// <summary>
        /// 通过一级码获得记录数
        /// </summary>
        public int GetNumByLv1Code(string data)
        {
            // Counts through GetRecordCount rather than loading rows; a result above 1 means the
            // same first-level code is stored on more than one row.
            return dal.GetRecordCount("Lv1Code = '"+ EscapeSql(data) + "'");
        }
        /// <summary>
        /// 通过二级码获得记录数
        /// </summary>
        public int GetNumByLv2Code(string data)
        {
            return dal.GetRecordCount("Lv2Code = '" + EscapeSql(data) + "'");
        }
        /// <summary>
        /// 通过工单号获得记录数
        /// </summary>
        public int GetNumByOrderSN(string orderSN)
        {
            // Server-side count counterpart of GetLv1NumByOrderSN; both use the same order filter.
            return dal.GetRecordCount(" OrderSN='" + EscapeSql(orderSN) + "' ");
        }
        /// <summary>
        /// 通过订单号获得记录数
        /// </summary>
        public int GetNumByOrderNo(string orderNo)
        {
            return dal.GetRecordCount(" OrderNo='" + EscapeSql(orderNo) + "' ");
        }
        /// <summary>
        /// 通过订单号和产品码获得记录数
        /// </summary>
        public int GetNumByOrderNoAndProductCode(string orderNo, string ProductCode)
        {
            return dal.GetRecordCount(" OrderNo='" + EscapeSql(orderNo) + "' and ProductCode='" + EscapeSql(ProductCode) + "' ");
        }
        /// <summary>
        /// 通过订单号和批次号和产品码获得记录数
        /// </summary>
        public int GetNumByOrderNoAndBatchNoAndProductCode(string orderNo, string batchNo, string ProductCode)
        {
            return dal.GetRecordCount(" OrderNo='" + EscapeSql(orderNo) + "' and  BatchNo='" + EscapeSql(batchNo) + "' and ProductCode='" + EscapeSql(ProductCode) + "' ");
        }
        /// <summary>
        /// 通过订单号和批次号和产品码和指定条件获得记录数
        /// </summary>
        public int GetNumByOrderNoAndBatchNoAndProductCodeAndStrWhere(string orderNo, string batchNo, string ProductCode, string strWhere)
        {
            return dal.GetRecordCount(" OrderNo='" + EscapeSql(orderNo) + "' and  BatchNo='" + EscapeSql(batchNo) + "' and ProductCode='" + EscapeSql(ProductCode) + "' and "+ strWhere);
        }
        /// <summary>
        /// 通过处理状态获得记录数
        /// </summary>
        public int GetNumByHandleState(bool state)
        {
            // The boolean becomes 1 or 0 in the condition, as in DeleteByHandleState.
            return dal.GetRecordCount(" HandleState =" + (state == true ? 1 : 0));
        }
        /// <summary>
        /// 通过上传状态获得记录数
        /// </summary>
        public int GetNumByUpLoadState(bool state)
        {
            return dal.GetRecordCount(" UpLoadState=" + (state == true ? 1 : 0));
        }

        /// <summary>
        /// 通过工单号和上传状态获得记录数
        /// </summary>
        public int GetNumByOrderSNAndUpLoadState(string orderSN,bool state)
        {
            // Combines an escaped order filter with the numeric upload flag: for the order W1 and
            // false, the condition is " OrderSN='W1' and UpLoadState=0".
            return dal.GetRecordCount(" OrderSN='" + EscapeSql(orderSN) + "' and UpLoadState=" + (state == true ? 1 : 0));
        }
        #endregion

        #region GetModel
        /// <summary>
        /// 通过工单号查询没有达到条件的一级码
        /// </summary>
        public string[] Get_Lv1Code_FromOrderSN(string orderSN,int ratio)
        {
            // Selects the order's rows whose Lv2Code group, counted within the same order, does
            // not hold exactly ratio rows. With ratio 4, a Lv2Code that has 3 rows in the order
            // contributes all 3 of its Lv1Codes, while groups of exactly 4 contribute none.
            System.Text.StringBuilder sqlString = new System.Text.StringBuilder();
            sqlString.Append(" OrderSN='" + EscapeSql(orderSN) + "' ");
            // The subquery names the table SC_SummaryTable directly instead of going through the
            // data-access layer, so it depends on that table name.
            sqlString.Append(" and Lv2Code in (select Lv2Code from SC_SummaryTable where  OrderSN='"+ EscapeSql(orderSN) + "'");
            // ratio is an int, so it is concatenated as a plain number; a ratio of 0 matches every
            // group, since no group has a count of 0.
            sqlString.Append("  group by Lv2Code having Count(1)!="+ ratio + ")");
            DataTable table = dal.GetFieldList("Lv1Code", sqlString.ToString()).Tables[0];
            // Stays null when no row matches, so callers must test for null rather than for an
            // empty array.
            string[] lv1Codes = null;
            if (table.Rows.Count > 0)
            {
                lv1Codes = new string[table.Rows.Count];
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    // A DBNull cell turns into an empty string through ToString, so the array can
                    // hold empty entries.
                    lv1Codes[i] = table.Rows[i]["Lv1Code"].ToString();
                }
            }
            return lv1Codes;
        }
        /// <summary>
        /// 通过工单号查询没有达到条件的二级码
        /// </summary>
        public string[] Get_Lv2Code_FromOrderSN(string orderSN, int ratio)
        {
            // Same grouping test as Get_Lv1Code_FromOrderSN, but reads the Lv2Code column. A code
            // can therefore appear several times, once for each row GetFieldList returns for its
            // group.
            System.Text.StringBuilder sqlString = new System.Text.StringBuilder();
            sqlString.Append(" OrderSN='" + EscapeSql(orderSN) + "' ");
            sqlString.Append(" and Lv2Code in (select Lv2Code from SC_SummaryTable where  OrderSN='" + EscapeSql(orderSN) + "'");
            sqlString.Append("  group by Lv2Code having Count(1)!=" + ratio + ")");
            DataTable table = dal.GetFieldList("Lv2Code", sqlString.ToString()).Tables[0];
            string[] lv2Codes = null;
            if (table.Rows.Count > 0)
            {
                lv2Codes = new string[table.Rows.Count];
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    lv2Codes[i] = table.Rows[i]["Lv2Code"].ToString();
                }
            }
            return lv2Codes;
        }

        /// <summary>
        /// 通过工单号查询重复的一级码
        /// </summary>
        public string[] Get_RepeatedLv1Code_FromOrderSN(string orderSN)
        {
            // Finds first-level codes that occur more than once within the order: the subquery
            // groups the order's rows by Lv1Code and keeps groups with Count(1)>1. The outer
            // filter then returns the order's rows whose Lv1Code is in that set.
            System.Text.StringBuilder sqlString = new System.Text.StringBuilder();
            sqlString.Append(" OrderSN='" + EscapeSql(orderSN) + "' ");
            sqlString.Append(" and Lv1Code in (select Lv1Code from SC_SummaryTable where  OrderSN='" + EscapeSql(orderSN) + "'");
            sqlString.Append("  group by Lv1Code having Count(1)>1)");
            DataTable table = dal.GetFieldList("Lv1Code", sqlString.ToString()).Tables[0];
            string[] lv1Codes = null;
            if (table.Rows.Count > 0)
            {
                lv1Codes = new string[table.Rows.Count];
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    lv1Codes[i] = table.Rows[i]["Lv1Code"].ToString();
                }
            }
            return lv1Codes;
        }


        /// <summary>
        /// 通过二级码查询一级码
        /// </summary>
        public string[] Get_Lv1Code_FromLv2Code(string lv2Code)
        {
            // Reverse lookup from one second-level code to its first-level codes; it returns null,
            // not an empty array, when the code has no rows.
            DataTable table = dal.GetFieldList("Lv1Code","Lv2Code='"+EscapeSql(lv2Code)+"'").Tables[0];
            string[] lvCodes = null;
            if (table.Rows.Count > 0)
            {
                lvCodes = new string[table.Rows.Count];
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    lvCodes[i] = table.Rows[i]["Lv1Code"].ToString();
                }
            }
            return lvCodes;
        }
        /// <summary>
        /// 通过某一Where条件查询
        /// </summary>
        public string[] Get_Lv1Code_FromStrWhere(string strWhere)
        {
            // strWhere is used unescaped as the whole condition; the same null-on-empty rule
            // applies.
            DataTable table = dal.GetFieldList("Lv1Code", strWhere).Tables[0];
            string[] lvCodes = null;
            if (table.Rows.Count > 0)
            {
                lvCodes = new string[table.Rows.Count];
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    lvCodes[i] = table.Rows[i]["Lv1Code"].ToString();
                }
            }
            return lvCodes;
        }

        /// <summary>
        /// 通过一级码查询二级码
        /// </summary>
        public string[] Get_Lv2Code_FromLv1Code(string lv1Code)
        {
            // Lookup from one first-level code to its second-level codes, returning null when
            // nothing matches.
            DataTable table = dal.GetFieldList("Lv2Code", "Lv1Code='" + EscapeSql(lv1Code) + "'").Tables[0];
            string[] lvCodes = null;
            if (table.Rows.Count > 0)
            {
                lvCodes = new string[table.Rows.Count];
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    lvCodes[i] = table.Rows[i]["Lv2Code"].ToString();
                }
            }
            return lvCodes;
        }
        /// <summary>
        /// 通过某一Where条件查询
        /// </summary>
        public string[] Get_Lv2Code_FromStrWhere(string strWhere)
        {
            DataTable table = dal.GetFieldList("Lv2Code", strWhere).Tables[0];
            string[] lvCodes = null;
            if (table.Rows.Count > 0)
            {
                lvCodes = new string[table.Rows.Count];
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    lvCodes[i] = table.Rows[i]["Lv2Code"].ToString();
                }
            }
            return lvCodes;
        }

        /// <summary>
        /// 通过一级码获取相关数据
        /// </summary>
        public Traceability.Model.SC_SummaryTable[] GetModelList_FromLv1Code(string lv1Code)
        {
            // Unlike DataTableToList, a null from DataRowToModel is stored as a null entry, so the
            // array length always equals the row count. No rows gives a null array.
            DataTable table = dal.GetList(" Lv1Code='" + EscapeSql(lv1Code) + "'").Tables[0];
            Traceability.Model.SC_SummaryTable[] models = null;
            if (table.Rows.Count > 0)
            {
                models = new Traceability.Model.SC_SummaryTable[table.Rows.Count];
                for (int i = 0; i < table.Rows.Count; i++)
                {                 
                    models[i] = dal.DataRowToModel(table.Rows[i]);
                }
            }
            return models;
        }
        /// <summary>
        /// 通过二级码获取相关数据
        /// </summary>
        public Traceability.Model.SC_SummaryTable[] GetModelList_FromLv2Code(string lv2Code)
        {
            // Same conversion as GetModelList_FromLv1Code, keyed on the second-level code.
            DataTable table = dal.GetList(" Lv2Code='" + EscapeSql(lv2Code) + "'").Tables[0];
            Traceability.Model.SC_SummaryTable[] models = null;
            if (table.Rows.Count > 0)
            {
                models = new Traceability.Model.SC_SummaryTable[table.Rows.Count];
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    models[i] = dal.DataRowToModel(table.Rows[i]);
                }
            }
            return models;
        }
        /// <summary>
        /// 通过三级码获取相关数据
        /// </summary>
        public Traceability.Model.SC_SummaryTable[] GetModelList_FromLv3Code(string lv3Code)
        {
            // Same conversion keyed on the third-level code.
            DataTable table = dal.GetList(" Lv3Code='" + EscapeSql(lv3Code) + "'").Tables[0];
            Traceability.Model.SC_SummaryTable[] models = null;
            if (table.Rows.Count > 0)
            {
                models = new Traceability.Model.SC_SummaryTable[table.Rows.Count];
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    models[i] = dal.DataRowToModel(table.Rows[i]);
                }
            }
            return models;
        }
        /// <summary>
        /// 通过某条指定条件获取相关数据
        /// </summary>
        public Traceability.Model.SC_SummaryTable[] GetModelList_FromStrWhere(string strWhere)
        {
            // Raw condition; same null array and null entries as GetModelList_FromLv1Code.
            DataTable table = dal.GetList(strWhere).Tables[0];
            Traceability.Model.SC_SummaryTable[] models = null;
            if (table.Rows.Count > 0)
            {
                models = new Traceability.Model.SC_SummaryTable[table.Rows.Count];
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    models[i] = dal.DataRowToModel(table.Rows[i]);
                }
            }
            return models;
        }

        /// <summary>
        /// 通过一级码查询数据
        /// </summary>
        public Traceability.Model.SC_SummaryTable GetCodeModels_FromLv1Code(string lv1Code)
        {
            Traceability.Model.SC_SummaryTable model = null;
            // Only the first row is converted, even if the code is stored on several rows; which
            // row that is depends on the order GetList returns. The result is null when nothing
            // matches.
            DataTable table = dal.GetList(" Lv1Code='" + EscapeSql(lv1Code) + "'").Tables[0];
            if (table != null && table.Rows.Count > 0)
            {
                model= dal.DataRowToModel(table.Rows[0]);
            }
            return model;
        }
        /// <summary>
        /// 通过二级码查询数据
        /// </summary>
        public Traceability.Model.SC_SummaryTable GetCodeModels_FromLv2Code(string lv2Code)
        {
            Traceability.Model.SC_SummaryTable model = null;
            // Second-level counterpart; it returns the model of the first row only, or null.
            DataTable table = dal.GetList(" Lv2Code='" + EscapeSql(lv2Code) + "'").Tables[0];
            if (table != null && table.Rows.Count > 0)
            {
                model = dal.DataRowToModel(table.Rows[0]);
            }
            return model;
        }
        /// <summary>
        /// 通过某条指定条件查询
        /// </summary>
        public Traceability.Model.SC_SummaryTable GetCodeModels_FromStrWhere(string strWhere)
        {
            Traceability.Model.SC_SummaryTable model = null;
            // strWhere is forwarded unescaped, and only the first matching row becomes the model.
            DataTable table = dal.GetList(strWhere).Tables[0];
            if (table != null && table.Rows.Count > 0)
            {
                model = dal.DataRowToModel(table.Rows[0]);
            }
            return model;
        }
        #endregion GetModel

        #region GetDataTable
        /// <summary>
        /// 通过某条件查询
        /// </summary>
        public DataTable GetDataTable_FromStrWhere(string strWhere)
        {
            // Returns the first table of GetList as it is, without model conversion, so callers
            // work with raw rows and column names.
            return dal.GetList(strWhere).Tables[0];
        }
        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote, the SQL way to write a quote inside a string literal:
            // AB'C becomes AB''C. Null is returned as null, which the callers then concatenate as
            // an empty string. No other characters are changed.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
