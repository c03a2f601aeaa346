/*
 * Tests two code stores. CheckingRepeatHelper keeps inserted codes across Close and Open through a
 * file under Helpers.AppDataPath. ProcessingBuffer still answers Checking and InsertData from its
 * former codes while Loading pumps window messages. The first test points the app-data path at a
 * new temporary folder and puts the old path back in finally, so later tests get their usual path.
 */
using MasterRoutine;
using SmartNet;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace App.Tests
{
    public class CheckersTests
    {
        [Fact]
        public void RepeatChecker_RefusesStoredCodesAfterCloseAndOpen_ReleasesUnstoredOnes()
        {
            string appData = Helpers.AppDataPath;
            // A new GUID-named folder means no CheckCode1.txt from an earlier run can make A1 or
            // B1 fail.
            Helpers.AppDataPath = Path.Combine(Path.GetTempPath(), "MasterRoutine.Tests", Guid.NewGuid().ToString("N"));
            try
            {
                string info;
                CheckingRepeatHelper checker = new CheckingRepeatHelper("CheckCode1.txt");
                checker.SetRecords(100, 500000, 501000);
                checker.Open();
                Assert.True(checker.VerifyCode("A1", false, false, false, 2, out info));
                Assert.True(checker.VerifyCode("B1", false, false, false, 2, out info));
                // A1 is refused before InsertCode runs, so a successful VerifyCode already keeps
                // the code in memory.
                Assert.False(checker.VerifyCode("A1", false, false, false, 2, out info));
                // Only A1's box was stored; B1 stays a temporary record and is not written.
                Assert.True(checker.InsertCode("A1", false, false, 2, out info));
                checker.Close();

                // The second helper gets no SetRecords call, so refusing A1 depends only on what
                // Open reads back from the file.
                CheckingRepeatHelper reopened = new CheckingRepeatHelper("CheckCode1.txt");
                reopened.Open();
                Assert.False(reopened.VerifyCode("A1", false, false, false, 2, out info));
                Assert.True(reopened.VerifyCode("B1", false, false, false, 2, out info));
            }
            finally
            {
                Helpers.AppDataPath = appData;
            }
        }

        [Fact]
        public void CodeBuffer_FirstInsertSucceeds_CallsPumpedDuringALongLoadUseTheFormerCodes()
        {
            ProcessingBuffer buffer = new ProcessingBuffer();
            Assert.True(buffer.InsertData("B1", out string info), info);
            Assert.True(buffer.Checking("B1", out info), info);

            bool found = false, inserted = false;
            using (Control control = new Control())
            {
                // Runs on this thread while Loading pumps window messages.
                control.CreateControl();
                // BeginInvoke queues the lambda on this thread's message queue. It runs only when
                // messages are pumped, here during Loading, so found and inserted show the
                // buffer's answers in the middle of the load.
                control.BeginInvoke((Action)(() =>
                {
                    found = buffer.Checking("B1", out _);
                    inserted = buffer.InsertData("C1", out _);
                }));
                Assert.True(buffer.Loading(Enumerable.Range(0, 300).Select(i => "K" + i).ToArray()), buffer.Message);
            }
            Assert.True(found);
            Assert.True(inserted);
            // Loading got the 300 codes K0 to K299, and the last one is checkable once the load
            // ends.
            Assert.True(buffer.Checking("K299", out info), info);
        }
    }
}
