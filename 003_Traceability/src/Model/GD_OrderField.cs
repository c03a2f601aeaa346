/*
 * Holds one row of the GD_OrderField table that InitialSQLite creates, with one property per
 * column: an OrderSN and ten free-form auxiliary strings. The class only stores values and
 * performs no checks.
 */
using System;

namespace Traceability.Model
{
    /// <summary>
    /// Serializable lets the runtime serialize instances field by field, so renaming a private
    /// field can change the serialized form.
    /// </summary>
    [Serializable]
    public class GD_OrderField
    {
        public GD_OrderField() {	}
        
        
        
        #region Model
        
        
        /// <summary>
        /// OrderSN is the only NOT NULL column in GD_OrderField. The property still defaults to
        /// null, so whatever fills this object must set it before a row is written.
        /// </summary>
        private string _orderSN;
        public string OrderSN
        {
            get{ return _orderSN; }
            set{ _orderSN = value; }
        }
        
        private string _auxiliaryField1;
        /// <summary>
        /// 辅助字段1
        /// </summary>
        public string AuxiliaryField1
        {
            get{ return _auxiliaryField1; }
            set{ _auxiliaryField1 = value; }
        }
        
        private string _auxiliaryField2;
        /// <summary>
        /// 辅助字段2
        /// </summary>
        public string AuxiliaryField2
        {
            get{ return _auxiliaryField2; }
            set{ _auxiliaryField2 = value; }
        }
        
        private string _auxiliaryField3;
        /// <summary>
        /// 辅助字段3
        /// </summary>
        public string AuxiliaryField3
        {
            get{ return _auxiliaryField3; }
            set{ _auxiliaryField3 = value; }
        }
        
        private string _auxiliaryField4;
        /// <summary>
        /// 辅助字段4
        /// </summary>
        public string AuxiliaryField4
        {
            get{ return _auxiliaryField4; }
            set{ _auxiliaryField4 = value; }
        }
        
        private string _auxiliaryField5;
        /// <summary>
        /// 辅助字段5
        /// </summary>
        public string AuxiliaryField5
        {
            get{ return _auxiliaryField5; }
            set{ _auxiliaryField5 = value; }
        }
        
        private string _auxiliaryField6;
        /// <summary>
        /// 辅助字段6
        /// </summary>
        public string AuxiliaryField6
        {
            get{ return _auxiliaryField6; }
            set{ _auxiliaryField6 = value; }
        }
        
        private string _auxiliaryField7;
        /// <summary>
        /// 辅助字段7
        /// </summary>
        public string AuxiliaryField7
        {
            get{ return _auxiliaryField7; }
            set{ _auxiliaryField7 = value; }
        }
        
        private string _auxiliaryField8;
        /// <summary>
        /// 辅助字段8
        /// </summary>
        public string AuxiliaryField8
        {
            get{ return _auxiliaryField8; }
            set{ _auxiliaryField8 = value; }
        }
        
        private string _auxiliaryField9;
        /// <summary>
        /// 辅助字段9
        /// </summary>
        public string AuxiliaryField9
        {
            get{ return _auxiliaryField9; }
            set{ _auxiliaryField9 = value; }
        }
        
        /// <summary>
        /// Numbered 0 but placed after field 9, matching the column order in the CREATE TABLE
        /// statement. Keep that order if the table and class are edited together.
        /// </summary>
        private string _auxiliaryField0;
        /// <summary>
        /// 辅助字段0
        /// </summary>
        public string AuxiliaryField0
        {
            get{ return _auxiliaryField0; }
            set{ _auxiliaryField0 = value; }
        }
        
        
        #endregion Model
        
        
    }
}
