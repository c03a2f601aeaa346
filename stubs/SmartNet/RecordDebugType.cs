// Stand-in for SmartNet.RecordDebugType (the maker's operator-log kinds): SHOWINFORM records go to the window's log list.
namespace SmartNet
{
    public enum RecordDebugType
    {
        SHOWINFORM
    }
}
