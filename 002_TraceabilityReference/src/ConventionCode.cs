/*
 * Builds traceability code strings in several layouts from the current clock, counters and random
 * draws. The four blend-code methods each advance their own pair of static counters and write
 * clock fields, counters and random picks as symbols of blendChar, so their sequences start over
 * with every new process. The pure-code methods, the RFID method and GetIncreaseCode keep a
 * counter in a file under SmartNet.Helpers.AppDataPath instead, which they read, increment and
 * rewrite on every call, so it survives restarts. Box and salt codes rely on the private random
 * helpers at the end of the class, two of which share the rep counter for seeding.
 */
using SmartNet;
using System;
using System.Linq;
using System.Text;

namespace Traceability.Reference
{
    public class ConventionCode
    {
        /// <summary>
        /// 36 symbols, digits then capital letters, so an index from 0 to 35 maps to one character.
        /// Two symbols written as index/36 then index%36 can hold any value from 0 to 1295.
        /// </summary>
        private readonly static char[] blendChar = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z' };
        private readonly static char[] pureChar = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
        /// <summary>
        /// Call counter shared by GenerateCheckCodeNum and GenerateCheckCode. Each call adds it to
        /// the tick count and uses it as a shift, so two calls in the same tick still get different
        /// seeds.
        /// </summary>
        private static int rep = 0;

        #region 流转码
        /// <summary>
        /// Rolling counter for GetLevelBlendCode1 that runs from 0 to 1295 and becomes the code's
        /// first two symbols. Each blend method has its own tn/sn pair, and all of them start at 0
        /// in each process.
        /// </summary>
        private static int tn1 = 0;
        /// <summary>
        /// Cycles from 0 to 5 across calls of GetLevelBlendCode1 and is put in front of the day of
        /// month before that is encoded.
        /// </summary>
        private static int sn1 = 0;

        private static int tn2 = 0;
        private static int sn2 = 0;

        private static int tn3 = 0;
        private static int sn3 = 0;

        private static int tn4 = 0;
        private static int sn4 = 0;

        /// <summary>
        /// 工单级别流水码1
        /// </summary>
        /// <param name="lineCode"></param>
        /// <returns></returns>
        public static string GetLevelBlendCode1(string lineCode)
        {
            // Every clock field comes from this one reading, so the parts of the code agree even
            // if the second changes during the call.
            DateTime dateTime = DateTime.Now;

            // Year, month and hour are single symbols indexed straight by their value. Month 1 to
            // 12 gives '1' to 'C' and hour 0 to 23 gives '0' to 'N'. The index Year-2010 stays
            // inside the 36-entry table only for the years 2010 to 2045; any other year throws
            // IndexOutOfRangeException here.
            string year = blendChar[dateTime.Year - 2010].ToString();
            string month = blendChar[dateTime.Month].ToString();
            string day = dateTime.Day.ToString().PadLeft(2, '0');
            string hour = blendChar[dateTime.Hour].ToString();
            string min = dateTime.Minute.ToString().PadLeft(2, '0');
            string sec = dateTime.Second.ToString().PadLeft(2, '0');

            int charlen = blendChar.Length;
            // The counter is incremented before use, so the first call in a process encodes 1. On
            // reaching 36*36 = 1296 it wraps to 0, because 1295 is the largest value two symbols
            // can hold.
            tn1 += 1;
            if (tn1 >= charlen * charlen)
            {
                tn1 = 0;
            }

            // Example: tn1 = 75 gives 75/36 = 2 and 75%36 = 3, so the code starts with "23".
            var ti = tn1 / charlen;
            var top = blendChar[ti].ToString();

            ti = tn1 % charlen;
            // The literal digit after lineCode is what tells the four blend methods apart.
            var upToMarker = top + blendChar[ti].ToString() + lineCode + "1";

            // The tens digit of the second and the two minute digits are read as one decimal
            // number from 0 to 559, which is then written as two symbols. Example: second 47 and
            // minute 05 give 405, so 405/36 = 11 ('B') and 405%36 = 9 ('9').
            ti = Int32.Parse(sec.Substring(0, 1) + (min));
            var upToYear = upToMarker + blendChar[ti / charlen].ToString() + blendChar[ti % charlen].ToString() + hour + year;

            // A random leading digit is joined to the units digit of the second. The result is an
            // index from 0 to 29 whose last decimal digit is still that units digit. For units 6
            // to 9 the prefix is 0 or 1; otherwise it is 0, 1 or 2, since Random.Next excludes its
            // upper bound.
            if (Int32.Parse(sec.Substring(1, 1)) > 5)
            {
                ti = Int32.Parse(RandNum(0, 2) + sec.Substring(1, 1));
            }
            else
            {
                ti = Int32.Parse(RandNum(0, 3) + sec.Substring(1, 1));
            }

            var upToMonth = upToYear + blendChar[ti] + month;

            // The cycling sn1 (0 to 5) goes in front of the two-digit day, giving at most 531.
            // Example: sn1 = 2 on day 09 gives 209, encoded as 5 ('5') and 29 ('T').
            ti = Int32.Parse(sn1.ToString() + day);
            var upToDay = upToMonth + blendChar[ti / charlen] + blendChar[ti % charlen];

            // dateTime is not read again, so sec keeps its value. The final symbol uses the same
            // scheme as before with a fresh random prefix, which may differ from the first one.
            sec = dateTime.Second.ToString().PadLeft(2, '0');
            if (Int32.Parse(sec.Substring(1, 1)) > 5)
            {
                ti = Int32.Parse(RandNum(0, 2) + sec.Substring(1, 1));
            }
            else
            {
                ti = Int32.Parse(RandNum(0, 3) + sec.Substring(1, 1));
            }
            // The result is lineCode.Length + 12 characters: two counter symbols, the marker, two
            // minute symbols, hour, year, a random symbol, month, two day symbols and a final
            // random symbol.
            var res = upToDay + blendChar[ti].ToString();

            // sn1 is advanced only after the day has been encoded, so this call used the value
            // left by the previous call.
            sn1 += 1;
            if (sn1 > 5)
            {
                sn1 = 0;
            }
            return res;
        }

