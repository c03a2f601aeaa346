/*
 * Exercises the code generators in ConventionCode, WeltenoRawCode and TransitionCode, whose
 * counters persist as files under SmartNet.Helpers.AppDataPath. Each test instance points that
 * path at a new temp folder, so every counter starts again at one. Expected codes are rebuilt from
 * the same date parts the generators use. Two tests seed a counter file first to reach the reset
 * paths, and the TransitionCode tests also send the Mono registry folder into the same temp
 * folder.
 */
using System;
using System.IO;
using System.Linq;
using Traceability.Reference;
using Xunit;

namespace Data.Tests
{
    /// <summary>
    /// Jobs 8-10 of the code generators (part 002); counters live in a fresh temp folder.
    /// </summary>
    public class CodeTests : IDisposable
    {
        /// <summary>
        /// Digit alphabet for checking single-character date fields: indexes 0 to 9 then A to Z, so
        /// month 12 maps to 'C' and a year offset of 16 maps to 'G'.
        /// </summary>
        private const string Base36 = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        /// <summary>
        /// First five characters of today's OLE Automation date, that is the whole day number: a
        /// value of 46371.35 gives "46371".
        /// </summary>
        private readonly string oa = DateTime.Now.ToOADate().ToString().Substring(0, 5);

        public CodeTests()
        {
            // xUnit makes a new instance for every test, so this static path moves before each
            // one; because it is static, tests sharing it depend on the assembly-wide setting that
            // turns off parallel runs.
            SmartNet.Helpers.AppDataPath = Path.Combine(Path.GetTempPath(), "trace-" + Guid.NewGuid().ToString("N"));
        }

        public void Dispose()
        {
            // A test that generates no code may never create the folder, so it is checked before
            // the recursive delete.
            if (Directory.Exists(SmartNet.Helpers.AppDataPath))
            {
                Directory.Delete(SmartNet.Helpers.AppDataPath, true);
            }
        }

        [Fact]
        public void Job8_CounterCodes()
        {
            // Calls with the same line code share one persisted counter, so the second call gives
            // 2; the level digit sits between the day number and the line code, and the count is
            // padded to 11 digits.
            Assert.Equal(oa + "1L01" + "00000000001", ConventionCode.GetLevelPureCode1("L01"));
            Assert.Equal(oa + "1L01" + "00000000002", ConventionCode.GetLevelPureCode1("L01"));
            Assert.Equal(oa + "2L01" + "0007" + "0000001", ConventionCode.GetLevelPureCode2("L01", 7));
            Assert.Equal(oa + "3L01" + "00001", ConventionCode.GetLevelPureCode3("L01", 14));
            Assert.Equal(oa + "4L01" + "00000000001", ConventionCode.GetLevelPureCode4("L01"));
            string rfid = ConventionCode.GetLevelPureRFIDCode("L01");
            // The RFID code has no level digit and puts today's yyyyMMdd between the line code and
            // a five-digit count.
            Assert.StartsWith(oa + "L01" + DateTime.Now.ToString("yyyyMMdd"), rfid);
            Assert.EndsWith("00001", rfid);

            // The second argument is the total length: 16 characters starting with S01 and ending
            // in a nine-digit count; levels 2 and 3 keep their own counters, so each starts at 1.
            string w1 = WeltenoRawCode.GetLevelPureCode1("01", 16);
            Assert.Equal(16, w1.Length);
            Assert.StartsWith("S01", w1);
            Assert.EndsWith("000000001", w1);
            Assert.EndsWith("000000002", WeltenoRawCode.GetLevelPureCode1("01", 16));
            Assert.EndsWith("000000001", WeltenoRawCode.GetLevelPureCode2("01", 16));
            Assert.EndsWith("000000001", WeltenoRawCode.GetLevelPureCode3("01", 16));
        }

        [Fact]
        public void PureCounter_StartsAgainAtOneWhenItOutgrowsItsWidth()
        {
            // The second argument is again the total length: 11 minus the 9 prefix characters
            // leaves two digits, the seeded 99 plus one gives 100, which does not fit, so the
            // counter starts again at 1 and shows as "01".
            Directory.CreateDirectory(SmartNet.Helpers.AppDataPath);
            File.WriteAllText(Path.Combine(SmartNet.Helpers.AppDataPath, "LevelPureCode1.dat"), "99");

            Assert.Equal(oa + "1L01" + "01", ConventionCode.GetLevelPureCode1("L01", 11));
        }

