using System.Data;
using Traceability.Model;

namespace Traceability.DAL.Base
{
    /// <summary>
    /// Data access contract for the work order field table.
    /// </summary>
    public abstract class GD_OrderField
    {
        #region BasicMethod
        public abstract bool Add (Traceability.Model.GD_OrderField model);
        public abstract bool Update (Traceability.Model.GD_OrderField model);
        public abstract bool Delete ();
        public abstract Traceability.Model.GD_OrderField GetModel ();
        public abstract Traceability.Model.GD_OrderField DataRowToModel (DataRow row);
        /// <summary>
        /// strWhere is a raw SQL condition fragment that gets spliced into the query, so callers
        /// must quote and escape any values themselves.
        /// </summary>
        public abstract DataSet GetList (string strWhere);
        public abstract int GetRecordCount(string strWhere);
        public abstract DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex);
        public abstract bool DeleteByStrWhere(string strWhere);
        public abstract bool UpdateModelByField(Traceability.Model.GD_OrderField model, string[] fieldList);
        /// <summary>
        /// Sets the NeedList fields to the model's values on the rows whose fieldList fields match the model.
        /// </summary>
        public abstract bool UpdateFieldByField(Traceability.Model.GD_OrderField model, string[] NeedList, string[] fieldList);
        public abstract Traceability.Model.GD_OrderField GetModel(string strWhere);

        /// <summary>
        /// Returns the single named column for the matching rows, not whole records.
        /// </summary>
        public abstract DataSet GetFieldList(string field,string strWhere);
        #endregion
    }
}
