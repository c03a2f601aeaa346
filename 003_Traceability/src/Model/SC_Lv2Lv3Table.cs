/*
 * Holds one row of SC_Lv2Lv3Table, pairing a level 2 code with a level 3 code plus the order and
 * product fields shared by every code table. Properties follow the column order of the CREATE
 * TABLE statement. Its Lv2Code takes the same kind of value as the Lv2Code in SC_Lv1Lv2Table.
 */
using System;

namespace Traceability.Model
{
    /// <summary>
    /// 记录2级码与3级码关联信息
    /// </summary>
    [Serializable]
    public class SC_Lv2Lv3Table
    {
        public SC_Lv2Lv3Table() {	}
        
        
        
        #region Model
        
        /// <summary>
        /// Both codes map to NOT NULL VARCHAR(200) columns. The class accepts null or longer
        /// strings without complaint.
        /// </summary>
        private string _lv2Code;
        public string Lv2Code
        {
            get{ return _lv2Code; }
            set{ _lv2Code = value; }
        }
        
        private string _lv3Code;
        public string Lv3Code
        {
            get{ return _lv3Code; }
            set{ _lv3Code = value; }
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
        /// Unset dates hold DateTime.MinValue rather than null.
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
        /// HandleState and UpLoadState are separate BOOLEAN columns, and each starts as false here.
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
