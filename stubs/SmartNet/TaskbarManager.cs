// Stand-in for SmartNet.TaskbarManager (the maker's Windows taskbar progress): only the switch the program sets.
namespace SmartNet
{
    public static class TaskbarManager
    {
        public static bool Enabled { get; set; } = true;
    }
}