        /// <summary>
        /// 工单级别流水码2
        /// </summary>
        /// <param name="lineCode"></param>
        /// <returns></returns>
        public static string GetLevelBlendCode2(string lineCode)
        {
            // Same layout as GetLevelBlendCode1, but driven by its own counters tn2 and sn2 and
            // marked with "2" after lineCode.
            DateTime dateTime = DateTime.Now;

            string year = blendChar[dateTime.Year - 2010].ToString();
            string month = blendChar[dateTime.Month].ToString();
            string day = dateTime.Day.ToString().PadLeft(2, '0');
            string hour = blendChar[dateTime.Hour].ToString();
            string min = dateTime.Minute.ToString().PadLeft(2, '0');
            string sec = dateTime.Second.ToString().PadLeft(2, '0');

            int charlen = blendChar.Length;
            // tn2 wraps from 1295 back to 0 independently of the other blend methods.
            tn2 += 1;
            if (tn2 >= charlen * charlen)
            {
                tn2 = 0;
            }

            var ti = tn2 / charlen;
            var top = blendChar[ti].ToString();

            ti = tn2 % charlen;
            var upToMarker = top + blendChar[ti].ToString() + lineCode + "2";

            ti = Int32.Parse(sec.Substring(0, 1) + (min));
            var upToYear = upToMarker + blendChar[ti / charlen].ToString() + blendChar[ti % charlen].ToString() + hour + year;

            if (Int32.Parse(sec.Substring(1, 1)) > 5)
            {
                ti = Int32.Parse(RandNum(0, 2) + sec.Substring(1, 1));
            }
            else
            {
                ti = Int32.Parse(RandNum(0, 3) + sec.Substring(1, 1));
            }

            var upToMonth = upToYear + blendChar[ti] + month;

            ti = Int32.Parse(sn2.ToString() + day);
            var upToDay = upToMonth + blendChar[ti / charlen] + blendChar[ti % charlen];

            sec = dateTime.Second.ToString().PadLeft(2, '0');
            if (Int32.Parse(sec.Substring(1, 1)) > 5)
            {
                ti = Int32.Parse(RandNum(0, 2) + sec.Substring(1, 1));
            }
            else
            {
                ti = Int32.Parse(RandNum(0, 3) + sec.Substring(1, 1));
            }
            var res = upToDay + blendChar[ti].ToString();

            // sn2 cycles from 0 to 5 over calls of this method only.
            sn2 += 1;
            if (sn2 > 5)
            {
                sn2 = 0;
            }
            return res;
        }