        [Fact]
        public void Job9_BlendSaltAndIncreaseCodes()
        {
            DateTime now = DateTime.Now;
            // A blend code is 15 characters: positions 2 to 5 hold the line code and level digit,
            // position 9 the year as a Base36 digit counted from 2010, and position 11 the month;
            // the other characters are left unchecked.
            string b1 = ConventionCode.GetLevelBlendCode1("L01");
            Assert.Equal(15, b1.Length);
            Assert.Equal("L011", b1.Substring(2, 4));
            Assert.Equal(Base36[now.Year - 2010], b1[9]);
            Assert.Equal(Base36[now.Month], b1[11]);
            Assert.Equal("L012", ConventionCode.GetLevelBlendCode2("L01").Substring(2, 4));
            Assert.Equal("L013", ConventionCode.GetLevelBlendCode3("L01").Substring(2, 4));
            Assert.Equal("L014", ConventionCode.GetLevelBlendCode4("L01").Substring(2, 4));

            // The last of the 16 characters is a check digit: the sum of the character codes of
            // the first 15, modulo 10.
            string box = ConventionCode.GetSaltBoxCode("01");
            Assert.Equal(16, box.Length);
            Assert.StartsWith("01" + oa, box);
            int sum = box.Take(15).Sum(c => (int)c);
            Assert.Equal((sum % 10).ToString(), box.Substring(15));

            string hex = ConventionCode.GetSaltHexCode("3");
            Assert.Equal(20, hex.Length);
            Assert.StartsWith("3" + now.ToString("yyMMdd"), hex);

            Assert.Equal(1, ConventionCode.GetIncreaseCode());
            Assert.Equal(2, ConventionCode.GetIncreaseCode());
        }

        [Fact]
        public void IncreaseCode_StartsAgainOnANewDay()
        {
            Directory.CreateDirectory(SmartNet.Helpers.AppDataPath);
            // The file holds date|count; a stored date other than today makes the next call return
            // 1 instead of 58.
            File.WriteAllText(Path.Combine(SmartNet.Helpers.AppDataPath, "IncreaseCode.dat"), "2000-01-01|57");

            Assert.Equal(1, ConventionCode.GetIncreaseCode());
        }

        [Fact]
        public void Job10_TransitionCode_CountsOnFromTheSavedCounter()
        {
            // mono keeps HKLM under this folder instead of /etc/mono/registry
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(SmartNet.Helpers.AppDataPath, "registry"));
            // A ten-character code: the prefix passed to _Open, characters 2 to 4 of the day
            // number, then a six-digit count; closing lets a new instance carry on from the stored
            // count.
            var first = new TransitionCode();
            Assert.True(first._Open("A"));
            string c1 = first.GetCode();
            Assert.Equal(10, c1.Length);
            Assert.Equal("A" + oa.Substring(2, 3), c1.Substring(0, 4));
            Assert.True(first._Close());

            var second = new TransitionCode();
            second._Open("B");
            // The next count is the previous one plus one, wrapping after 999999 back to 1; a
            // first code ending in 000041 means the second must end in 000042.
            int next = int.Parse(c1.Substring(4)) % 999999 + 1;
            Assert.Equal("B" + oa.Substring(2, 3) + next.ToString().PadLeft(6, '0'), second.GetCode());
        }

        [Fact]
        public void TransitionCode_IniInsteadOfOpen_GivesTheDayAndCountsOn()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(SmartNet.Helpers.AppDataPath, "registry"));
            // The first instance is opened but never closed, yet _Ini on a new instance still
            // gives the day part and carries on from its count.
            var first = new TransitionCode();
            first._Open("A");
            int next = int.Parse(first.GetCode().Substring(4)) % 999999 + 1;

            var station = new TransitionCode();
            Assert.True(station._Ini("F"));
            Assert.Equal("F" + oa.Substring(2, 3) + next.ToString().PadLeft(6, '0'), station.GetCode());
        }
    }
}
