// Stand-in for SmartNet.Machine.ScannerNormal (the maker's hand scanner driver): one shared reader on the configured serial port or TCP peer.
namespace SmartNet.Machine
{
    public static class ScannerNormal
    {
        public delegate void ScannerDataEventHandler(string data);

        /// <summary>
        /// Every code the hand scanner reads.
        /// </summary>
        public static event ScannerDataEventHandler ScannerDataEvent;

        private static Scanner scanner;

        public static string Message { get; private set; } = "";

        public static bool OpenConnect(ProtocolModel model)
        {
            scanner = new Scanner();
            scanner.ReceiveEvent += data => ScannerDataEvent?.Invoke(data);
            bool ok = model.RS232_ProtocolEnable ? scanner.OpenConnect(model.ComPort, model.Baudrate) : scanner.OpenConnect(model.IPAdress, model.IPPort);
            Message = ok ? "" : "扫描枪：" + scanner.Message;
            if (ok)
            {
                scanner.StartJob();
            }
            return ok;
        }

        public static void CloseConnect()
        {
            scanner?.CloseConnect();
        }
    }
}
