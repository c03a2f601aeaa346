/*
 * Forwards order-field operations from the business layer to a data-access object: adding,
 * updating, deleting all rows, reading one model, and filtered, counted or paged queries. The
 * constructor picks that object by DBType. GetModelList takes the first table from GetList and
 * hands it to DataTableToList, which asks the data layer to convert each row into a model.
 */
using System.Data;
using System.Collections.Generic;

using Traceability.Model;
using Traceability.DAL;

namespace Traceability.BLL
{
    public class GD_OrderField
    {
        /// <summary>
        /// Set here to the Sqlite implementation and assigned again in the constructor; because the
        /// field is readonly, the constructor is the only other place that can change it.
        /// </summary>
        private readonly Traceability.DAL.Base.GD_OrderField dal = new Traceability.DAL.Sqlite.GD_OrderField();

        //  Ö»ÒªÔÚÕâÀï¸ø³öÏàÓ¦µÄDBTypeÀàÐÍ£¬Íê³ÉÐÞ¸ÄºóÌá½»µÄÊ±ºò¾ÍÖ»»áÌá½»ÕâÒ»²¿·ÖµÄ£¬²»ÓÃÍ¨Ê¹ÔÚÄÄÒ»¸ö©ÁË¡£±ÜÃâÁË·þÎñÆ÷ÍúÇá¡£
        public GD_OrderField(DBType type)
        {
            // Every case, including default, creates the Sqlite implementation, so the DBType
            // passed in does not change which data layer is used.
            switch (type)
            {
                case DBType.Sqlite:
                    dal = new Traceability.DAL.Sqlite.GD_OrderField();
                    break;
                case DBType.MySql:
                    dal = new Traceability.DAL.Sqlite.GD_OrderField();
                    break;
                case DBType.MSSql:
                    dal = new Traceability.DAL.Sqlite.GD_OrderField();
                    break;
                default:
                    dal = new Traceability.DAL.Sqlite.GD_OrderField();
                    break;
            }
        }
        #region BasicMethod

        /// <summary>
        /// Ôö¼ÓÒ»ÌõÊý¾Ý
        /// </summary>
        public bool Add(Traceability.Model.GD_OrderField model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// ¸üÐÂÒ»ÌõÊý¾Ý
        /// </summary>
        public bool Update(Traceability.Model.GD_OrderField model)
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
        /// »ñµÃÊý¾Ý¶ÔÏó
        /// </summary>
        public Traceability.Model.GD_OrderField GetModel()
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
        public List<Traceability.Model.GD_OrderField> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetList(strWhere);
            // Only the first table of the returned DataSet is read; if GetList returned a DataSet
            // with no tables, this index would throw.
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// ÖÐ¼ä±í×ª»»³ÉÀàÐÍ
        /// </summary>
        public List<Traceability.Model.GD_OrderField> DataTableToList(DataTable dt)
        {
            List<Traceability.Model.GD_OrderField> modelList = new List<Traceability.Model.GD_OrderField>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Traceability.Model.GD_OrderField model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // Rows the data layer converts to null are dropped, so a table of 3 rows with
                    // one null conversion yields a list of 2 models.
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
            // Goes through this class's GetList rather than the data layer directly, so both paths
            // end in the same dal.GetList call.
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
            // Filter, ordering and the start and end indexes pass through unchanged; how the range
            // bounds are counted is decided by the data layer.
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }

        #endregion
    }
}
