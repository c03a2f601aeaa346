// Stand-in for HslCommunication.Profinet.Siemens.SiemensS7Net (Siemens S7 PLC client): the PLC is a device, so this keeps written values in memory and reads return them.
using System.Collections.Generic;

namespace HslCommunication.Profinet.Siemens
{
    public enum SiemensPLCS
    {
        S1200 = 1,
        S300 = 2,
        S400 = 3,
        S1500 = 4,
        S200Smart = 5,
        S200 = 6
    }

    public class SiemensS7Net
    {
        private readonly Dictionary<string, object> memory = new Dictionary<string, object>();

        private bool connected;

        /// <summary>
        /// The PLC model is ignored in this stub, while HslCommunication uses it to choose the
        /// connection handshake for that model.
        /// </summary>
        public SiemensS7Net(SiemensPLCS siemens)
        {
        }

        public byte Rack { get; set; }

        public byte Slot { get; set; }

        public string IpAddress { get; set; } = "127.0.0.1";

        public int Port { get; set; } = 102;

        /// <summary>
        /// Always succeeds without opening a socket in this stub, unlike HslCommunication, which
        /// connects to IpAddress and Port and can fail.
        /// </summary>
        public OperateResult ConnectServer()
        {
            connected = true;
            return OperateResult.CreateSuccessResult();
        }

        public OperateResult ConnectClose()
        {
            connected = false;
            return OperateResult.CreateSuccessResult();
        }

        private OperateResult WriteValue(string address, object value)
        {
            if (!connected)
            {
                return new OperateResult(StringResources.Language.NotConnected);
            }
            lock (memory)
            {
                memory[address.ToUpperInvariant()] = value;
            }
            return OperateResult.CreateSuccessResult();
        }

        private OperateResult<T> ReadValue<T>(string address)
        {
            if (!connected)
            {
                return new OperateResult<T>(StringResources.Language.NotConnected);
            }
            lock (memory)
            {
                // A read succeeds here only for a value written earlier with the same type, while
                // HslCommunication reads the device's bytes at any address.
                if (memory.TryGetValue(address.ToUpperInvariant(), out object value) && value is T typed)
                {
                    return OperateResult<T>.CreateSuccessResult(typed);
                }
            }
            return new OperateResult<T>(StringResources.Language.AddressNotWritten + address);
        }

        public OperateResult Write(string address, bool value) => WriteValue(address, value);

        public OperateResult Write(string address, short value) => WriteValue(address, value);

        public OperateResult Write(string address, int value) => WriteValue(address, value);

        public OperateResult<bool> ReadBool(string address) => ReadValue<bool>(address);

        public OperateResult<short> ReadInt16(string address) => ReadValue<short>(address);

        public OperateResult<int> ReadInt32(string address) => ReadValue<int>(address);
    }
}
