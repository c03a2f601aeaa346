using MasterRoutine;
using SmartNet;
using System;
using System.IO;
using Xunit;

namespace App.Tests
{
    public class CheckersTests
    {
        [Fact]
        public void RepeatChecker_RefusesStoredCodesAfterCloseAndOpen_ReleasesUnstoredOnes()
        {
            string appData = Helpers.AppDataPath;
            Helpers.AppDataPath = Path.Combine(Path.GetTempPath(), "MasterRoutine.Tests", Guid.NewGuid().ToString("N"));
            try
            {
                string info;
                CheckingRepeatHelper checker = new CheckingRepeatHelper("CheckCode1.txt");
                checker.SetRecords(100, 500000, 501000);
                checker.Open();
                Assert.True(checker.VerifyCode("A1", false, false, false, 2, out info));
                Assert.True(checker.VerifyCode("B1", false, false, false, 2, out info));
                Assert.False(checker.VerifyCode("A1", false, false, false, 2, out info));
                // Only A1's box was stored; B1 stays a temporary record and is not written.
                Assert.True(checker.InsertCode("A1", false, false, 2, out info));
                checker.Close();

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
    }
}
