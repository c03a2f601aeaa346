/*
 * Gives the business layer access to work-order records by forwarding add, update, delete-all,
 * list, count and paging calls to a data-access object chosen in the constructor. On top of those
 * calls it builds WHERE fragments from order serial, order number, batch number and product code.
 * It passes them to DeleteByStrWhere to remove rows or to GetRecordCount to count them. Typed
 * string values pass through EscapeSql before being placed inside quoted literals, and boolean
 * states are written as 1 or 0. GetCodeModels_FromStrWhere returns the first matching row as a
 * model, or null when nothing matches.
 */
using System;
using System.Data;
using System.Collections.Generic;

using Traceability.Model;
using Traceability.DAL;

namespace Traceability.BLL
{
    public class GD_WorkOrder
    {
        /// <summary>
        /// Starts as the Sqlite implementation and is replaced in the constructor, the only place a
        /// readonly field may be reassigned.
        /// </summary>
        private readonly Traceability.DAL.Base.GD_WorkOrder dal = new Traceability.DAL.Sqlite.GD_WorkOrder();

        //  Ö»ÒªÔÚÕâÀï¸ø³öÏàÓ¦µÄDBTypeÀàÐÍ£¬Íê³ÉÐÞ¸ÄºóÌá½»µÄÊ±ºò¾ÍÖ»»áÌá½»ÕâÒ»²¿·ÖµÄ£¬²»ÓÃÍ¨Ê¹ÔÚÄÄÒ»¸ö©ÁË¡£±ÜÃâÁË·þÎñÆ÷ÍúÇá¡£

        #region BasicMethod
        public GD_WorkOrder(DBType type)
        {
            // All four branches, default included, build the Sqlite implementation, so every
            // DBType ends up with the same data layer.
            switch (type)
            {
                case DBType.Sqlite:
                    dal = new Traceability.DAL.Sqlite.GD_WorkOrder();
                    break;
                case DBType.MySql:
                    dal = new Traceability.DAL.Sqlite.GD_WorkOrder();
                    break;
                case DBType.MSSql:
                    dal = new Traceability.DAL.Sqlite.GD_WorkOrder();
                    break;
                default:
                    dal = new Traceability.DAL.Sqlite.GD_WorkOrder();
                    break;
            }
        }

