using Traceability.Reference;

namespace MasterRoutine
{
    /// <summary>
    /// 班组管理
    /// Shows the teams WorkTeamManager holds.
    /// The flags (download, edit) have nothing to act on here: the records are read at loading.
    /// </summary>
    public class TeamManagerForm : RecordsForm
    {
        public TeamManagerForm(bool download = true, bool handle = true)
            : base("班组管理", "班组代码", "班组名称", "班次时长", "成员", "备注")
        {
            foreach (WorkTeamInfo team in WorkTeamManager.GetAll())
            {
                dataGridRecords.Rows.Add(team.Id, team.Name, team.Duration, team.Member, team.Remarks);
            }
        }
    }
}
