using HslCommunication.Profinet.Siemens;
using MasterRoutine.SpaceRelation;
using Xunit;

namespace Devices.Tests
{
    /// <summary>
    /// The PLC class over the HslCommunication stand-in.
    /// </summary>
    public class SiemensTcpNetTests
    {
        [Fact]
        public void Plc_ConnectsWritesAndReadsBack()
        {
            SiemensTcpNet plc = new SiemensTcpNet(SiemensPLCS.S1200);
            Assert.True(plc.OpenConnect("127.0.0.1", 102), plc.Message);
            Assert.True(plc.WriteValue("M100.0", true));
            Assert.True(plc.WriteValue("DB1.0", (short)-7));
            Assert.True(plc.WriteValue("DB1.4", 123456));
            Assert.True(plc.ReadBitValue("M100.0"));
            Assert.Equal(-7, plc.ReadWValue("DB1.0"));
            Assert.Equal(123456, plc.ReadDWValue("DB1.4"));
            plc.CloseConnect();
        }

        [Fact]
        public void BadAddress_RefusedWithMessage()
        {
            SiemensTcpNet plc = new SiemensTcpNet(SiemensPLCS.S300);
            // 256 is out of range for an IPv4 octet, so the address is refused before any
            // connection is tried.
            Assert.False(plc.OpenConnect("192.168.1.256", 102));
            Assert.Equal("IP地址输入有误！", plc.Message);
        }

        [Fact]
        public void Closed_WriteFails_ReadsGiveMinusOneWithTheReason()
        {
            SiemensTcpNet plc = new SiemensTcpNet(SiemensPLCS.S1500);
            plc.OpenConnect("127.0.0.1", 102);
            plc.CloseConnect();
            Assert.False(plc.WriteValue("DB1.0", (short)3));
            Assert.Equal(-1, plc.ReadWValue("DB1.0"));
            Assert.Equal("未连接PLC", plc.Message);
            // Message is cleared between reads so each assert sees only the message set by that
            // read.
            plc.Message = "";
            Assert.Equal(-1, plc.ReadDWValue("DB1.4"));
            Assert.Equal("未连接PLC", plc.Message);
            plc.Message = "";
            Assert.False(plc.ReadBitValue("M100.0"));
            Assert.Equal("未连接PLC", plc.Message);
        }
    }
}
