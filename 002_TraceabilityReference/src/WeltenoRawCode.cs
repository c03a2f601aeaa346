/*
 * Builds codes of the form "S", line code, four date-and-hour symbols and a zero-padded counter.
 * Each of the three methods keeps its own counter in a .dat file under
 * SmartNet.Helpers.AppDataPath, reading, incrementing and rewriting it on every call, so the
 * sequences survive restarts. The methods share only the read-only symbol tables, which write
 * year, month, day and hour as one symbol each.
 */
using SmartNet;
using System;
using System.Text;

namespace Traceability.Reference
{
    public class WeltenoRawCode
    {
        /// <summary>
        /// 31 symbols. Used for the day of month (index Day-1) and for the year (index Year-2021,
        /// which covers 2021 to 2051).
        /// </summary>
        private readonly static char[] DayChar = { '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'C', 'D', 'E', 'F', 'G', 'H', 'J', 'K', 'L', 'M', 'N', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y' };
        /// <summary>
        /// One symbol per month, indexed by Month-1.
        /// </summary>
        private readonly static char[] MonthChar = { '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'C', 'E' };
        /// <summary>
        /// One symbol per hour, indexed by Hour from 0 to 23.
        /// </summary>
        private readonly static char[] HourChar = { '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'C', 'D', 'E', 'F', 'G', 'H', 'J', 'K', 'L', 'M', 'N', 'P', 'Q', 'R' };

        /// <summary>
        /// 工单级别流水自增码1
        /// </summary>
        /// <param name="lineCode"></param>
        /// <returns></returns>
        public static string GetLevelPureCode1(string lineCode,int length)
        {
            DateTime dateTime = DateTime.Now;

            // Outside the years 2021 to 2051 the year index falls outside DayChar and throws
            // IndexOutOfRangeException.
            string year = DayChar[dateTime.Year - 2021].ToString();
            string month = MonthChar[dateTime.Month - 1].ToString();
            string day = DayChar[dateTime.Day - 1].ToString();
            string hour = HourChar[dateTime.Hour].ToString();

            // Counter width: length minus lineCode minus "S" and the four date symbols. Example:
            // length 15 with lineCode "L1" leaves 8 digits.
            int number = length - lineCode.Length - 5;

            if (!System.IO.Directory.Exists(SmartNet.Helpers.AppDataPath))
            {
                System.IO.Directory.CreateDirectory(SmartNet.Helpers.AppDataPath);
            }

            int increaseCode = 0;
            // Counter file for this method only.
            string increaseFilePath = System.IO.Path.Combine(SmartNet.Helpers.AppDataPath, "WeltenoLevelPure1.dat");
            if (System.IO.File.Exists(increaseFilePath))
            {
                try
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(increaseFilePath, System.Text.Encoding.UTF8))
                    {
                        // Empty or non-numeric content is caught below and restarts the sequence
                        // at 1.
                        increaseCode = System.Convert.ToInt32(sr.ReadToEnd());
                        sr.Close();
                        sr.Dispose();
                    }
                }
                catch (System.Exception)
                {
                    increaseCode = 0;
                }
                increaseCode++;
                if (increaseCode > System.Int32.MaxValue)
                {
                    increaseCode = 1;
                }

                // A counter longer than the width restarts at 1; with a width of 2 it goes from 99
                // to 1.
                if (increaseCode.ToString().Length > number)
                {
                    increaseCode = 1;
                }

                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(increaseFilePath, false, System.Text.Encoding.UTF8))
                {
                    sw.Write(increaseCode);
                    sw.Close();
                    sw.Dispose();
                }
            }
            else
            {
                // With no file yet, the first code uses 1 and the file is created.
                increaseCode++;
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(increaseFilePath, false, System.Text.Encoding.UTF8))
                {
                    sw.Write(increaseCode);
                    sw.Close();
                    sw.Dispose();
                }
            }
            // Example: lineCode "L1", width 8 and counter 42 give "S", "L1", four date symbols and
            // "00000042", 15 characters in all.
            return "S" + lineCode + year + month + day + hour + increaseCode.ToString().PadLeft(number, '0');
        }

        /// <summary>
        /// 工单级别流水自增码2
        /// </summary>
        /// <param name="lineCode"></param>
        /// <returns></returns>
        public static string GetLevelPureCode2(string lineCode, int length)
        {
            // Same as GetLevelPureCode1 but uses the WeltenoLevelPure2.dat counter.
            DateTime dateTime = DateTime.Now;

            // All four date symbols come from the single clock reading above.
            string year = DayChar[dateTime.Year - 2021].ToString();
            string month = MonthChar[dateTime.Month - 1].ToString();
            string day = DayChar[dateTime.Day - 1].ToString();
            string hour = HourChar[dateTime.Hour].ToString();

            // Same width rule as GetLevelPureCode1: "S" plus four date symbols take five
            // characters.
            int number = length - lineCode.Length - 5;

            if (!System.IO.Directory.Exists(SmartNet.Helpers.AppDataPath))
            {
                System.IO.Directory.CreateDirectory(SmartNet.Helpers.AppDataPath);
            }

            int increaseCode = 0;
            // Kept apart from the counters of methods 1 and 3, so this sequence advances only on
            // its own calls.
            string increaseFilePath = System.IO.Path.Combine(SmartNet.Helpers.AppDataPath, "WeltenoLevelPure2.dat");
            if (System.IO.File.Exists(increaseFilePath))
            {
                try
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(increaseFilePath, System.Text.Encoding.UTF8))
                    {
                        increaseCode = System.Convert.ToInt32(sr.ReadToEnd());
                        sr.Close();
                        sr.Dispose();
                    }
                }
                catch (System.Exception)
                {
                    increaseCode = 0;
                }
                increaseCode++;
                if (increaseCode > System.Int32.MaxValue)
                {
                    increaseCode = 1;
                }

                // A counter longer than the width restarts at 1.
                if (increaseCode.ToString().Length > number)
                {
                    increaseCode = 1;
                }

                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(increaseFilePath, false, System.Text.Encoding.UTF8))
                {
                    sw.Write(increaseCode);
                    sw.Close();
                    sw.Dispose();
                }
            }
            else
            {
                increaseCode++;
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(increaseFilePath, false, System.Text.Encoding.UTF8))
                {
                    sw.Write(increaseCode);
                    sw.Close();
                    sw.Dispose();
                }
            }
            // Same layout as GetLevelPureCode1, so codes from different methods can coincide when
            // their counters match.
            return "S" + lineCode + year + month + day + hour + increaseCode.ToString().PadLeft(number, '0');
        }

        /// <summary>
        /// 工单级别流水自增码3
        /// </summary>
        /// <param name="lineCode"></param>
        /// <returns></returns>
        public static string GetLevelPureCode3(string lineCode, int length)
        {
            // Same as GetLevelPureCode1 but uses the WeltenoLevelPure3.dat counter.
            DateTime dateTime = DateTime.Now;

            // All four date symbols come from the single clock reading above.
            string year = DayChar[dateTime.Year - 2021].ToString();
            string month = MonthChar[dateTime.Month - 1].ToString();
            string day = DayChar[dateTime.Day - 1].ToString();
            string hour = HourChar[dateTime.Hour].ToString();

            int number = length - lineCode.Length - 5;

            if (!System.IO.Directory.Exists(SmartNet.Helpers.AppDataPath))
            {
                System.IO.Directory.CreateDirectory(SmartNet.Helpers.AppDataPath);
            }

            int increaseCode = 0;
            // Kept apart from the counters of methods 1 and 2.
            string increaseFilePath = System.IO.Path.Combine(SmartNet.Helpers.AppDataPath, "WeltenoLevelPure3.dat");
            if (System.IO.File.Exists(increaseFilePath))
            {
                try
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(increaseFilePath, System.Text.Encoding.UTF8))
                    {
                        increaseCode = System.Convert.ToInt32(sr.ReadToEnd());
                        sr.Close();
                        sr.Dispose();
                    }
                }
                catch (System.Exception)
                {
                    increaseCode = 0;
                }
                increaseCode++;
                if (increaseCode > System.Int32.MaxValue)
                {
                    increaseCode = 1;
                }

                // A counter longer than the width restarts at 1.
                if (increaseCode.ToString().Length > number)
                {
                    increaseCode = 1;
                }

                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(increaseFilePath, false, System.Text.Encoding.UTF8))
                {
                    sw.Write(increaseCode);
                    sw.Close();
                    sw.Dispose();
                }
            }
            else
            {
                increaseCode++;
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(increaseFilePath, false, System.Text.Encoding.UTF8))
                {
                    sw.Write(increaseCode);
                    sw.Close();
                    sw.Dispose();
                }
            }
            // Same layout as GetLevelPureCode1, with no marker that tells the methods apart.
            return "S" + lineCode + year + month + day + hour + increaseCode.ToString().PadLeft(number, '0');
        }

    }
}
