/*
 * Holds one row of the SC_BottleTable code table with twelve properties in the same order as its
 * columns. Unlike the paired level tables, the two code columns are TopCode and LblCode. The
 * order, batch, product and date fields repeat the work order values on each row.
 */
using System;

namespace Traceability.Model
{
    /// <summary>
    /// 记录所有1级码信息
    /// </summary>
    [Serializable]
    public class SC_BottleTable
    {
        public SC_BottleTable() {	}
        
        
        
        #region Model
        
        /// <summary>
        /// TopCode and LblCode are both NOT NULL VARCHAR(200) columns. Here they default to null
        /// and have no length check.
        /// </summary>
        private string _topcode;
        public string TopCode
        {
            get{ return _topcode; }
            set{ _topcode = value; }
        }
        
        private string _lblcode;
        public string LblCode
        {
            get{ return _lblcode; }
            set{ _lblcode = value; }
        }
        
        private string _ordersn;
        public string OrderSN
        {
            get{ return _ordersn; }
            set{ _ordersn = value; }
        }
        
        private string _orderno;
        public string OrderNo
        {
            get{ return _orderno; }
            set{ _orderno = value; }
        }
        
        private string _batchno;
        public string BatchNo
        {
            get{ return _batchno; }
            set{ _batchno = value; }
        }
        
        private string _productcode;
        public string ProductCode
        {
            get{ return _productcode; }
            set{ _productcode = value; }
        }
        
        private DateTime _codedate;
        public DateTime CodeDate
        {
            get{ return _codedate; }
            set{ _codedate = value; }
        }
        
        private DateTime _producedate;
        public DateTime ProduceDate
        {
            get{ return _producedate; }
            set{ _producedate = value; }
        }
        
        private DateTime _expireddate;
        public DateTime ExpiredDate
        {
            get{ return _expireddate; }
            set{ _expireddate = value; }
        }
        
        /// <summary>
        /// Maps to a BOOLEAN NOT NULL column. A new instance starts as false, so an unset flag is
        /// still written as false rather than missing.
        /// </summary>
        private bool _handlestate;
        public bool HandleState
        {
            get{ return _handlestate; }
            set{ _handlestate = value; }
        }
        
        /// <summary>
        /// UpLoadState also defaults to false and is stored separately from HandleState, so the two
        /// flags change independently.
        /// </summary>
        private bool _uploadstate;
        public bool UpLoadState
        {
            get{ return _uploadstate; }
            set{ _uploadstate = value; }
        }
        
        private string _otherattribute;
        public string OtherAttribute
        {
            get{ return _otherattribute; }
            set{ _otherattribute = value; }
        }
        #endregion Model

    }
}
