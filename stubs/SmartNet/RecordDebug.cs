// Stand-in for SmartNet.RecordDebug (the maker's operator log): writes to the debug log and raises DataDisplayEvent for the window's log list.
namespace SmartNet
{
    public static class RecordDebug
    {
        public enum InfoType
        {
            debug
        }

        public delegate void DataDisplayEventHandler(string description, int level);

        /// <summary>
        /// Raised for every record; level 0 is normal, 1 success, 2 failure.
        /// </summary>
        public static event DataDisplayEventHandler DataDisplayEvent;

        public static void RecordLog(string description)
        {
            RecordLog(description, 0);
        }

        public static void RecordLog(string description, InfoType type)
        {
            RecordLog(description, (int)type);
        }

        public static void RecordLog(string description, RecordDebugType type)
        {
            RecordLog(description, 0);
        }

        public static void RecordLog(string description, int level)
        {
            DebugHelper.WriteLine(description);
            DataDisplayEvent?.Invoke(description, level);
        }
    }
}
