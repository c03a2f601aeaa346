// Stand-in for SmartKey.Authorize (the maker's licence check): there is no licence here, so it always refuses.
namespace SmartKey
{
    public static class Authorize
    {
        /// <summary>
        /// Always false: no licence key exists for this build.
        /// </summary>
        public static bool Initialization(out string errMsg)
        {
            errMsg = "未找到软件授权（此版本不含授权锁）";
            return false;
        }
    }
}
