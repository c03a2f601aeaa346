/*
 * Lists the commands and results exchanged while the software runs, numbered 0 to 7 in order: run,
 * stop, pass, fail, alarm, reset, tip and full-box reminder.
 */
using System.ComponentModel;

namespace MasterRoutine.SpaceRelation
{
    public enum Enum_CMD
    {
        [Description("运行软件")]
        RunSoft,
        [Description("停止软件")]
        EndSoft,
        [Description("检测成功")]
        Passed,
        [Description("检测失败")]
        Failed,
        [Description("软件报警")]
        SoftAlarm,
        [Description("软件复位")]
        SoftReset,
        [Description("软件提醒")]
        CallTips,
        [Description("满箱提醒")]
        FullBox
    }
}
