/*
 * Issues ten-character codes made of a one-character prefix, three digits of the OLE Automation
 * day and a six-digit counter. The counter is kept in the registry value TransitionCode under HKLM
 * SOFTWARE\Microsoft\Windows\CurrentVersion. _Open or _Ini must run first to set the prefix and
 * the day and to load the counter; GetCode then advances the counter and saves it on every call.
 */
using Microsoft.Win32;
using System;
using System.Windows.Forms;

namespace Traceability.Reference
{
    public class TransitionCode
    {
        readonly string myKey = "TransitionCode";

        int number;
        string dateOA = "";
        string prodId = "D";

        public bool _Open(string prodid)
        {
            // A null prodid throws on Length. An empty or longer prodid shows a message box and
            // returns false.
            if (prodid == "" || prodid.Length != 1)
            {
                MessageBox.Show("首位不能为空，长度只能为1位，请检查！");
                return false;
            }
            prodId = prodid;
            // The day is fixed here, so codes keep it until _Open or _Ini runs again.
            dateOA = DateTime.Now.ToOADate().ToString().Substring(0, 5);

            string value = ReadRegister(myKey);

            try
            {
                number = Convert.ToInt32(value);
            }
            catch (Exception)
            {
                // Unparsable stored text resets the stored counter to 0. _Ini leaves the stored
                // value untouched in that case.
                number = 0;
                WriteRegister(myKey, number.ToString());
            }

            return true;
        }

        /// <summary>
        /// 部分工站,冲<08 前缀>测试站赋值生产码首位，使用initial方法不再使用open方法，不可同时使用，一般在程序或生产线第一个生产工位使用open方法
        /// </summary>
        /// <param name="prodid"></param>
        /// <returns></returns>
        public bool _Ini(string prodid)
        {
            if (prodid == "" || prodid.Length != 1)
            {
                MessageBox.Show("首位不能为空，长度只能为1位，请检查！");
                return false;
            }

            prodId = prodid;            
            dateOA = DateTime.Now.ToOADate().ToString().Substring(0, 5);
            int.TryParse(ReadRegister(myKey), out number);

            return true;
        }

        public bool _Close()
        {
            WriteRegister(myKey, number.ToString());
            return true;
        }


        public string GetCode()
        {
            number++;
            // The counter runs from 1 to 999999, then wraps to 1. Example: prefix D, day digits
            // 45123 and counter 42 give D123000042.
            if (number > 999999)
            {
                number = 1;
            }

            string productOAId = prodId.Substring(0, 1) + dateOA.Substring(2, 3) + number.ToString().PadLeft(6, '0');
            WriteRegister(myKey, number.ToString());
            return productOAId.Substring(0, 10);
        }

        private string ReadRegister(string keyName)
        {
            // CreateSubKey opens the key, creating it if it is absent.
            RegistryKey cub = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion");
            object value = cub.GetValue(keyName);
            cub.Close();
            if (value == null)
            {
                // Writes the current number, 0 before _Open or _Ini sets it, when the value is missing.
                WriteRegister(myKey, number.ToString());
                return "0";
            }
            return value.ToString();
        }

        private bool WriteRegister(string keyName, string keyValue)
        {
            RegistryKey lm = Registry.LocalMachine;
            RegistryKey cu = lm.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion");
            cu.SetValue(keyName, keyValue);
            cu.Close();
            lm.Close();
            return true;
        }
    }
}
