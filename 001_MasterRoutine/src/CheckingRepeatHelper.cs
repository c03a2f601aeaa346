using System.Collections.Generic;
using System.IO;
using SmartNet;

namespace MasterRoutine
{
    /// <summary>
    /// 重码验证
    /// Codes already seen, kept in memory and in a text file under Helpers.AppDataPath (one code a
    /// line). A code that passes VerifyCode is held as a temporary record until InsertCode commits
    /// it; TempClear drops the temporary records. Only committed records are written by Close.
    /// </summary>
    public class CheckingRepeatHelper
    {
        private readonly object locker = new object();
        private readonly string filePath;
        // Committed records, oldest first, with their nodes for removal.
        private readonly LinkedList<string> history = new LinkedList<string>();
        private readonly Dictionary<string, LinkedListNode<string>> records = new Dictionary<string, LinkedListNode<string>>();
        // Temporary records, oldest first.
        private readonly List<string> temps = new List<string>();
        private int linRecords = 100;
        private int minRecords = 500000;
        private int maxRecords = 501000;

        public CheckingRepeatHelper(string fileName)
        {
            filePath = Path.Combine(Helpers.AppDataPath, fileName);
        }

        /// <summary>
        /// lin: temporary records kept before the oldest is committed; when the committed records
        /// pass max, the oldest are dropped until min remain.
        /// </summary>
        public void SetRecords(int lin, int min, int max)
        {
            lock (locker)
            {
                linRecords = lin;
                minRecords = min;
                maxRecords = max;
                Trim();
            }
        }

        public void Open()
        {
            lock (locker)
            {
                history.Clear();
                records.Clear();
                temps.Clear();
                if (File.Exists(filePath))
                {
                    foreach (string line in File.ReadAllLines(filePath))
                    {
                        if (line.Length > 0 && !records.ContainsKey(line))
                        {
                            records.Add(line, history.AddLast(line));
                        }
                    }
                }
                Trim();
            }
        }

        public void Close()
        {
            lock (locker)
            {
                Directory.CreateDirectory(Helpers.AppDataPath);
                File.WriteAllLines(filePath, history);
            }
        }

        public void TempClear()
        {
            lock (locker)
            {
                temps.Clear();
            }
        }

        /// <summary>
        /// Commits a code (a temporary record of it becomes committed). False when it is already
        /// committed or its length is wrong.
        /// </summary>
        public bool InsertCode(string code, bool limit, bool save, int length, out string info)
        {
            lock (locker)
            {
                if (!CheckLength(code, limit, length, out info))
                {
                    return false;
                }
                if (records.ContainsKey(code))
                {
                    info = "重复数据:" + code;
                    return false;
                }
                temps.Remove(code);
                Commit(code, save);
                return true;
            }
        }

        /// <summary>
        /// codes may be null, as the BLL look-ups return null when they find no rows.
        /// </summary>
        public void InsertCode(string[] codes)
        {
            lock (locker)
            {
                foreach (string code in codes ?? new string[0])
                {
                    if (!records.ContainsKey(code))
                    {
                        temps.Remove(code);
                        Commit(code, false);
                    }
                }
            }
        }

        public void DeleteCode(string[] codes)
        {
            lock (locker)
            {
                foreach (string code in codes ?? new string[0])
                {
                    temps.Remove(code);
                    if (records.TryGetValue(code, out LinkedListNode<string> node))
                    {
                        history.Remove(node);
                        records.Remove(code);
                    }
                }
            }
        }

        /// <summary>
        /// True when the code was not seen before; it is then kept as a temporary record (committed
        /// at once when save is set). The platform check (cloud) is made by the caller through the
        /// trace platform, so this set holds local records only.
        /// </summary>
        public bool VerifyCode(string code, bool limit, bool save, bool cloud, int length, out string info)
        {
            lock (locker)
            {
                if (!CheckLength(code, limit, length, out info))
                {
                    return false;
                }
                if (records.ContainsKey(code) || temps.Contains(code))
                {
                    info = "重复数据:" + code;
                    return false;
                }
                if (save)
                {
                    Commit(code, true);
                    return true;
                }
                temps.Add(code);
                // The oldest temporary record over the limit is committed, so it stays a repeat.
                while (temps.Count > linRecords)
                {
                    string oldest = temps[0];
                    temps.RemoveAt(0);
                    Commit(oldest, false);
                }
                return true;
            }
        }

        private static bool CheckLength(string code, bool limit, int length, out string info)
        {
            info = "";
            if (limit && code.Length != length)
            {
                info = "条码长度不对，长度应是" + length;
                return false;
            }
            return true;
        }

        private void Commit(string code, bool save)
        {
            records.Add(code, history.AddLast(code));
            if (save)
            {
                Directory.CreateDirectory(Helpers.AppDataPath);
                File.AppendAllLines(filePath, new[] { code });
            }
            Trim();
        }

        private void Trim()
        {
            if (history.Count <= maxRecords)
            {
                return;
            }
            while (history.Count > minRecords)
            {
                records.Remove(history.First.Value);
                history.RemoveFirst();
            }
        }
    }
}
