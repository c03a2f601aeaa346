/*
 * Declares the data-access contract for SC_Lv3Lv4Table records that a concrete data layer must
 * supply. It covers whole-model add, update and lookup, deleting all rows or only those matching a
 * caller-written condition, row-to-model conversion, and filtered, counted or paged queries. It
 * also declares narrower writes: updating only the fields named in a list, setting handle, upload
 * or other-attribute values on matching rows, and replacing a field's old value with a new one.
 * Every member is abstract, so a subclass must override each one, both GetModel and both
 * UpdateField overloads included.
 */
using System.Data;
using Traceability.Model;

namespace Traceability.DAL.Base
{
    /// <summary>
    ///  ’–Ú¹ÜÀíÊý¾Ý·ÃÎÊ³éÏó»ù
    /// </summary>	
    public abstract class SC_Lv3Lv4Table
    {
        #region ¹éÖÃ
        public abstract bool Add (Traceability.Model.SC_Lv3Lv4Table model);
        public abstract bool Update (Traceability.Model.SC_Lv3Lv4Table model);
        public abstract bool Delete ();
        public abstract Traceability.Model.SC_Lv3Lv4Table GetModel ();
        public abstract Traceability.Model.SC_Lv3Lv4Table DataRowToModel (DataRow row);
        public abstract DataSet GetList (string strWhere);
        public abstract int GetRecordCount(string strWhere);
        public abstract DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex);
        /// <summary>
        /// Conditions arrive as plain text rather than typed values, so the caller writes the whole
        /// clause, including any quoting of the values inside it.
        /// </summary>
        public abstract bool DeleteByStrWhere(string strWhere);
        public abstract bool UpdateModelByField(Traceability.Model.SC_Lv3Lv4Table model, string[] fieldList);
        /// <summary>
        /// ÅÅ³ýÓÐÐ§×Ö¶ÎÀïÓÃµ½µÄÆðÔ´×Ö¶Î¡£Ã¿¸öÊôÐÔÓÐÐ¶½øÈ¥Ð§ºÜ²îµÄ
        /// </summary>
        /// <param name="model"></param>
        /// <param name="fieldList"></param>
        /// <returns></returns>
        public abstract bool UpdateFieldByField(Traceability.Model.SC_Lv3Lv4Table model, string[] NeedList, string[] fieldList);

        #region ×Ö¶Î¸üÐÂ
        public abstract bool UpdateHandleState(bool state,string strWhere);
        public abstract bool UpdateUpLoadState(bool state,string strWhere);
        public abstract bool UpdateOtherAttribute(string data, string strWhere);
        /// <summary>
        /// ÖÆ¶¨¸üÐÂ
        /// </summary>
        /// <param name="field"></param>
        /// <param name="newCode"></param>
        /// <param name="oldCode"></param>
        /// <returns></returns>
        public abstract bool UpdateField(string field, string newCode,string oldCode);
        public abstract bool UpdateField(string field, string newCode, string oldCode,string strWhere);
        public abstract bool UpdateFieldByStrWhere(string field, string newCode, string strWhere);
        #endregion
        public abstract Traceability.Model.SC_Lv3Lv4Table GetModel(string strWhere);

        public abstract DataSet GetFieldList(string field,string strWhere);
        #endregion } 
    } 
}
