using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Traceability.Reference
{
    /// <summary>
    /// 班组信息
    /// </summary>
    public class WorkTeamInfo
    {
        /// <summary>
        /// 班组编码
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 班组名称
        /// </summary>
        public string Name { get; set; }

        public string Duration { get; set; }

        public string Member { get; set; }

        public string Remarks { get; set; }
    }

    /// <summary>
    /// The team table of the line, held in memory and filled from the trace platform's team
    /// download, which the program supplies through DownLoadDataEvent.
    /// </summary>
    public static class WorkTeamManager
    {
        public delegate void DownLoadDataEventHandler(out List<WorkTeamInfo> list);

        public static event DownLoadDataEventHandler DownLoadDataEvent;

        private static readonly List<WorkTeamInfo> table = new List<WorkTeamInfo>();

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
                List<WorkTeamInfo> list = null;
                DownLoadDataEvent?.Invoke(out list);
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
        /// The team of this code, or null.
        /// </summary>
        public static WorkTeamInfo SelectDataById(string id)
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
