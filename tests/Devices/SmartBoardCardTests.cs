/*
 * Checks SmartBoardCard against a board player over a pty cable set up by BoardBench, which the
 * tests dispose to close both ends. Received(n) returns the first n commands the player saw, and
 * EventList returns the card's raised events in order. The card queues parameters, StartJob runs a
 * background job that writes them and forwards board bytes as events, and StopJob ends it and
 * clears Working.
 */
using MasterRoutine.SpaceRelation;
using System.Threading;
using Xunit;

namespace Devices.Tests
{
    /// <summary>
    /// The IO board as LevelRelation drives it, over a pty cable to the board player.
    /// </summary>
    public class SmartBoardCardTests
    {
        [Fact]
        public void Board_TakesAddressAndAnswersQuery()
        {
            using (BoardBench bench = new BoardBench())
            {
                Assert.True(bench.Opened, bench.Card.Message);
                // Host address 85 is the same one the window sends at loading.
                Assert.True(bench.Card.SetHostAddr(85));
                Assert.True(bench.Card.Connected());
                Assert.Equal(new[] { "SetAddress 85", "Query" }, bench.Received(2));
            }
        }

        [Fact]
        public void Job_SendsParameterAndCommands_RepliesRaiseInspect_StopEndsWork()
        {
            using (BoardBench bench = new BoardBench())
            {
                Assert.True(bench.Card.SetHostAddr(85));
                Assert.True(bench.Card.Set(231, 12));
                // Only the first value queued for a key goes out.
                Assert.False(bench.Card.Set(231, 20));
                // StartJob sends the queued parameter and then a soft reset before any command set
                // afterwards.
                bench.Card.StartJob();
                bench.Card.Set(Enum_CMD.RunSoft);
                bench.Card.Set(Enum_CMD.FullBox);
                bench.Card.Set(Enum_CMD.Failed);
                Assert.Equal(new[] { "SetAddress 85", "Parameter 231=12", "SoftReset", "RunSoft", "FullBox", "Failed" }, bench.Received(6));
                // The player's replies come back as events on the job's thread, so the test waits
                // up to 3 s for both.
                Assert.True(SpinWait.SpinUntil(() => bench.EventList().Length == 2, 3000));
                Assert.Equal(new[] { "Inspect -2", "Inspect -1" }, bench.EventList());

                bench.Card.StopJob();
                Assert.False(bench.Card.Working);
            }
        }

        [Fact]
        public void BoardBytes_AlarmRaisesInspect_OtherRaisesErr()
        {
            using (BoardBench bench = new BoardBench())
            {
                bench.Card.StartJob();
                // One board byte raises an Inspect event, another raises an error event whose text
                // carries the byte.
                bench.Board.Send(29);
                bench.Board.Send(5);
                Assert.True(SpinWait.SpinUntil(() => bench.EventList().Length == 2, 3000));
                Assert.Equal(new[] { "Inspect -3", "收到SBC指令:5" }, bench.EventList());
            }
        }

        [Fact]
        public void PortClosedUnderTheJob_ErrorIsReported_StopEndsWork()
        {
            using (BoardBench bench = new BoardBench())
            {
                // The job writes one parameter a millisecond, so the port closes while it writes.
                for (byte key = 100; key < 200; key++)
                {
                    bench.Card.Set(key, 1);
                }
                bench.Card.StartJob();
                Thread.Sleep(20);
                bench.Card.CloseConnect();
                // The failed write surfaces as at least one event, and StopJob still ends the job
                // afterwards.
                Assert.True(SpinWait.SpinUntil(() => bench.EventList().Length > 0, 3000));
                bench.Card.StopJob();
                Assert.False(bench.Card.Working);
            }
        }

        [Fact]
        public void SilentBoard_AddressAndQueryFail()
        {
            // The cable opens, but no player answers, so the address and query steps both fail.
            using (BoardBench bench = new BoardBench(playBoard: false))
            {
                Assert.True(bench.Opened);
                Assert.False(bench.Card.SetHostAddr(85));
                Assert.False(bench.Card.Connected());
            }
        }

        [Fact]
        public void NoCable_OpenFailsWithMessage()
        {
            SmartBoardCard card = new SmartBoardCard();
            // Port 99 has no cable, so opening fails and Message holds the reason.
            Assert.False(card.OpenConnect(99, 115200));
            Assert.NotEqual("", card.Message);
        }
    }
}
