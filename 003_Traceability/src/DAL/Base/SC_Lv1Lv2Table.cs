using System.Data;
using Traceability.Model;

namespace Traceability.DAL.Base
{
    /// <summary>
    /// Data access contract for the level-1 to level-2 packing relation table.
    /// </summary>
    public abstract class SC_Lv1Lv2Table
    {
        #region BasicMethod
        /// <summary>
        /// Same contract as the Lv3Lv4 table, typed to the SC_Lv1Lv2Table model.
        /// </summary>
        public abstract bool Add (Traceability.Model.SC_Lv1Lv2Table model);
        public abstract bool Update (Traceability.Model.SC_Lv1Lv2Table model);
        public abstract bool Delete ();
        public abstract Traceability.Model.SC_Lv1Lv2Table GetModel ();
        public abstract Traceability.Model.SC_Lv1Lv2Table DataRowToModel (DataRow row);
        /// <summary>
        /// strWhere is a raw SQL condition fragment that gets spliced into the query, so callers
        /// must quote and escape any values themselves.
        /// </summary>
        public abstract DataSet GetList (string strWhere);
        public abstract int GetRecordCount(string strWhere);
        /// <summary>
        /// startIndex and endIndex are passed through unchanged. Their meaning, inclusive or zero
        /// based, belongs to the implementing store.
        /// </summary>
        public abstract DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex);
        public abstract bool DeleteByStrWhere(string strWhere);
        public abstract bool UpdateModelByField(Traceability.Model.SC_Lv1Lv2Table model, string[] fieldList);
        /// <summary>
        /// Sets the NeedList fields to the model's values on the rows whose fieldList fields match the model.
        /// </summary>
        public abstract bool UpdateFieldByField(Traceability.Model.SC_Lv1Lv2Table model, string[] NeedList, string[] fieldList);

        #region FieldUpdate
        public abstract bool UpdateHandleState(bool state,string strWhere);
        public abstract bool UpdateUpLoadState(bool state,string strWhere);
        public abstract bool UpdateOtherAttribute(string data, string strWhere);
        /// <summary>
        /// Replaces oldCode with newCode in the named field.
        /// </summary>
        public abstract bool UpdateField(string field, string newCode,string oldCode);
        /// <summary>
        /// The overload with strWhere narrows the field replacement to rows that match both oldCode
        /// and the extra condition.
        /// </summary>
        public abstract bool UpdateField(string field, string newCode, string oldCode,string strWhere);
        public abstract bool UpdateFieldByStrWhere(string field, string newCode, string strWhere);
        #endregion
        public abstract Traceability.Model.SC_Lv1Lv2Table GetModel(string strWhere);

        /// <summary>
        /// Returns the single named column for the matching rows, not whole records.
        /// </summary>
        public abstract DataSet GetFieldList(string field,string strWhere);
        #endregion
    }
}
