namespace MasterRoutine
{
    /// <summary>
    /// 用户管理
    /// The program keeps no user records, so the table has its columns and no rows.
    /// The flags (download, edit) have nothing to act on.
    /// </summary>
    public class UserManageForm : RecordsForm
    {
        public UserManageForm(bool download = true, bool handle = true)
            : base("用户管理", "用户名", "角色", "备注")
        {
        }
    }
}