        /// <summary>
        /// 工单级别流水码3
        /// </summary>
        /// <param name="lineCode"></param>
        /// <returns></returns>
        public static string GetLevelBlendCode3(string lineCode)
        {
            // Same layout as GetLevelBlendCode1, but driven by tn3 and sn3 and marked with "3".
            DateTime dateTime = DateTime.Now;

            string year = blendChar[dateTime.Year - 2010].ToString();
            string month = blendChar[dateTime.Month].ToString();
            string day = dateTime.Day.ToString().PadLeft(2, '0');
            string hour = blendChar[dateTime.Hour].ToString();
            string min = dateTime.Minute.ToString().PadLeft(2, '0');
            string sec = dateTime.Second.ToString().PadLeft(2, '0');

            int charlen = blendChar.Length;
            // Only calls of this method advance tn3, which wraps at 1296.
            tn3 += 1;
            if (tn3 >= charlen * charlen)
            {
                tn3 = 0;
            }

            var ti = tn3 / charlen;
            var top = blendChar[ti].ToString();

            ti = tn3 % charlen;
            var upToMarker = top + blendChar[ti].ToString() + lineCode + "3";

            ti = Int32.Parse(sec.Substring(0, 1) + (min));
            var upToYear = upToMarker + blendChar[ti / charlen].ToString() + blendChar[ti % charlen].ToString() + hour + year;

            if (Int32.Parse(sec.Substring(1, 1)) > 5)
            {
                ti = Int32.Parse(RandNum(0, 2) + sec.Substring(1, 1));
            }
            else
            {
                ti = Int32.Parse(RandNum(0, 3) + sec.Substring(1, 1));
            }

            var upToMonth = upToYear + blendChar[ti] + month;

            ti = Int32.Parse(sn3.ToString() + day);
            var upToDay = upToMonth + blendChar[ti / charlen] + blendChar[ti % charlen];

            sec = dateTime.Second.ToString().PadLeft(2, '0');
            if (Int32.Parse(sec.Substring(1, 1)) > 5)
            {
                ti = Int32.Parse(RandNum(0, 2) + sec.Substring(1, 1));
            }
            else
            {
                ti = Int32.Parse(RandNum(0, 3) + sec.Substring(1, 1));
            }
            var res = upToDay + blendChar[ti].ToString();

            // sn3 cycles from 0 to 5 and is prefixed to the day on the next call.
            sn3 += 1;
            if (sn3 > 5)
            {
                sn3 = 0;
            }
            return res;
        }

