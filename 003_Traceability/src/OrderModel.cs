using System;
using System.Text;

namespace Traceability
{
    /// <summary>
    /// The work order chosen for production, with the packing details the production line works
    /// to. Kept in the program settings and handed to the line controller.
    /// </summary>
    [Serializable]
    public class OrderModel
    {
        public string OrderSN { get; set; }
        public string OrderNo { get; set; }
        public string BatchNo { get; set; }
        public string PRODUCT_ID { get; set; }
        public string PRODUCT_NAME { get; set; }
        public DateTime ProduceDate { get; set; }
        public DateTime ExpiredDate { get; set; }
        /// <summary>
        /// Number of planned pieces; with ExceededPlanned set, the line warns once the count passes it.
        /// </summary>
        public int PlannedQuantity { get; set; }
        public bool ExceededPlanned { get; set; }
        /// <summary>
        /// Number of level-1 items that make one level-2 package.
        /// </summary>
        public int Lv1GradePackageNumbers { get; set; }
        public string Lv1GradePackageReadme { get; set; }
        public string Lv2GradePackageReadme { get; set; }
        public string Lv3GradePackageReadme { get; set; }
        public string OtherAttribute { get; set; }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("工单号：" + OrderNo);
            sb.AppendLine("批次号：" + BatchNo);
            sb.AppendLine("产品：" + PRODUCT_ID + " " + PRODUCT_NAME);
            sb.AppendLine("生产日期：" + ProduceDate.ToString("yyyy-MM-dd"));
            sb.Append("有效期至：" + ExpiredDate.ToString("yyyy-MM-dd"));
            return sb.ToString();
        }
    }
}
