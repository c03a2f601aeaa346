using System.Collections.Generic;
using System.Windows.Forms;

namespace Traceability.Reference
{
    /// <summary>
    /// 产品信息
    /// </summary>
    public class ProductInfo
    {
        /// <summary>
        /// 产品编码
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 包装比例, e.g. "12:1"
        /// </summary>
        public string RelationPackages { get; set; }

        public string PackageSize { get; set; }

        public string Description { get; set; }
    }

    /// <summary>
    /// The product table of the line, held in memory and filled from the trace platform's product
    /// download, which the program supplies through DownLoadDataEvent.
    /// </summary>
    public static class ProductManager
    {
        public delegate void DownLoadDataEventHandler(string content, out List<ProductInfo> list);

        public static event DownLoadDataEventHandler DownLoadDataEvent;

        private static readonly IdNameTable<ProductInfo> table = new IdNameTable<ProductInfo>(p => p.Id, p => p.Name);

        /// <summary>
        /// Fills the table from the download (see IdNameTable.Initialization for the flags).
        /// </summary>
        public static void Initialization(bool init_table, bool only_clear, bool create_entity)
        {
            table.Initialization(init_table, only_clear, create_entity, () =>
            {
                List<ProductInfo> list = null;
                DownLoadDataEvent?.Invoke("", out list);
                return list;
            });
        }

        /// <summary>
        /// The product of this code, or null.
        /// </summary>
        public static ProductInfo SelectDataById(string id)
        {
            return table.SelectDataById(id);
        }

        /// <summary>
        /// Every product held, in the order they arrived.
        /// </summary>
        public static List<ProductInfo> GetAll()
        {
            return table.GetAll();
        }

        /// <summary>
        /// Fills the combo with "id name" entries whose id or name holds keyword; empty_item puts a
        /// blank entry first.
        /// </summary>
        public static void LoadIdName(ComboBox combo, string keyword = "", bool empty_item = false)
        {
            table.LoadIdName(combo, keyword, empty_item);
        }
    }
}
