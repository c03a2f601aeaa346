using SmartNet;
using Traceability;
using System.Windows.Forms;
using Traceability.DK.CheckBarCode;
using MasterRoutine.Properties;
using DSkin.Forms;
using MasterRoutine.TestNetStation;
using Traceability.DK;
using Newtonsoft.Json;
using Traceability.Vo;
using DSkin.DirectUI;
using PCan = Traceability.DK.PCAN;
using Traceability.Vo.CheckBarcodeVo;
using Traceability.DB;
using System.Net.Mail;
using Traceability.DK.InterfaceDockingWelteno;
using DSkin.Controls;

namespace MasterRoutine
{
    public partial class MainForm :DSkinForm
    {
        public delegate void ScannerDataFinished(string data);

        /// <summary>
        /// 清除界面显示的连接和和下发记录
        /// </summary>
        private void TimerAction()
        {
            // Clears every row of the display grid. It touches a control, so it must run on the UI
            // thread.
            this.dGridListDisplay.Rows.Clear();
        }
    }
}
