/*
 * Holds one row of the GD_WorkOrder table that InitialSQLite creates, mirroring its nineteen
 * columns as plain properties. The three DateTime columns and the four int columns are value
 * types. A new instance therefore carries DateTime.MinValue and 0 rather than null. The zeros
 * match the table's DEFAULT 0, while the dates have no table default and must be set deliberately.
 */
using System;

namespace Traceability.Model
{
    [Serializable]
    public class GD_WorkOrder
    {
        public GD_WorkOrder() {	}
        
        
        
        #region Model
        
        /// <summary>
        /// OrderSN also appears in GD_OrderField and in every code table. The schema declares no
        /// foreign key between them, so keeping them consistent is up to the code that writes rows.
        /// </summary>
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
        
        private string _productName;
        public string ProductName
        {
            get{ return _productName; }
            set{ _productName = value; }
        }
        
        /// <summary>
        /// Kept as text both here and in the VARCHAR column, so no parsing or validation of the
        /// ratio happens in this class.
        /// </summary>
        private string _packingRatio;
        public string PackingRatio
        {
            get{ return _packingRatio; }
            set{ _packingRatio = value; }
        }
        
        /// <summary>
        /// CreationDate, ProduceDate and ExpiredDate are NOT NULL in the table. Unset, each holds
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _creationDate;
        public DateTime CreationDate
        {
            get{ return _creationDate; }
            set{ _creationDate = value; }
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
        
        private int _produceType;
        public int ProduceType
        {
            get{ return _produceType; }
            set{ _produceType = value; }
        }
        
        private int _planNumber;
        public int PlanNumber
        {
            get{ return _planNumber; }
            set{ _planNumber = value; }
        }
        
        private int _orderState;
        public int OrderState
        {
            get{ return _orderState; }
            set{ _orderState = value; }
        }
        
        private int _handleCount;
        public int HandleCount
        {
            get{ return _handleCount; }
            set{ _handleCount = value; }
        }
        
        /// <summary>
        /// The five site code columns are VARCHAR(30). SQLite does not enforce declared VARCHAR
        /// lengths, and this class does not check them either.
        /// </summary>
        private string _companyCode;
        public string CompanyCode
        {
            get{ return _companyCode; }
            set{ _companyCode = value; }
        }
        
        private string _factoryCode;
        public string FactoryCode
        {
            get{ return _factoryCode; }
            set{ _factoryCode = value; }
        }
        
        private string _shopCode;
        public string ShopCode
        {
            get{ return _shopCode; }
            set{ _shopCode = value; }
        }
        
        private string _lineCode;
        public string LineCode
        {
            get{ return _lineCode; }
            set{ _lineCode = value; }
        }
        
        private string _teamCode;
        public string TeamCode
        {
            get{ return _teamCode; }
            set{ _teamCode = value; }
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