        /// <summary>
        /// 工单级别流水码4
        /// </summary>
        /// <param name="lineCode"></param>
        /// <returns></returns>
        public static string GetLevelBlendCode4(string lineCode)
        {
            // Same layout as GetLevelBlendCode1, but driven by tn4 and sn4 and marked with "4".
            DateTime dateTime = DateTime.Now;

            string year = blendChar[dateTime.Year - 2010].ToString();
            string month = blendChar[dateTime.Month].ToString();
            string day = dateTime.Day.ToString().PadLeft(2, '0');
            string hour = blendChar[dateTime.Hour].ToString();
            string min = dateTime.Minute.ToString().PadLeft(2, '0');
            string sec = dateTime.Second.ToString().PadLeft(2, '0');

            int charlen = blendChar.Length;
            // Only calls of this method advance tn4, which wraps at 1296.
            tn4 += 1;
            if (tn4 >= charlen * charlen)
            {
                tn4 = 0;
            }

            var ti = tn4 / charlen;
            var top = blendChar[ti].ToString();

            ti = tn4 % charlen;
            var upToMarker = top + blendChar[ti].ToString() + lineCode + "4";

            ti = Int32.Parse(sec.Substring(0, 1) + (min));
            var upToYear = upToMarker + blendChar[ti / charlen].ToString() + blendChar[ti % charlen].ToString() + hour + year;

            if (Int32.Parse(sec.Substring(1, 1)) > 5)
            {
                ti = Int32.Parse(RandNum(0, 2) + sec.Substring(1, 1));
            }
            else
            {
                ti = Int32.Parse(RandNum(0, 3) + sec.Substring(1, 1));
            }

            var upToMonth = upToYear + blendChar[ti] + month;

            ti = Int32.Parse(sn4.ToString() + day);
            var upToDay = upToMonth + blendChar[ti / charlen] + blendChar[ti % charlen];

            sec = dateTime.Second.ToString().PadLeft(2, '0');
            if (Int32.Parse(sec.Substring(1, 1)) > 5)
            {
                ti = Int32.Parse(RandNum(0, 2) + sec.Substring(1, 1));
            }
            else
            {
                ti = Int32.Parse(RandNum(0, 3) + sec.Substring(1, 1));
            }
            var res = upToDay + blendChar[ti].ToString();

            // sn4 cycles from 0 to 5 and is prefixed to the day on the next call.
            sn4 += 1;
            if (sn4 > 5)
            {
                sn4 = 0;
            }
            return res;
        }


        /// <summary>
        /// 工单级别流水自增码1
        /// </summary>
        /// <param name="lineCode"></param>
        /// <returns></returns>
        public static string GetLevelPureCode1(string lineCode, int length = 20)
        {
            // The clock is read once, and only its OLE Automation date is used, for the five
            // leading digits.
            DateTime dateTime = DateTime.Now;

            // Width left for the counter: length minus lineCode minus the five date digits and the
            // marker digit. Example: length 20 with lineCode "AB" leaves 12 digits.
            int number = length - lineCode.Length - 6;

            // The counter file lives under AppDataPath, so the folder is created first if it is
            // missing.
            if (!System.IO.Directory.Exists(SmartNet.Helpers.AppDataPath))
            {
                System.IO.Directory.CreateDirectory(SmartNet.Helpers.AppDataPath);
            }

            int increaseCode = 0;
            string increaseFilePath = System.IO.Path.Combine(SmartNet.Helpers.AppDataPath, "LevelPureCode1.dat");
            // An existing file holds the last counter as plain decimal text. When there is no
            // file, the first call returns 1 and creates it.
            if (System.IO.File.Exists(increaseFilePath))
            {
                try
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(increaseFilePath, Encoding.UTF8))
                    {
                        increaseCode = Convert.ToInt32(sr.ReadToEnd());
                        sr.Close();
                        sr.Dispose();
                    }
                }
                catch (Exception)
                {
                    // Empty or non-numeric content restarts the sequence, so this call gets 1.
                    increaseCode = 0;
                }
                increaseCode++;
                if (increaseCode > int.MaxValue)
                {
                    increaseCode = 1;
                }

                // When the counter needs more digits than the width allows, it restarts at 1.
                // Example: with a width of 2 the counter goes from 99 to 1.
                if (increaseCode.ToString().Length > number)
                {
                    increaseCode = 1;
                }

