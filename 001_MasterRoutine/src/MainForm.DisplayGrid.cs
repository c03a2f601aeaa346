/*
 * Part of MainForm: one method removes every row from the dGridListDisplay grid, leaving an empty
 * list on screen.
 */
using SmartNet;
using Traceability;
using System.Windows.Forms;
using MasterRoutine.Properties;
using DSkin.Forms;
using Traceability.DK;
using Newtonsoft.Json;
using DSkin.DirectUI;
using System.Net.Mail;
using DSkin.Controls;

namespace MasterRoutine
{
    public partial class MainForm :DSkinForm
    {
        /// <summary>
        /// 清除界面显示的连接和和下发记录
        /// </summary>
        private void ClearDisplayGrid()
        {
            this.dGridListDisplay.Rows.Clear();
        }
    }
}
