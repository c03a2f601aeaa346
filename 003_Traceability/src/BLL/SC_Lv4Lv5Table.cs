/*
 * Wraps one DAL object for the SC_Lv4Lv5Table table with helpers that turn order numbers, batch
 * numbers, product codes, Lv4/Lv5 codes and state flags into SQL where-clause text. That text is
 * handed to the DAL's delete, update, count and select calls. The constructor fixes the single dal
 * instance that every method uses; there is no other shared state and no required call order.
 * String values placed inside quoted literals go through Escape first, while parameters named
 * strWhere are inserted as raw SQL. Select results come back as a DataSet whose first table is
 * read and then turned into models, counts or string arrays.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using Traceability.Model;
using System.Text;

namespace Traceability.BLL
{
    /// <summary>
    /// SC_Lv4Lv5Table
    /// </summary>
    public class SC_Lv4Lv5Table
    {
        /// <summary>
        /// Declared as the base DAL type so any implementation can be held. The constructor assigns
        /// it again in every branch, so the initializer's instance is replaced before any method
        /// runs.
        /// </summary>
        private readonly Traceability.DAL.Base.SC_Lv4Lv5Table dal = new Traceability.DAL.Sqlite.SC_Lv4Lv5Table();

        public SC_Lv4Lv5Table(DBType type)
        {
            // Every branch, including default, builds Traceability.DAL.Sqlite.SC_Lv4Lv5Table, so
            // whatever DBType is passed, the methods below run against that same DAL class.
            switch (type)
            {
                case DBType.Sqlite:
                    dal = new Traceability.DAL.Sqlite.SC_Lv4Lv5Table();
                    break;
                case DBType.MySql:
                    dal = new Traceability.DAL.Sqlite.SC_Lv4Lv5Table();
                    break;
                case DBType.MSSql:
                    dal = new Traceability.DAL.Sqlite.SC_Lv4Lv5Table();
                    break;
                default:
                    dal = new Traceability.DAL.Sqlite.SC_Lv4Lv5Table();
                    break;
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string Escape(string value)
        {
            // Doubling each single quote lets the value sit inside a '...' SQL literal without
            // ending it early; for example ab'c becomes ab''c. Null stays null, and when that null
            // is concatenated into a clause C# treats it as empty, giving the literal ''.
            return value == null ? null : value.Replace("'", "''");
        }


        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Traceability.Model.SC_Lv4Lv5Table model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Traceability.Model.SC_Lv4Lv5Table model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除所有数据
        /// </summary>
        public bool Delete()
        {
            // Takes no filter; which rows are removed is decided entirely by the DAL's Delete.
            return dal.Delete();
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Traceability.Model.SC_Lv4Lv5Table GetModel()
        {
            // No key is passed, so which record comes back is decided by the DAL's GetModel.
            return dal.GetModel();
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // strWhere reaches the DAL unchanged as raw SQL, so the caller must supply a complete
            // condition.
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Traceability.Model.SC_Lv4Lv5Table> GetModelList(string strWhere)
        {
            // Only Tables[0] of the returned DataSet is read, so a DataSet without tables would
            // throw here. Rows the DAL cannot map are dropped by DataTableToList.
            DataSet ds = dal.GetList(strWhere);
            return DataTableToList(ds.Tables[0]);
        }


        /// <summary>
        /// 将DataTable转换为List
        /// </summary>
        public List<Traceability.Model.SC_Lv4Lv5Table> DataTableToList(DataTable dt)
        {
            List<Traceability.Model.SC_Lv4Lv5Table> list = new List<Traceability.Model.SC_Lv4Lv5Table>();

            // Rows are mapped in table order. Any row for which DataRowToModel returns null is
            // left out, so the list can be shorter than dt.Rows.Count. An empty table gives an
            // empty list, never null.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Traceability.Model.SC_Lv4Lv5Table model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = dal.DataRowToModel(dt.Rows[n]);
                    if (model != null)
                    {
                        list.Add(model);
                    }
                }
            }
            return list;
        }



        /// <summary>
        /// 获得全部数据列表
        /// </summary>
        public DataSet GetAllList()
        {
            // Passes an empty filter string to GetList; what rows that yields is decided by the
            // DAL's GetList.
            return GetList("");
        }

        /// <summary>
        /// 获得记录总数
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
            // All four arguments go to the DAL unchanged; strWhere and orderby are raw SQL
            // fragments, and how startIndex and endIndex bound the page is set by the DAL.
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }

        /// <summary>
        /// 通过OrderSN删除数据
        /// </summary>
        public bool DeleteByOrderSN(string orderSN)
        {
            // Builds OrderSN='value' with the value escaped; a null orderSN becomes OrderSN='',
            // which matches only rows holding an empty string.
            return dal.DeleteByStrWhere(" OrderSN='" + Escape(orderSN) + "' ");
        }

        /// <summary>
        /// 通过OrderNo删除数据
        /// </summary>
        public bool DeleteByOrderNo(string orderNo)
        {
            return dal.DeleteByStrWhere(" OrderNo='" + Escape(orderNo) + "' ");
        }

        /// <summary>
        /// 通过OrderNo,ProductCode删除数据
        /// </summary>
        public bool DeleteByOrderNoAndProductCode(string orderNo, string ProductCode)
        {
            // Both conditions are joined with and, so only rows matching the order and the product
            // at the same time are deleted.
            return dal.DeleteByStrWhere(" OrderNo='" + Escape(orderNo) + "' and ProductCode='" + Escape(ProductCode) + "'");
        }

        /// <summary>
        /// 通过OrderNo,[BatchNo],ProductCode删除数据
        /// </summary>
        public bool DeleteByOrderNoAndBatchNoAndProductCode(string orderNo, string batchNo, string ProductCode)
        {
            return dal.DeleteByStrWhere(" OrderNo='" + Escape(orderNo) + "' and BatchNo='"+Escape(batchNo)+"' and ProductCode='" + Escape(ProductCode) + "'");
        }

        /// <summary>
        /// 通过二级码和三级码删除数据
        /// </summary>
        public bool DeleteByLv4CodeAndLv5Code(string lv4Code, string lv5Code)
        {
            // Deletes only rows holding this exact Lv4/Lv5 pair; rows that share just one of the
            // two codes are kept.
            return dal.DeleteByStrWhere(" Lv4Code='" + Escape(lv4Code) + "' and Lv5Code='" + Escape(lv5Code) + "'");
        }

        /// <summary>
        /// 通过LV4删除数据(多)
        /// </summary>
        public bool DeleteByLv4CodeList(List<string> list)
        {
            // Builds Lv4Code in (...) by writing the first value bare and putting a comma before
            // each later one; for example ["A1","B2"] gives Lv4Code in ('A1','B2' ). An empty list
            // gives Lv4Code in ( ) with nothing inside, and a null list throws at list.Count.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" Lv4Code in (");
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    strSql.Append("'" + Escape(list[i]) + "'");
                }
                else {
                    strSql.Append(",'" + Escape(list[i]) + "'");
                }
            }
            strSql.Append(" )");
            return dal.DeleteByStrWhere(strSql.ToString());
        }

        /// <summary>
        /// 通过LV5删除数据(多)
        /// </summary>
        public bool DeleteByLv5CodeList(List<string> list)
        {
            // Same in-list construction as DeleteByLv4CodeList, but matched against the Lv5Code
            // column.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" Lv5Code in (");
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    strSql.Append("'" + Escape(list[i]) + "'");
                }
                else {
                    strSql.Append(",'" + Escape(list[i]) + "'");
                }
            }
            strSql.Append(" )");
            return dal.DeleteByStrWhere(strSql.ToString());
        }

        /// <summary>
        /// 通过Lv4Code来删除消息
        /// </summary>
        public bool DeleteByLv4Code(string code)
        {
            // A single exact-match clause, so every row carrying this Lv4Code is deleted, however
            // many there are.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" Lv4Code ='" + Escape(code) + "'");
            return dal.DeleteByStrWhere(strSql.ToString());
        }


        /// <summary>
        /// 通过Lv5Code来删除消息
        /// </summary>
        public bool DeleteByLv5Code(string code)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" Lv5Code ='" + Escape(code) + "'");
            return dal.DeleteByStrWhere(strSql.ToString());
        }

        /// <summary>
        /// 通过HandleState删除数据
        /// </summary>
        public bool DeleteByHandleState(bool state)
        {
            StringBuilder strSql = new StringBuilder();
            // The bool is written as 1 or 0, so the clause matches rows whose HandleState column
            // holds that number; true gives HandleState=1.
            strSql.Append(" HandleState="+(state?1:0));
            return dal.DeleteByStrWhere(strSql.ToString());
        }

        /// <summary>
        /// 通过UpLoadState删除数据
        /// </summary>
        public bool DeleteByUpLoadState(bool state)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" UpLoadState=" + (state ? 1 : 0));
            return dal.DeleteByStrWhere(strSql.ToString());
        }

        /// <summary>
        /// 通过条件来删除消息
        /// </summary>
        /// <param name="strWhere"></param>
        public bool DeleteByStrWhere(string strWhere)
        {
            // strWhere reaches the DAL as raw SQL with no escaping; the caller is responsible for
            // quoting any values inside it.
            return dal.DeleteByStrWhere(strWhere);
        }

        /// <summary>
        /// 更新后指定属性介绍
        /// </summary>
        public bool UpdateModelByField(Traceability.Model.SC_Lv4Lv5Table model,string[] fieldList)
        {
            // Which columns are written is chosen by the names in fieldList. How those names are
            // checked is up to the DAL.
            return dal.UpdateModelByField(model,fieldList);
        }

        /// <summary>
        /// 更新二级码
        /// </summary>
        public bool UpdateLv4Code(string newCode,string oldCode) {
            // The column name is fixed to Lv4Code. newCode and oldCode are handed to UpdateField
            // as given and do not pass through Escape here.
            return dal.UpdateField("Lv4Code",newCode,oldCode);
        }

        /// <summary>
        /// 更新二级码（制定更新条件）
        /// </summary>
        public bool UpdateLv4Code(string newCode, string oldCode,string strWhere)
        {
            // The extra strWhere is raw SQL passed alongside the two codes; how it is combined
            // with them is left to the DAL's UpdateField.
            return dal.UpdateField("Lv4Code", newCode, oldCode,strWhere);
        }

        /// <summary>
        /// 更新三级码
        /// </summary>
        public bool UpdateLv5Code(string newCode, string oldCode)
        {
            return dal.UpdateField("Lv5Code", newCode, oldCode);
        }

        /// <summary>
        /// 更新三级码（制定更新条件）
        /// </summary>
        public bool UpdateLv5Code(string newCode, string oldCode,string strWhere)
        {
            return dal.UpdateField("Lv5Code", newCode, oldCode,strWhere);
        }

        /// <summary>
        /// 更新默认二级码
        /// </summary>
        public bool UpdateDefaultLv4Code(string defaultCode, string strWhere)
        {
            // Writes defaultCode into Lv4Code for the rows selected by the raw strWhere, whatever
            // code those rows held before.
            return dal.UpdateFieldByStrWhere("Lv4Code", defaultCode, strWhere);
        }

        /// <summary>
        /// 更新默认三级码
        /// </summary>
        public bool UpdateDefaultLv5Code(string defaultCode, string strWhere)
        {
            return dal.UpdateFieldByStrWhere("Lv5Code", defaultCode, strWhere);
        }

        /// <summary>
        /// 更新处理状态信息
        /// </summary>
        public bool UpdateHandleStateByLv4Code(bool state,List<string> list)
        {
            // Builds the same Lv4Code in (...) list as the delete helpers, here without a leading
            // space, and lets UpdateHandleState set the flag on the matching rows. An empty list
            // leaves nothing between the parentheses.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Lv4Code in (");
            for (int i = 0; i < list.Count; i++) {
                if (i == 0)
                {
                    strSql.Append("'" + Escape(list[i]) + "'");
                }
                else {
                    strSql.Append(",'" + Escape(list[i]) + "'");
                }
            }
            strSql.Append(" )");
            return dal.UpdateHandleState(state, strSql.ToString());
        }

        /// <summary>
        /// 更新处理状态信息
        /// </summary>
        public bool UpdateHandleStateByLv5Code(bool state,List<string> list)
        {
            // Lv5Code counterpart of UpdateHandleStateByLv4Code, with the same list handling.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Lv5Code in (");
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    strSql.Append("'" + Escape(list[i]) + "'");
                }
                else
                {
                    strSql.Append(",'" + Escape(list[i]) + "'");
                }
            }
            strSql.Append(" )");
            return dal.UpdateHandleState(state, strSql.ToString());
        }

        /// <summary>
        /// 更新上传状态
        /// </summary>
        public bool UpdateUpLoadStateByLv4Code(bool state, List<string> list)
        {
            // Same in-list as the handle-state update, but the DAL call changes UpLoadState
            // instead of HandleState.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Lv4Code in (");
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    strSql.Append("'" + Escape(list[i]) + "'");
                }
                else
                {
                    strSql.Append(",'" + Escape(list[i]) + "'");
                }
            }
            strSql.Append(" )");
            return dal.UpdateUpLoadState(state, strSql.ToString());
        }

        /// <summary>
        /// 更新上传状态
        /// </summary>
        public bool UpdateUpLoadStateByLv5Code(bool state, List<string> list)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Lv5Code in (");
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    strSql.Append("'" + Escape(list[i]) + "'");
                }
                else
                {
                    strSql.Append(",'" + Escape(list[i]) + "'");
                }
            }
            strSql.Append(" )");
            return dal.UpdateUpLoadState(state, strSql.ToString());
        }


        /// <summary>
        /// 更新OtherAttribute信息(通过一个二级码)
        /// </summary>
        public bool UpdateOtherAttributeByLv4Code(string value,string lv4Code)
        {
            // Targets every row with this one Lv4Code; the escaped code forms the where clause,
            // while value is passed to the DAL as given.
            return dal.UpdateOtherAttribute(value,"Lv4Code='"+Escape(lv4Code)+"'");
        }


        /// <summary>
        /// 更新OtherAttribute信息(通过一个三级码)
        /// </summary>
        public bool UpdateOtherAttributeByLv5Code(string value, string lv5Code)
        {
            return dal.UpdateOtherAttribute(value, "Lv5Code='"+Escape(lv5Code)+"'");
        }


        /// <summary>
        /// 更新OtherAttribute信息（二级码组）
        /// </summary>
        public bool UpdateOtherAttributeByLv4Code(string value, string[] listCode)
        {
            // Array overload that builds Lv4Code in ('x','y') from listCode in array order. A null
            // array throws at listCode.Length, and an empty one yields Lv4Code in () with no
            // values.
            StringBuilder strWhere = new StringBuilder();
            strWhere.Append("Lv4Code in (");
            for (int i = 0; i < listCode.Length; i++) {
                if (i == 0)
                {
                    strWhere.Append("'" + Escape(listCode[i]) + "'");
                }
                else {
                    strWhere.Append(",'" + Escape(listCode[i]) + "'");
                }
            }
            strWhere.Append(")");

            return dal.UpdateOtherAttribute(value ,strWhere.ToString());
        }

        /// <summary>
        /// 更新OtherAttribute信息（三级码组）
        /// </summary>
        public bool UpdateOtherAttributeByLv5Code(string value, string[] listCode)
        {
            // Lv5Code form of the array overload, building the in-list the same way.
            StringBuilder strWhere = new StringBuilder();
            strWhere.Append("Lv5Code in (");
            for (int i = 0; i < listCode.Length; i++)
            {
                if (i == 0)
                {
                    strWhere.Append("'" + Escape(listCode[i]) + "'");
                }
                else
                {
                    strWhere.Append(",'" + Escape(listCode[i]) + "'");
                }
            }
            strWhere.Append(")");

            return dal.UpdateOtherAttribute(value, strWhere.ToString());
        }

        /// <summary>
        /// 查寻Lv4个数(通过OrderSN)
        /// </summary>
        public int GetLv4NumByOrderSN(string orderSN)
        {
            // The result is the number of rows GetFieldList puts in its first table for the
            // Lv4Code column under this filter. It is not a separate COUNT query.
            return dal.GetFieldList("Lv4Code", " OrderSN='" + Escape(orderSN) + "' ").Tables[0].Rows.Count;
        }

        /// <summary>
        /// 查寻Lv4个数(通过OrderNo)
        /// </summary>
        public int GetLv4NumByOrderNo(string orderNo)
        {
            return dal.GetFieldList("Lv4Code", " OrderNo='" + Escape(orderNo) + "' ").Tables[0].Rows.Count;
        }

        /// <summary>
        /// 查寻Lv4个数(通过OrderNo,ProductCode)
        /// </summary>
        public int GetLv4NumByOrderNoAndProductCode(string orderNo, string ProductCode)
        {
            return dal.GetFieldList("Lv4Code", " OrderNo='" + Escape(orderNo) + "' and ProductCode='" + Escape(ProductCode) + "' ").Tables[0].Rows.Count;
        }

        /// <summary>
        /// 查寻Lv4个数(通过OrderNo,[BatchNo],ProductCode)
        /// </summary>
        public int GetLv4NumByOrderNoAndBatchNoAndProductCode(string orderNo,string batchNo, string ProductCode)
        {
            return dal.GetFieldList("Lv4Code", " OrderNo='" + Escape(orderNo) + "' and  BatchNo='"+Escape(batchNo)+"' and ProductCode='" + Escape(ProductCode) + "' ").Tables[0].Rows.Count;
        }


        /// <summary>
        /// 查寻Lv4个数(通过OrderNo,[BatchNo],ProductCode,strWhere)
        /// </summary>
        public int GetLv4NumByOrderNoAndBatchNoAndProductCodeAndStrWhere(string orderNo, string batchNo, string ProductCode,string strWhere)
        {
            // strWhere is appended after and as raw SQL, so it must be a complete condition; an
            // empty strWhere leaves the clause ending in a bare and.
            return dal.GetFieldList("Lv4Code", " OrderNo='" + Escape(orderNo) + "' and  BatchNo='" + Escape(batchNo) + "' and ProductCode='" + Escape(ProductCode) + "' and "+strWhere).Tables[0].Rows.Count;
        }

        /// <summary>
        /// 查寻Lv5个数(通过OrderSN)
        /// </summary>
        public int GetLv5NumByOrderSN(string orderSN)
        {
            // Same row-counting approach as GetLv4NumByOrderSN, but reading the Lv5Code column.
            return dal.GetFieldList("Lv5Code", " OrderSN='" + Escape(orderSN) + "' ").Tables[0].Rows.Count;
        }

        /// <summary>
        /// 查寻Lv5个数(通过OrderNo)
        /// </summary>
        public int GetLv5NumByOrderNo(string orderNo)
        {
            return dal.GetFieldList("Lv5Code", " OrderNo='" + Escape(orderNo) + "' ").Tables[0].Rows.Count;
        }

        /// <summary>
        /// 查寻Lv5个数(通过OrderNo,ProductCode)
        /// </summary>
        public int GetLv5NumByOrderNoAndProductCode(string orderNo, string ProductCode)
        {
            return dal.GetFieldList("Lv5Code", " OrderNo='" + Escape(orderNo) + "' and ProductCode='" + Escape(ProductCode) + "' ").Tables[0].Rows.Count;
        }

        /// <summary>
        /// 查寻Lv5个数(通过OrderNo,[BatchNo],ProductCode)
        /// </summary>
        public int GetLv5NumByOrderNoAndBatchNoAndProductCode(string orderNo, string batchNo, string ProductCode)
        {
            return dal.GetFieldList("Lv5Code", " OrderNo='" + Escape(orderNo) + "' and  BatchNo='"+Escape(batchNo)+"' and ProductCode='" + Escape(ProductCode) + "' ").Tables[0].Rows.Count;
        }

        /// <summary>
        /// 查寻Lv5个数(通过OrderNo,[BatchNo],ProductCode,strWhere)
        /// </summary>
        public int GetLv5NumByOrderNoAndBatchNoAndProductCodeAndStrWhere(string orderNo, string batchNo, string ProductCode,string strWhere)
        {
            // As with the Lv4 variant, strWhere is joined with and unescaped and must be a full
            // condition of its own.
            return dal.GetFieldList("Lv5Code", " OrderNo='" + Escape(orderNo) + "' and  BatchNo='" + Escape(batchNo) + "' and ProductCode='" + Escape(ProductCode) + "' and "+strWhere).Tables[0].Rows.Count;
        }

        /// <summary>
        /// 查寻总数(通过Lv4)
        /// </summary>
        public int GetNumByLv4Code(string data)
        {
            // Unlike the GetLv4Num methods, this asks the DAL for a record count directly instead
            // of counting the rows of a fetched column.
            return dal.GetRecordCount("Lv4Code = '" + Escape(data)+"'");
        }

        /// <summary>
        /// 查询总数(通过Lv5 )
        /// </summary>
        public int GetNumByLv5Code(string data)
        {
            return dal.GetRecordCount("Lv5Code = '" + Escape(data)+"'");
        }

        /// <summary>
        /// 获取个数(通过订单号OrderSN)
        /// </summary>
        public int GetNumByOrderSN(string orderSN)
        {
            return dal.GetRecordCount(" OrderSN='" + Escape(orderSN) + "' ");
        }

        /// <summary>
        /// 获取个数(通过订单号OrderNo)
        /// </summary>
        public int GetNumByOrderNo(string orderNo)
        {
            return dal.GetRecordCount(" OrderNo='" + Escape(orderNo) + "' ");
        }

        /// <summary>
        /// 获取个数(通过订单号OrderNo，ProductCode)
        /// </summary>
        public int GetNumByOrderNoAndProductCode(string orderNo, string ProductCode)
        {
            return dal.GetRecordCount(" OrderNo='" + Escape(orderNo) + "' and ProductCode='" + Escape(ProductCode) + "' ");
        }

        /// <summary>
        /// 获取个数(通过订单号OrderNo，[BatchNo],ProductCode)
        /// </summary>
        public int GetNumByOrderNoAndBatchNoAndProductCode(string orderNo,string batchNo, string ProductCode)
        {
            return dal.GetRecordCount(" OrderNo='" + Escape(orderNo) + "' and  BatchNo='" + Escape(batchNo) + "' and ProductCode='" + Escape(ProductCode) + "' ");
        }

        /// <summary>
        /// 获取个数(通过订单号OrderNo，[BatchNo],ProductCode,strWhere)
        /// </summary>
        public int GetNumByOrderNoAndBatchNoAndProductCodeAndStrWhere(string orderNo, string batchNo, string ProductCode,string strWhere)
        {
            // The three escaped equality tests are joined with the raw strWhere by and, so all
            // four must hold for a row to be counted.
            return dal.GetRecordCount(" OrderNo='" + Escape(orderNo) + "' and  BatchNo='" + Escape(batchNo) + "' and ProductCode='" + Escape(ProductCode) + "' and "+strWhere);
        }

        /// <summary>
        /// 获取个数(通过状态 HandleState)
        /// </summary>
        public int GetNumByHandleState(bool state)
        {
            // true and false map to 1 and 0 as in the delete helpers, so
            // GetNumByHandleState(false) counts rows with HandleState=0.
            return dal.GetRecordCount(" HandleState ="+ (state?1:0));
        }

        /// <summary>
        /// 获取个数(通过状态 UpLoadState)
        /// </summary>
        public int GetNumByUpLoadState(bool state)
        {
            return dal.GetRecordCount(" UpLoadState=" + (state ? 1 : 0));
        }

        /// <summary>
        /// 获取个数(通过订单号OrderSN,上传状态UpLoadState)
        /// </summary>
        public int GetNumByOrderSNAndUpLoadState(string orderSN, bool state)
        {
            // Combines an exact OrderSN with the upload flag; for example ("X", false) counts rows
            // of order X whose UpLoadState is 0.
            return dal.GetRecordCount(" OrderSN='" + Escape(orderSN) + "' and UpLoadState="+ (state ? 1 : 0));
        }

        /// <summary>
        /// 获取二级码集合(通过订单号OrderSN)
        /// </summary>
        public string[] Get_Lv4Code_FromOrderSN(string orderSN)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" OrderSN='" + Escape(orderSN) + "' ");
            DataTable dt = dal.GetFieldList("Lv4Code", strSql.ToString()).Tables[0];
            // Stays null, not an empty array, when no row matches, so callers must check for null
            // before reading Length. Otherwise there is one string per returned row in row order,
            // and DB nulls become empty strings via ToString.
            string[] result = null;
            if (dt.Rows.Count > 0)
            {
                result = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    result[i] = dt.Rows[i]["Lv4Code"].ToString();
                }
            }
            return result;
        }

        /// <summary>
        /// 获取三级码集合(通过订单号OrderSN)
        /// </summary>
        public string[] Get_Lv5Code_FromOrderSN(string orderSN,int ratio)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" OrderSN='" + Escape(orderSN) + "' ");
            // The subquery groups this order's rows by Lv5Code and keeps the codes whose row count
            // differs from ratio. The outer filter then selects the order's rows that carry those
            // codes.
            strSql.Append(" and Lv5Code in (select Lv5Code from SC_Lv4Lv5Table where  OrderSN='"+Escape(orderSN)+"'");
            // With ratio 4, a code found in 3 rows is returned and a code found in exactly 4 rows
            // is not. ratio is inserted as a number, so 0 selects every code present, because each
            // group has at least one row.
            strSql.Append("  group by Lv5Code having Count(1)!="+ratio+")");

            DataTable dt = dal.GetFieldList("Lv5Code", strSql.ToString()).Tables[0];
            string[] result = null;
            if (dt.Rows.Count > 0)
            {
                result = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    result[i] = dt.Rows[i]["Lv5Code"].ToString();
                }
            }
            return result;
        }

        /// <summary>
        /// 获取重复的二级码集合(通过订单号OrderSN)
        /// </summary>
        public string[] Get_RepeatedLv4Code_FromOrderSN(string orderSN)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" OrderSN='" + Escape(orderSN) + "' ");
            // Keeps only rows of this order whose Lv4Code occurs more than once within the same
            // order; for example codes A, A, B in one order leave only the A rows.
            strSql.Append(" and Lv4Code in (select Lv4Code from SC_Lv4Lv5Table where  OrderSN='" + Escape(orderSN) + "'");
            strSql.Append("  group by Lv4Code having Count(1)>1)");

            DataTable dt = dal.GetFieldList("Lv4Code", strSql.ToString()).Tables[0];
            string[] result = null;
            if (dt.Rows.Count > 0)
            {
                result = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    result[i] = dt.Rows[i]["Lv4Code"].ToString();
                }
            }
            return result;
        }

        /// <summary>
        /// 通过三级码在当前表查询二级码
        /// </summary>
        public string[] Get_Lv4Code_FromLv5Code(string lv5Code)
        {
            // Reverse lookup from a Lv5Code to the Lv4Code column of its rows. Several matching
            // rows give several entries, and none gives null.
            DataTable dt = dal.GetFieldList("Lv4Code", "Lv5Code='"+Escape(lv5Code)+"'").Tables[0];
            string[] result = null;
            if (dt.Rows.Count > 0)
            {
                result = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    result[i] = dt.Rows[i]["Lv4Code"].ToString();
                }
            }
            return result;
        }


        /// <summary>
        /// 通过Where条件获取二级码集合
        /// </summary>
        public string[] Get_Lv4Code_FromStrWhere(string strWhere)
        {
            // strWhere is used as raw SQL; as in the other array helpers, the result is null when
            // nothing matches.
            DataTable dt = dal.GetFieldList("Lv4Code", strWhere).Tables[0];
            string[] result = null;
            if (dt.Rows.Count > 0)
            {
                result = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    result[i] = dt.Rows[i]["Lv4Code"].ToString();
                }
            }
            return result;
        }




        /// <summary>
        /// 通过二级码在当前表查询三级码
        /// </summary>
        public string[] Get_Lv5Code_FromLv4Code(string lv4Code)
        {
            // Lv4-to-Lv5 lookup built the same way as Get_Lv4Code_FromLv5Code; the escaped Lv4Code
            // is the only condition.
            DataTable dt = dal.GetFieldList("Lv5Code", "Lv4Code='" + Escape(lv4Code) + "'").Tables[0];
            string[] result = null;
            if (dt.Rows.Count > 0)
            {
                result = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    result[i] = dt.Rows[i]["Lv5Code"].ToString();
                }
            }
            return result;
        }


        /// <summary>
        /// 通过Where条件获取三级码集合
        /// </summary>
        public string[] Get_Lv5Code_FromStrWhere(string strWhere)
        {
            DataTable dt = dal.GetFieldList("Lv5Code", strWhere).Tables[0];
            string[] result = null;
            if (dt.Rows.Count > 0)
            {
                result = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    result[i] = dt.Rows[i]["Lv5Code"].ToString();
                }
            }
            return result;
        }



        /// <summary>
        /// 通过Lv4获取model
        /// </summary>
        public Traceability.Model.SC_Lv4Lv5Table GetCodeModels_FromLv4Code(string lv4Code)
        {
            Traceability.Model.SC_Lv4Lv5Table model = null;
            // Only the first row of the result is mapped, so if several rows share the Lv4Code the
            // rest are ignored, and null is returned when nothing matches. Which row comes first
            // depends on the query's ordering.
            DataTable dt = dal.GetList(" Lv4Code='"+ Escape(lv4Code)+"'").Tables[0];

            if (dt != null && dt.Rows.Count > 0)
            {
                model = dal.DataRowToModel(dt.Rows[0]);
            }
            return model;
        }

        /// <summary>
        /// 通过Lv5获取model
        /// </summary>
        public Traceability.Model.SC_Lv4Lv5Table GetCodeModels_FromLv5Code(string lv5Code)
        {
            Traceability.Model.SC_Lv4Lv5Table model = null;
            DataTable dt = dal.GetList(" Lv5Code='"+ Escape(lv5Code)+"'").Tables[0];

            if (dt != null && dt.Rows.Count > 0)
            {
                // Same first-row rule as the Lv4 lookup; a row that DataRowToModel cannot map also
                // leaves model as null.
                model = dal.DataRowToModel(dt.Rows[0]);
            }
            return model;
        }

        /// <summary>
        /// 通过StrWhere解析获取model
        /// </summary>
        public Traceability.Model.SC_Lv4Lv5Table GetCodeModels_FromStrWhere(string strWhere)
        {
            Traceability.Model.SC_Lv4Lv5Table model = null;
            // strWhere goes to GetList as raw SQL; the first matching row becomes the model, or
            // null if the table is empty.
            DataTable dt = dal.GetList(strWhere).Tables[0];

            if (dt != null && dt.Rows.Count > 0)
            {
                model = dal.DataRowToModel(dt.Rows[0]);
            }
            return model;
        }

        #endregion  BasicMethod
    }
}
