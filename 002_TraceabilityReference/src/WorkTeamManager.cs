using System.Collections.Generic;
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

        private static readonly IdNameTable<WorkTeamInfo> table = new IdNameTable<WorkTeamInfo>(p => p.Id, p => p.Name);

        /// <summary>
        /// Fills the table from the download (see IdNameTable.Initialization for the flags).
        /// </summary>
        public static void Initialization(bool init_table, bool only_clear, bool create_entity)
        {
            table.Initialization(init_table, only_clear, create_entity, () =>
            {
                List<WorkTeamInfo> list = null;
                DownLoadDataEvent?.Invoke(out list);
                return list;
            });
        }

        /// <summary>
        /// The team of this code, or null.
        /// </summary>
        public static WorkTeamInfo SelectDataById(string id)
        {
            return table.SelectDataById(id);
        }

        /// <summary>
        /// Every team held, in the order they arrived.
        /// </summary>
        public static List<WorkTeamInfo> GetAll()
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