        /// <summary>
        /// Ôö¼ÓÒ»ÌõÊý¾Ý
        /// </summary>
        public bool Add(Traceability.Model.GD_WorkOrder model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// ¸üÐÂÒ»ÌõÊý¾Ý
        /// </summary>
        public bool Update(Traceability.Model.GD_WorkOrder model)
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

        #region ×é¼þ¸´ÓÃ
        /// <summary>
        /// »ñµÃÊý¾Ý¶ÔÏó
        /// </summary>
        public Traceability.Model.GD_WorkOrder GetModel()
        {
            return dal.GetModel();
        }

        /// <summary>
        /// »ñµÃÊý¾ÝÁÐ±í
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// »ñµÃÊý¾ÝÁÐ±í
        /// </summary>
        public List<Traceability.Model.GD_WorkOrder> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetList(strWhere);
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// »ñµÃÊý¾ÝÁÐ±í
        /// </summary>
        public List<Traceability.Model.GD_WorkOrder> GetModelList(string strWhere, string orderBy)
        {
            // Same conversion as the one-argument overload, except orderBy is handed to the data
            // layer's two-argument GetList.
            DataSet ds = dal.GetList(strWhere,orderBy);
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// ÖÐ¼ä±í×ª»»³ÉÀàÐÍ
        /// </summary>
        public List<Traceability.Model.GD_WorkOrder> DataTableToList(DataTable dt)
        {
            List<Traceability.Model.GD_WorkOrder> modelList = new List<Traceability.Model.GD_WorkOrder>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Traceability.Model.GD_WorkOrder model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // A null conversion skips that row, so the list can hold fewer models than the
                    // table has rows.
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
        /// »ñµÃÊý¾ÝÁÐ±í
        /// </summary>
        public DataSet GetAllList()
        {
            return GetList("");
        }

        /// <summary>
        /// »ñµÃÇ°¼¸ÐÐÊý¾Ý
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            return dal.GetRecordCount(strWhere);
        }
        /// <summary>
        /// ·ÖÒ³»ñÈ¡Êý¾ÝÁÐ±í
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }
        #endregion
        #endregion


        #region ÓÃÀ´É¾³ýµÄ ÓÃÁË ±È½ÏÁé»î
        public bool DeleteByOrderSN(string orderSN)
        {
            // The value is escaped before being wrapped in quotes, so an orderSN of ab'c yields
            // the condition OrderSN='ab''c' and the quote stays part of the value.
            return dal.DeleteByStrWhere(" OrderSN='" + EscapeSql(orderSN) + "' ");
        }
       

        /// <summary>
        /// ³¹µ×É¾³ý
        /// </summary>
        public bool DeleteByOrderNo(string orderNo)
        {
            return dal.DeleteByStrWhere(" OrderNo='" + EscapeSql(orderNo) + "' ");
        }
        /// <summary>
        /// ³¹µ×É¾³ý
        /// </summary>
        public bool DeleteByOrderNoAndProductCode(string orderNo,string ProductCode)
        {
            // The two conditions are joined with and, so only rows that match both the order
            // number and the product code are deleted.
            return dal.DeleteByStrWhere(" OrderNo='" + EscapeSql(orderNo) + "' and ProductCode='" + EscapeSql(ProductCode) + "'");
        }
        /// <summary>
        /// ³¹µ×É¾³ý
        /// </summary>
        public bool DeleteByOrderNoAndBatchNoAndProductCode(string orderNo, string batchNo, string ProductCode)
        {
            return dal.DeleteByStrWhere(" OrderNo='" + EscapeSql(orderNo) + "' and BatchNo='" + EscapeSql(batchNo) + "' and ProductCode='" + EscapeSql(ProductCode) + "'");
        }
        /// <summary>
        /// The condition is forwarded exactly as written, with no escaping, so callers must quote
        /// and escape any values inside it themselves.
        /// </summary>
        public bool DeleteByStrWhere(string strWhere)
        {
            return dal.DeleteByStrWhere(strWhere);
        }
        public bool UpdateModelByField(Traceability.Model.GD_WorkOrder model, string[] fieldList)
        {
            return dal.UpdateModelByField(model, fieldList);
        }

        public int GetNumByOrderSN(string orderSN)
        {
            return dal.GetRecordCount(" OrderSN='" + EscapeSql(orderSN) + "' ");
        }
        /// <summary>
        /// ³¹µ××´Ì¬ËæÈë
        /// </summary>
        public int GetNumByOrderNo(string orderNo)
        {
            return dal.GetRecordCount(" OrderNo='" + EscapeSql(orderNo) + "' ");
        }
        public int GetNumByOrderNoAndProductCode(string orderNo,string ProductCode)
        {
            return dal.GetRecordCount(" OrderNo='" + EscapeSql(orderNo) + "' and ProductCode='" + EscapeSql(ProductCode) + "' ");
        }
        public int GetNumByOrderNoAndBatchNoAndProductCode(string orderNo,string batchNo, string ProductCode)
        {
            return dal.GetRecordCount(" OrderNo='" + EscapeSql(orderNo) + "' and  BatchNo='" + EscapeSql(batchNo) + "' and ProductCode='" + EscapeSql(ProductCode) + "' ");
        }
        public int GetNumByOrderNoAndBatchNoAndProductCodeAndStrWhere(string orderNo, string batchNo, string ProductCode, string strWhere)
        {
            // The three typed values are escaped, but strWhere is appended after and unchanged; a
            // strWhere of HandleState=1 adds that test to the order, batch and product match.
            return dal.GetRecordCount(" OrderNo='" + EscapeSql(orderNo) + "' and  BatchNo='" + EscapeSql(batchNo) + "' and ProductCode='" + EscapeSql(ProductCode) + "' and " + strWhere);
        }
        public int GetNumByHandleState(bool state)
        {
            // The bool becomes 1 or 0 in the text, so state false produces the condition
            // HandleState =0.
            return dal.GetRecordCount(" HandleState =" + (state ? 1 : 0).ToString());
        }
        public int GetNumByUpLoadState(bool state)
        {
            return dal.GetRecordCount(" UpLoadState=" + (state ? 1 : 0).ToString());
        }
        public int GetNumByOrderSNAndUpLoadState(string orderSN,bool state)
        {
            return dal.GetRecordCount(" OrderSN='"+EscapeSql(orderSN)+"' and UpLoadState=" + (state ? 1 : 0).ToString());
        }

        /// <summary>
        /// ITI  µÚÒ»²½ ´¦ÀíºÍÉÏ´«
        /// </summary>
        public Model.GD_WorkOrder GetCodeModels_FromStrWhere(string strWhere)
        {
            Model.GD_WorkOrder model = null;
            // Tables[0] is read before the null check, so that check covers only a null table, not
            // a DataSet without tables.
            DataTable dt = dal.GetList(strWhere).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                // Only the first matching row is converted and any further matches are ignored;
                // with no rows, model stays null and null is returned.
                model = dal.DataRowToModel(dt.Rows[0]);//ÓÐ¿Õ»ØÀ´¿´Ò»ÏÂÎª¿ÕÊ±ÆðÔ´ÊÇÔÚÄÄµÄ×öÓÐÎÊÌâµ÷ÕûÏÂ¡£
            }
            return model;
        }
        public bool VacuumDB()
        {
            // Returns true only when the data layer's integer result is greater than zero; zero or
            // a negative value gives false.
            return dal.VacuumDB() > 0;
        }

        /// <summary>
        /// Doubles each single quote so the value cannot end its quoted literal early, e.g. ab'c
        /// becomes ab''c. A null value stays null, and string concatenation then treats it as
        /// empty, so a null orderSN produces OrderSN=''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion
    }
}
