// Stand-in for SmartNet.ConvertHelpers (the maker's conversions): only DEC_to_HEX.
namespace SmartNet
{
    public static class ConvertHelpers
    {
        /// <summary>
        /// 300 gives "12C".
        /// </summary>
        public static string DEC_to_HEX(int value)
        {
            return value.ToString("X");
        }
    }
}
