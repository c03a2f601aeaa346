/*
 * Holds one row of SC_Lv1Lv2Table, pairing a level 1 code with a level 2 code alongside the order,
 * batch, product, date and state fields. Its properties follow the table's columns one to one. The
 * class only stores values, so pairing rules live wherever rows are built.
 */
using System;

namespace Traceability.Model
{
    /// <summary>
    /// 记录1级码与2级码关联信息
    /// </summary>
    [Serializable]
    public class SC_Lv1Lv2Table
    {
        public SC_Lv1Lv2Table() {	}
        
        
        
        #region Model
        
        /// <summary>
        /// Lv1Code and Lv2Code are the pair stored per row. Both columns are NOT NULL, yet each
        /// property starts as null.
        /// </summary>
        private string  _lv1Code;
        public string Lv1Code
        {
            get{ return _lv1Code; }
            set{ _lv1Code = value; }
        }
        
        private string  _lv2Code;
        public string Lv2Code
        {
            get{ return _lv2Code; }
            set{ _lv2Code = value; }
        }
        
        private string _orderSN;
        public string OrderSN
        {
            get{ return _orderSN; }
            set{ _orderSN = value; }
        }
        
        private string _orderNo;
        public string OrderNo
        {
            get{ return _orderNo; }
            set{ _orderNo = value; }
        }
        
        private string _batchNo;
        public string BatchNo
        {
            get{ return _batchNo; }
            set{ _batchNo = value; }
        }
        
        private string _productCode;
        public string ProductCode
        {
            get{ return _productCode; }
            set{ _productCode = value; }
        }
        
        /// <summary>
        /// CodeDate, ProduceDate and ExpiredDate are value types and default to DateTime.MinValue,
        /// which satisfies NOT NULL even when never set.
        /// </summary>
        private DateTime _codeDate;
        public DateTime CodeDate
        {
            get{ return _codeDate; }
            set{ _codeDate = value; }
        }
        
        private DateTime _produceDate;
        public DateTime ProduceDate
        {
            get{ return _produceDate; }
            set{ _produceDate = value; }
        }
        
        private DateTime _expiredDate;
        public DateTime ExpiredDate
        {
            get{ return _expiredDate; }
            set{ _expiredDate = value; }
        }

        /// <summary>
        /// Both state flags start as false in a new instance.
        /// </summary>
        private bool _handleState;
        public bool HandleState
        {
            get { return _handleState; }
            set { _handleState = value; }
        }
        
        private bool _upLoadState;
        public bool UpLoadState
        {
            get{ return _upLoadState; }
            set{ _upLoadState = value; }
        }
        
        private string _otherAttribute;
        public string OtherAttribute
        {
            get{ return _otherAttribute; }
            set{ _otherAttribute = value; }
        }
        #endregion Model

    }
}
