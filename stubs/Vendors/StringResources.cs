// Stand-in for HslCommunication.StringResources (message texts of the HslCommunication PLC library).
namespace HslCommunication
{
    public static class StringResources
    {
        public static readonly LanguageTexts Language = new LanguageTexts();

        public class LanguageTexts
        {
            public string ConnectedSuccess => "连接成功！";

            public string SuccessText => "成功";

            public string NotConnected => "未连接PLC";

            public string AddressNotWritten => "该地址尚未写入：";
        }
    }
}
