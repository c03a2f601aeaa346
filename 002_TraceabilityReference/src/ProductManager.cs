using System.Collections.Generic;
using System.Linq;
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

        private static readonly List<ProductInfo> table = new List<ProductInfo>();

        /// <summary>
        /// Fills the table from the download, merged in by Id. init_table empties the table first;
        /// only_clear empties it and downloads nothing; create_entity builds the table anew from a
        /// download that arrived (rows it lacks are dropped).
        /// </summary>
        public static void Initialization(bool init_table, bool only_clear, bool create_entity)
        {
            lock (table)
            {
                if (init_table || only_clear)
                    table.Clear();
                if (only_clear)
                    return;
                List<ProductInfo> list = null;
                DownLoadDataEvent?.Invoke("", out list);
                if (list == null)
                    return;
                if (create_entity)
                    table.Clear();
                foreach (var item in list)
                {
                    table.RemoveAll(p => p.Id == item.Id);
                    table.Add(item);
                }
            }
        }

        /// <summary>
        /// The product of this code, or null.
        /// </summary>
        public static ProductInfo SelectDataById(string id)
        {
            lock (table)
                return table.FirstOrDefault(p => p.Id == id);
        }

        /// <summary>
        /// Fills the combo with "id name" entries whose id or name holds keyword; empty_item puts a
        /// blank entry first.
        /// </summary>
        public static void LoadIdName(ComboBox combo, string keyword = "", bool empty_item = false)
        {
            combo.Items.Clear();
            if (empty_item)
                combo.Items.Add("");
            lock (table)
                foreach (var p in table.Where(p => string.IsNullOrEmpty(keyword) || p.Id.Contains(keyword) || (p.Name ?? "").Contains(keyword)))
                    combo.Items.Add(p.Id + " " + p.Name);
        }
    }
}
