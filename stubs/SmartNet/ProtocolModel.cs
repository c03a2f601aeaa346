// Stand-in for SmartNet.ProtocolModel (the maker's device connection settings): serial port or TCP address of one device.
namespace SmartNet
{
    public class ProtocolModel
    {
        public bool DeviceUseEnable { get; set; }

        /// <summary>
        /// Serial when true, otherwise TCP.
        /// </summary>
        public bool RS232_ProtocolEnable { get; set; } = true;

        /// <summary>
        /// Serial port number: 1 means COM1.
        /// </summary>
        public int ComPort { get; set; } = 1;

        public int Baudrate { get; set; } = 9600;

        public string IPAdress { get; set; } = "127.0.0.1";

        public int IPPort { get; set; } = 9004;

        public static ProtocolModel GetPresets()
        {
            return new ProtocolModel();
        }
    }
}
