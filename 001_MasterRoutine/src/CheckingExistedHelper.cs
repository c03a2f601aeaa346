using System.Collections.Generic;
using System.IO;
using SmartNet;

namespace MasterRoutine
{
    /// <summary>
    /// 已存在码验证
    /// Codes the trace platform reported as already held, kept in memory and in a text file under
    /// Helpers.AppDataPath (one code a line). VerifyCode is true when a code is in the set.
    /// </summary>
    public class CheckingExistedHelper
    {
        private readonly object locker = new object();
        private readonly string filePath;
        private readonly List<string> codes = new List<string>();
        private readonly HashSet<string> records = new HashSet<string>();

        public CheckingExistedHelper(string fileName)
        {
            filePath = Path.Combine(Helpers.AppDataPath, fileName);
        }

        public void Open()
        {
            lock (locker)
            {
                codes.Clear();
                records.Clear();
                if (File.Exists(filePath))
                {
                    foreach (string line in File.ReadAllLines(filePath))
                    {
                        if (line.Length > 0 && records.Add(line))
                        {
                            codes.Add(line);
                        }
                    }
                }
            }
        }

        public void Close()
        {
            lock (locker)
            {
                Directory.CreateDirectory(Helpers.AppDataPath);
                File.WriteAllLines(filePath, codes);
            }
        }

        /// <summary>
        /// False when the code is already held or its length is wrong (limit).
        /// </summary>
        public bool InsertCode(string code, bool limit, bool save, int length, out string info)
        {
            info = "";
            if (limit && code.Length != length)
            {
                info = "条码长度不对，长度应是" + length;
                return false;
            }
            lock (locker)
            {
                if (!records.Add(code))
                {
                    info = "重复数据:" + code;
                    return false;
                }
                codes.Add(code);
                if (save)
                {
                    Directory.CreateDirectory(Helpers.AppDataPath);
                    File.AppendAllLines(filePath, new[] { code });
                }
                return true;
            }
        }

        /// <summary>
        /// True when the code is held. The platform itself (cloud) is asked by the caller, so this
        /// set answers from its own records; save has nothing to write for a look-up.
        /// </summary>
        public bool VerifyCode(string code, bool limit, bool save, bool cloud, int length, out string info)
        {
            info = "";
            if (limit && code.Length != length)
            {
                info = "条码长度不对，长度应是" + length;
                return false;
            }
            lock (locker)
            {
                if (records.Contains(code))
                {
                    info = "此码已存在云服务器上:" + code;
                    return true;
                }
                return false;
            }
        }
    }
}
