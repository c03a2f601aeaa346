using MasterRoutine;
using MasterRoutine.SpaceRelation;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

namespace Devices.Tests
{
    /// <summary>
    /// The packing line from the main window: devices at loading, start/stop, boxes, reset, upload.
    /// </summary>
    public class LineTests
    {
        private readonly ITestOutputHelper output;

        public LineTests(ITestOutputHelper output)
        {
            this.output = output;
        }

        [Fact]
        public void Loading_ConnectsBoardPrinterAndScanner()
        {
            LineBench.Run("3:1", b =>
            {
                Assert.True(b.Form.DeviceReady);
                Assert.Equal(new[] { "SetAddress 85", "SetAddress 85", "Query", "SoftReset" }, b.Board.Received);
                Assert.True(CounterInfo.PrinterEnable);
                Assert.Equal(1, b.Scanner.Connected);
                Assert.Empty(b.Messages);
            });
        }

        [Fact]
        public void Loading_SilentBoard_ShowsItsMessage_AndStartIsRefused()
        {
            LineBench.Run("3:1", b =>
            {
                Assert.True(LineBench.Until(() => b.Messages.Count == 1));
                Assert.StartsWith("打开设备失败:MCU设置失败", b.Messages[0]);
                Assert.False(b.Form.DeviceReady);
                b.Click("dButtonSwitch");
                Assert.True(LineBench.Until(() => b.Messages.Count == 2));
                Assert.StartsWith("设备未准备就绪！", b.Messages[1]);
                Assert.False(b.Form.RunningState);
            }, board: false);
        }

        [Fact]
        public void StartButton_CommitsOrderAndSetsBoard_StopSendsEndSoft()
        {
            LineBench.Run("3:1", b =>
            {
                b.Click("dButtonSwitch");
                Assert.True(b.Form.RunningState);
                Assert.Equal(b.OrderSN, MasterRoutine.Program.ParSettings.OrderInfo.OrderSN);
                Assert.Equal(3, MasterRoutine.Program.ParSettings.OrderInfo.Lv1GradePackageNumbers);
                Assert.True(b.Get<ProcessingBuffer>("checkBuffer").Checking(b.Code(1), out string info), info);
                Assert.True(LineBench.Until(() => b.Board.Received.Contains("RunSoft")));
                Assert.Equal(new[] { "Parameter 231=3", "Parameter 232=5", "RunSoft" }, b.Board.Received.Skip(4));
                Assert.Equal("停止系统", b.Get<System.Windows.Forms.Button>("dButtonSwitch").Text);

                b.Click("dButtonSwitch");
                Assert.True(LineBench.Until(() => b.Board.Received.Last() == "EndSoft"));
                Assert.False(b.Form.RunningState);
                Assert.Equal("运行系统", b.Get<System.Windows.Forms.Button>("dButtonSwitch").Text);
            });
        }
    }
}
