/*
 * Declares the data access contract for the work order table as abstract members, with each body
 * left to a derived class. Results come back as model objects, DataSets, counts or success flags,
 * and many queries and updates take a strWhere filter string.
 */
using System.Data;
using Traceability.Model;

namespace Traceability.DAL.Base
{
    /// <summary>
    /// Data access contract for the work order table.
    /// </summary>
    public abstract class GD_WorkOrder
    {
        #region BasicMethod
        public abstract bool Add (Traceability.Model.GD_WorkOrder model);
        public abstract bool Update (Traceability.Model.GD_WorkOrder model);
        public abstract bool Delete ();
        public abstract Traceability.Model.GD_WorkOrder GetModel ();
        /// <summary>
        /// Turns one DataRow, such as a row of a GetList DataSet, into a work order model.
        /// </summary>
        public abstract Traceability.Model.GD_WorkOrder DataRowToModel (DataRow row);
        public abstract DataSet GetList (string strWhere);
        /// <summary>
        /// Takes an ordering string as well as the filter.
        /// </summary>
        public abstract DataSet GetList (string strWhere, string orderBy);
        public abstract int GetRecordCount(string strWhere);
        public abstract DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex);
        /// <summary>
        /// Compacts the database file.
        /// </summary>
        public abstract int VacuumDB();
        public abstract bool DeleteByStrWhere(string strWhere);
        public abstract bool UpdateModelByField(Traceability.Model.GD_WorkOrder model, string[] fieldList);
        /// <summary>
        /// Sets the NeedList fields to the model's values on the rows whose fieldList fields match the model.
        /// </summary>
        public abstract bool UpdateFieldByField(Traceability.Model.GD_WorkOrder model, string[] NeedList, string[] fieldList);

        #region FieldUpdate
        /// <summary>
        /// Each field update below takes the new value first and the strWhere filter second.
        /// </summary>
        public abstract bool UpdateProduceType(int produceType, string strWhere);
        public abstract bool UpdatePlanNumber(int count, string strWhere);
        public abstract bool UpdateOrderState(int orderState, string strWhere);
        public abstract bool UpdateHandleCount(int count, string strWhere);
        #endregion
        public abstract Traceability.Model.GD_WorkOrder GetModel(string strWhere);

        /// <summary>
        /// Takes the name of the field to read as well as the filter.
        /// </summary>
        public abstract DataSet GetFieldList(string field,string strWhere);
        #endregion
    }
}