                // The file is overwritten with the new value before returning, so the next call,
                // even in a later process, continues from it.
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(increaseFilePath, false, Encoding.UTF8))
                {
                    sw.Write(increaseCode);
                    sw.Close();
                    sw.Dispose();
                }
            }
            else
            {
                increaseCode++;
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(increaseFilePath, false, Encoding.UTF8))
                {
                    sw.Write(increaseCode);
                    sw.Close();
                    sw.Dispose();
                }
            }
            // For present-day dates, the first five characters of the OLE Automation date are its
            // whole-day count.
            string oaNumber = dateTime.ToOADate().ToString().Substring(0, 5);
            // Result: five date digits, marker 1, lineCode and the counter zero-padded to the
            // width, which adds up to length characters. With a width of zero the counter stays at
            // 1 and the output is one character longer than length. A negative width makes PadLeft
            // throw ArgumentOutOfRangeException.
            return oaNumber + "1" + lineCode + increaseCode.ToString().PadLeft(number, '0');
        }

        /// <summary>
        /// 工单级别流水自增码2
        /// </summary>
        /// <param name="lineCode"></param>
        /// <returns></returns>
        public static string GetLevelPureCode2(string lineCode, int index, int length = 20)
        {
            DateTime dateTime = DateTime.Now;

            // index becomes at least four digits. An index above 9999 keeps all its digits and
            // shrinks the counter width accordingly.
            string strIndex = index.ToString().PadLeft(4, '0');

            // Example: length 20, lineCode "AB" and index 7 give "0007" and a counter width of
            // 20-2-6-4 = 8.
            int number = length - lineCode.Length - 6 - strIndex.Length;

            if (!System.IO.Directory.Exists(SmartNet.Helpers.AppDataPath))
            {
                System.IO.Directory.CreateDirectory(SmartNet.Helpers.AppDataPath);
            }

            int increaseCode = 0;
            // This counter file is separate from the other pure-code methods, so the counter
            // advances the same way whatever index is passed.
            string increaseFilePath = System.IO.Path.Combine(SmartNet.Helpers.AppDataPath, "LevelPureCode2.dat");
            if (System.IO.File.Exists(increaseFilePath))
            {
                try
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(increaseFilePath, Encoding.UTF8))
                    {
                        increaseCode = Convert.ToInt32(sr.ReadToEnd());
                        sr.Close();
                        sr.Dispose();
                    }
                }
                catch (Exception)
                {
                    increaseCode = 0;
                }
                increaseCode++;
                if (increaseCode > int.MaxValue)
                {
                    increaseCode = 1;
                }

                if (increaseCode.ToString().Length > number)
                {
                    increaseCode = 1;
                }

                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(increaseFilePath, false, Encoding.UTF8))
                {
                    sw.Write(increaseCode);
                    sw.Close();
                    sw.Dispose();
                }
            }
            else
            {
                increaseCode++;
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(increaseFilePath, false, Encoding.UTF8))
                {
                    sw.Write(increaseCode);
                    sw.Close();
                    sw.Dispose();
                }
            }
            string oaNumber = dateTime.ToOADate().ToString().Substring(0, 5);
            // Layout: date digits, marker 2, lineCode, the padded index, then the padded counter.
            return oaNumber + "2" + lineCode + strIndex + increaseCode.ToString().PadLeft(number, '0');
        }

        /// <summary>
        /// 工单级别流水自增码3
        /// </summary>
        /// <param name="lineCode"></param>
        /// <returns></returns>
        public static string GetLevelPureCode3(string lineCode, int length = 20)
        {
            DateTime dateTime = DateTime.Now;

            // Same width rule as GetLevelPureCode1: length minus lineCode, five date digits and
            // one marker digit.
            int number = length - lineCode.Length - 6;

            if (!System.IO.Directory.Exists(SmartNet.Helpers.AppDataPath))
            {
                System.IO.Directory.CreateDirectory(SmartNet.Helpers.AppDataPath);
            }

            int increaseCode = 0;
            // Own counter file, so this sequence advances only on calls to this method.
            string increaseFilePath = System.IO.Path.Combine(SmartNet.Helpers.AppDataPath, "LevelPureCode3.dat");
            if (System.IO.File.Exists(increaseFilePath))
            {
                try
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(increaseFilePath, Encoding.UTF8))
                    {
                        increaseCode = Convert.ToInt32(sr.ReadToEnd());
                        sr.Close();
                        sr.Dispose();
                    }
                }
                catch (Exception)
                {
                    increaseCode = 0;
                }
                increaseCode++;
                if (increaseCode > int.MaxValue)
                {
                    increaseCode = 1;
                }

                if (increaseCode.ToString().Length > number)
                {
                    increaseCode = 1;
                }

                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(increaseFilePath, false, Encoding.UTF8))
                {
                    sw.Write(increaseCode);
                    sw.Close();
                    sw.Dispose();
                }
            }
            else
            {
                increaseCode++;
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(increaseFilePath, false, Encoding.UTF8))
                {
                    sw.Write(increaseCode);
                    sw.Close();
                    sw.Dispose();
                }
            }
            string oaNumber = dateTime.ToOADate().ToString().Substring(0, 5);
            // Same layout as GetLevelPureCode1, with marker 3.
            return oaNumber + "3" + lineCode + increaseCode.ToString().PadLeft(number, '0');
        }

        /// <summary>
        /// 工单级别流水自增码4
        /// </summary>
        /// <param name="lineCode"></param>
        /// <returns></returns>
        public static string GetLevelPureCode4(string lineCode, int length = 20)
        {
            DateTime dateTime = DateTime.Now;

            // Same width rule as GetLevelPureCode1.
            int number = length - lineCode.Length - 6;

            if (!System.IO.Directory.Exists(SmartNet.Helpers.AppDataPath))
            {
                System.IO.Directory.CreateDirectory(SmartNet.Helpers.AppDataPath);
            }

            int increaseCode = 0;
            // Own counter file, so this sequence advances only on calls to this method.
            string increaseFilePath = System.IO.Path.Combine(SmartNet.Helpers.AppDataPath, "LevelPureCode4.dat");
            if (System.IO.File.Exists(increaseFilePath))
            {
                try
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(increaseFilePath, Encoding.UTF8))
                    {
                        increaseCode = Convert.ToInt32(sr.ReadToEnd());
                        sr.Close();
                        sr.Dispose();
                    }
                }
                catch (Exception)
                {
                    increaseCode = 0;
                }
                increaseCode++;
                if (increaseCode > int.MaxValue)
                {
                    increaseCode = 1;
                }

                if (increaseCode.ToString().Length > number)
                {
                    increaseCode = 1;
                }

                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(increaseFilePath, false, Encoding.UTF8))
                {
                    sw.Write(increaseCode);
                    sw.Close();
                    sw.Dispose();
                }
            }
            else
            {
                increaseCode++;
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(increaseFilePath, false, Encoding.UTF8))
                {
                    sw.Write(increaseCode);
                    sw.Close();
                    sw.Dispose();
                }
            }
            string oaNumber = dateTime.ToOADate().ToString().Substring(0, 5);
            // Same layout as GetLevelPureCode1, with marker 4.
            return oaNumber + "4" + lineCode + increaseCode.ToString().PadLeft(number, '0');
        }



        /// <summary>
        /// 工单级别流水自增RFID码
        /// </summary>
        /// <param name="lineCode"></param>
        /// <returns></returns>
        public static string GetLevelPureRFIDCode(string lineCode)
        {
            DateTime dateTime = DateTime.Now;

            // The counter width is fixed at five digits whatever the line code, so the counter
            // runs from 1 to 99999 and then restarts at 1.
            int number = 5;

            if (!System.IO.Directory.Exists(SmartNet.Helpers.AppDataPath))
            {
                System.IO.Directory.CreateDirectory(SmartNet.Helpers.AppDataPath);
            }

            int increaseCode = 0;
            // Own counter file, separate from the pure-code methods.
            string increaseFilePath = System.IO.Path.Combine(SmartNet.Helpers.AppDataPath, "LevelPureRFIDCode.dat");
            if (System.IO.File.Exists(increaseFilePath))
            {
                try
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(increaseFilePath, Encoding.UTF8))
                    {
                        increaseCode = Convert.ToInt32(sr.ReadToEnd());
                        sr.Close();
                        sr.Dispose();
                    }
                }
                catch (Exception)
                {
                    increaseCode = 0;
                }
                increaseCode++;
                if (increaseCode > int.MaxValue)
                {
                    increaseCode = 1;
                }

                if (increaseCode.ToString().Length > number)
                {
                    increaseCode = 1;
                }

                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(increaseFilePath, false, Encoding.UTF8))
                {
                    sw.Write(increaseCode);
                    sw.Close();
                    sw.Dispose();
                }
            }
            else
            {
                increaseCode++;
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(increaseFilePath, false, Encoding.UTF8))
                {
                    sw.Write(increaseCode);
                    sw.Close();
                    sw.Dispose();
                }
            }

            string oaNumber = dateTime.ToOADate().ToString().Substring(0, 5);
            // Output: five date digits, lineCode, a 12-digit yyyyMMddHHmm stamp taken from a
            // second clock reading, and the counter padded to five digits, for a total of
            // lineCode.Length + 22 characters.
            return oaNumber + lineCode + System.DateTime.Now.ToString("yyyyMMddHHmm") + increaseCode.ToString().PadLeft(number, '0');
        }
        #endregion


        /// <summary>
        /// 获取料箱、料盒条码（规则：线体代号（2位）+儒略日（5位）+随机数（8位）+校验码（1位）  位数：16位）
        /// </summary>
        public static string GetSaltBoxCode(string lineNo)
        {
            // lineNo, the five OLE Automation day digits and eight random digits. With a
            // two-character lineNo this is 15 characters before the check digit.
            string code = lineNo + DateTime.Now.ToOADate().ToString().Substring(0, 5) + GenerateCheckCodeNum(8);
            int codeSum = 0;
            for (int i = 0; i < code.Length; i++)
            {
                // Convert.ToInt32 on a char gives its UTF-16 code, so the digits '0' to '9' add 48
                // to 57 each.
                codeSum = codeSum + Convert.ToInt32(code[i]);
            }
            // The check digit is the last decimal digit of that sum. Example: code "12" sums to
            // 49+50 = 99, so '9' is appended.
            code = code + codeSum.ToString().Substring(codeSum.ToString().Length - 1, 1);
            return code;
        }

        /// <summary>
        /// 获取盐巴生产码16进制
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public static string GetSaltHexCode(string level)
        {
            StringBuilder sn = new StringBuilder();
            sn.Append(level);
            // yyMMdd adds six digits after level.
            sn.Append(DateTime.Now.ToString("yyMMdd"));
            sn.Append(GenerateUniqueText(11));
            // RandNum(0, 99) yields 0 to 98, padded to two digits. The total length is
            // level.Length + 6 + 11 + 2.
            sn.Append(RandNum(0, 99).PadLeft(2, '0'));
            return sn.ToString();
        }

        /// <summary>
        /// 获取自增码
        /// </summary>
        /// <returns></returns>
        public static int GetIncreaseCode()
        {
            if (!System.IO.Directory.Exists(SmartNet.Helpers.AppDataPath))
            {
                System.IO.Directory.CreateDirectory(SmartNet.Helpers.AppDataPath);
            }

            int increaseCode = 0;
            // The file holds "yyyy-MM-dd|n", pairing the counter with the day it was last written.
            string increaseFilePath = System.IO.Path.Combine(SmartNet.Helpers.AppDataPath, "IncreaseCode.dat");
            if (System.IO.File.Exists(increaseFilePath))
            {
                try
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(increaseFilePath, Encoding.UTF8))
                    {
                        string[] lines = sr.ReadToEnd().Split('|');
                        // A stored date other than today leaves the counter at 0, so the first
                        // call each day returns 1. Example: a file written today with 41 makes
                        // this call return 42.
                        if (lines[0] == (DateTime.Now.ToString("yyyy-MM-dd")))
                            increaseCode = Convert.ToInt32(lines[1]);
                        sr.Close();
                        sr.Dispose();
                    }
                }
                catch (Exception)
                {
                    // Unreadable content or a non-numeric count also restarts the sequence at 1.
                    increaseCode = 0;
                }
                increaseCode++;
                if (increaseCode > int.MaxValue)
                {
                    increaseCode = 1;
                }
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(increaseFilePath, false, Encoding.UTF8))
                {
                    // The value is always stamped with today's date, so a change of day resets the
                    // sequence on the next call.
                    sw.Write(DateTime.Now.ToString("yyyy-MM-dd") + "|" + increaseCode.ToString());
                    sw.Close();
                    sw.Dispose();
                }
            }
            else
            {
                // With no file yet, the count starts at 1 and the file is created.
                increaseCode = 1;
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(increaseFilePath, false, Encoding.UTF8))
                {
                    sw.Write(DateTime.Now.ToString("yyyy-MM-dd") + "|" + increaseCode.ToString());
                    sw.Close();
                    sw.Dispose();
                }
            }

            return increaseCode;
        }

        /// <summary>
        /// 采用部分字母、数字组合成固定长度唯一码类型
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        private static string GenerateUniqueText(int length)
        {
            //获取可反馈次数
            int fullChunks = length / 8;
            // The output is built in chunks of at most 8 characters, with one new Guid per chunk.
            // Example: length 11 gives one chunk of 8 and one of 3.
            int surplus = length % 8;
            int count = surplus > 0 ? fullChunks + 1 : fullChunks;
            string result = string.Empty;
            for (int i = 0; i < count; i++)
            {
                // Every chunk has 8 characters except a final partial chunk of surplus characters.
                // When surplus is 0, all chunks are full.
                int codeCount = ((i + 1) > fullChunks ? surplus : 8);
                string code = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
                char[] chars = new char[codeCount];
                // A fresh Guid per chunk supplies 16 bytes. A chunk of n characters uses bytes 0
                // to 2n-1, so a full chunk uses all 16.
                Guid guid = Guid.NewGuid();
                var guidArray = guid.ToByteArray();
                for (int j = 0; j < codeCount; j++)
                {
                    // Each character comes from the sum of two Guid bytes (0 to 510) modulo 35,
                    // which indexes '0' to '9' and 'A' to 'Y'. Example: bytes 200 and 100 give 300
                    // % 35 = 20, which is 'K'.
                    chars[j] = code[(guidArray[j] +
                                     guidArray[codeCount + j]) % 35];
                }
                // Joins the chunk's characters and appends them to the result.
                result += chars.Aggregate(string.Empty, (current, r) => current + r);
            }
            return result;
        }
        /// <summary>
        /// 获取随机数
        /// </summary>
        /// <param name="startVal"></param>
        /// <param name="endVal"></param>
        /// <returns></returns>
        private static string RandNum(int startVal, int endVal)
        {
            // Returns an integer from startVal up to but not including endVal, as decimal text.
            // Each call seeds a new Random from the hash code of a new Guid.
            return new Random(Guid.NewGuid().GetHashCode()).Next(startVal, endVal).ToString();
        }      

        /// <summary>
        /// 生成短数字码
        /// </summary>
        /// <param name="codeCount"></param>
        /// <returns></returns>
        private static string GenerateCheckCodeNum(int codeCount)
        {
            string str = string.Empty;
            // The tick count plus rep forms the seed, and rep is then advanced for the next call
            // of either check-code helper.
            long seed = DateTime.Now.Ticks + rep;
            rep++;
            // The low 32 bits of the seed are ORed with the seed shifted right by rep. For a long,
            // C# uses only the low six bits of rep as the shift count.
            Random random = new Random(((int)(((ulong)seed) & 0xffffffffL)) | ((int)(seed >> rep)));
            for (int i = 0; i < codeCount; i++)
            {
                int value = random.Next();
                // value % 10 added to 0x30 always gives one of the characters '0' to '9'.
                str = str + ((char)(0x30 + ((ushort)(value % 10)))).ToString();
            }
            return str;
        }

        /// <summary>
        /// 随机生成Code码
        /// </summary>
        /// <param name="codeCount"></param>
        /// <returns></returns>
        private static string GenerateCheckCode(int codeCount)
        {
            string str = string.Empty;
            long seed = DateTime.Now.Ticks + rep;
            rep++;
            // Same seeding scheme as GenerateCheckCodeNum, sharing its rep counter.
            Random random = new Random(((int)(((ulong)seed) & 0xffffffffL)) | ((int)(seed >> rep)));
            for (int i = 0; i < codeCount; i++)
            {
                char ch;
                int value = random.Next();
                // Even values give a digit from value % 10 and odd values give a capital letter
                // from value % 26. Example: 24 gives '4' and 17 gives 'R'.
                if ((value % 2) == 0)
                {
                    ch = (char)(0x30 + ((ushort)(value % 10)));
                }
                else
                {
                    ch = (char)(0x41 + ((ushort)(value % 0x1a)));
                }
                str = str + ch.ToString();
            }
            return str;
        }
    }
}
