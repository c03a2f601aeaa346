/*
 * The main packing-line window. It starts and stops the device job, lets the user pick a work
 * order, saves queued code rows to SQLite on a background thread, and sends scanner input to text
 * boxes. Starting runs StartDevice, then WorkOrderChecked to confirm the order and load its code
 * package, then RunDevice to configure the LevelRelation controller and start its job, and finally
 * ChangeStateUI. StartThread runs DataHandle, which every 500 ms drains the three row lists in
 * batches and can trigger an upload. Scans arrive through the static ScannerDataEvent, and
 * whichever handlers are attached copy the code into their control.
 */
using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;
using DSkin.Forms;
using HslCommunication;
using MasterRoutine.Properties;
using MasterRoutine.SpaceRelation;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SmartNet;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Traceability;
using Traceability.DK;
using Traceability.Model;
using Traceability.Reference;
namespace MasterRoutine
{
    public partial class MainForm : DSkinForm
    {
        /// <summary>
        /// Signature for handlers that receive one scanned code as a string.
        /// </summary>
        public delegate void ScannerDataFinished(string data);

        /// <summary>
        /// Because the event is static, its handlers belong to the class and not to one form
        /// instance. Which handlers are attached is changed by ClearScannerDataFinished and by
        /// UpdateOldCode_ScannerDataFinished.
        /// </summary>
        public static event ScannerDataFinished ScannerDataEvent;

        /// <summary>
        /// Searched with each scanned code in ResultData_ScannerDataFinished.
        /// </summary>
        private SmartNet.ListBoxResult listResult;

        /// <summary>
        /// Filled with the product's code package in WorkOrderChecked when the product is listed in
        /// LevelProducts.
        /// </summary>
        private readonly ProcessingBuffer checkBuffer = new ProcessingBuffer();

        /// <summary>
        /// Each of the four duplicate checkers has its own backing file. WorkOrderChecked sets all
        /// four with identical parameters, and SoftResetMethod clears their temporary records.
        /// </summary>
        private readonly CheckingRepeatHelper checkRepeat1 = new CheckingRepeatHelper("CheckCode1.txt");

        private readonly CheckingRepeatHelper checkRepeat2 = new CheckingRepeatHelper("CheckCode2.txt");

        private readonly CheckingRepeatHelper checkRepeat3 = new CheckingRepeatHelper("CheckCode3.txt");

        private readonly CheckingRepeatHelper checkRepeat4 = new CheckingRepeatHelper("CheckCode4.txt");

        /// <summary>
        /// Checker backed by its own file, separate from the four repeat checkers.
        /// </summary>
        private readonly CheckingExistedHelper checkExisted = new CheckingExistedHelper("ExistedCode.txt");

        /// <summary>
        /// Queue of rows waiting for a bulk insert. DataHandle empties it while holding a lock on
        /// the list object itself, so any code that adds rows must lock the same list.
        /// </summary>
        private readonly List<SC_Lv1Lv2Table> listLv1Lv2Code = new List<SC_Lv1Lv2Table>();

        /// <summary>
        /// Second queue, drained by DataHandle with the same lock-and-snapshot pattern as
        /// listLv1Lv2Code.
        /// </summary>
        private readonly List<SC_Lv2Lv3Table> listLv2Lv3Code = new List<SC_Lv2Lv3Table>();

        /// <summary>
        /// Third queue, drained the same way and written with AddSC_BottleTableByList.
        /// </summary>
        private readonly List<SC_BottleTable> listBottleCode = new List<SC_BottleTable>();

        private SmartNet.ListBoxGroup listGroup;

        private SmartNet.ListBoxLogs logsData;

        private SmartNet.ListBoxLogs listData;

        /// <summary>
        /// Worker thread created by StartThread and joined by StopThread; it runs DataHandle.
        /// </summary>
        private Thread thData;

        /// <summary>
        /// Set by ForceClose just before it calls Close().
        /// </summary>
        private bool forceClose;

        /// <summary>
        /// Stop flag for DataHandle. It is tested only at the end of each pass, so the loop exits
        /// after the pass in progress finishes.
        /// </summary>
        private bool exitJob;

        /// <summary>
        /// Together with AutoUploadFlag, decides whether DataHandle counts passes toward an upload.
        /// </summary>
        private bool Connected;

        /// <summary>
        /// Holds the selected order, the printer settings and the hardware parameters, and runs the
        /// device job through StartJob and StopJob.
        /// </summary>
        private readonly LevelRelation Controller = new LevelRelation();

        private readonly Stopwatch stopwatch = new Stopwatch();

        private IContainer components;

        private DSkinPanel dPanelMainPage;

        private DSkinTabControl dTabControlMain;

        private DSkinTabPage dTabPageDisplay;

        private DSkinTabPage dTabPageCensus;

        private DSkinTabPage dTabPageQuery;

        private DSkinTabPage dTabPageSetting;

        private DSkinTabPage dTabPageReplace;

        private DSkinTabBar dTabBarMainPage;

        private DSkinPanel dPanelDisplay;

        private DSkinPanel dPanelQuery;

        private DSkinPanel dPanelOperation;

        private DSkinPanel dPanelCensus;

        private DSkinTabControl dTabControlCameraData;

        private DSkinTabPage dTabPageCodeData;

        private DSkinTabPage dTabPageLv1Data;

        private DSkinTabPage dTabPageLv2Data;

        private DSkinTabControl dTabControlCensus;

        private DSkinTabPage dTabPageOrderData;

        private DSkinTabPage dTabPageLv1Lv2Data;

        private DSkinLabel dLabelLogData;

        private DSkinGridList dGridListQuery;

        private DSkinLabel dLabelCensus;

        private DSkinLabel dLabelOrderInfo;

        private DSkinLabel dLabelQueryInfo;

        private DSkinLabel dLabelCheck;

        private DSkinLabel dLabelDelete;

        private DSkinLabel dLabelUpdate;

        private DSkinLabel dLabelReprint;

        private DSkinPanel dPanelDelete;

        private DSkinTextBox dTextBoxDeleteCode;

        private DSkinLabel dLabelDeleteCode;

        private DSkinComboBox dComboBoxDeleteType;

        private DSkinLabel dLabelDeleteType;

        private DSkinPanel dPanelUpdate;

        private DSkinTextBox dTextBoxUpdateNewCode;

        private DSkinLabel dLabelUpdateNewCode;

        private DSkinTextBox dTextBoxUpdateOldCode;

        private DSkinLabel dLabelUpdateOldCode;

        private DSkinComboBox dComboBoxUpdateType;

        private DSkinLabel dLabelUpdateType;

        private DSkinPanel dPanelPrinter;

        private DSkinTextBox dTextBoxReprint;

        private DSkinLabel dLabelReprintTitle;

        private DSkinPanel dPanelQueryOptions;

        private DSkinTextBox dTextBoxQueryData;

        private DSkinLabel dLabelQueryData;

        private DSkinComboBox dComboBoxQueryType;

        private DSkinLabel dLabelQueryType;

        private DSkinPanel dPanelCheck;

        private DSkinLabel dLabelCheckList;

        private DSkinPanel dPanelCheckList;

        private DSkinTextBox dTextBoxCheckData;

        private DSkinLabel dLabelCheckData;

        private DSkinComboBox dComboBoxCheckType;

        private DSkinLabel dLabelCheckType;

        private DSkinListBox dListBoxCounter;

        private DSkinListBox dListBoxLogs;

        private DSkinGridList dGridListOrder;

        private DSkinListBox dListBoxLoad;

        public NotifyIcon niTray;

        private ContextMenuStrip cmsTray;

        private ToolStripMenuItem tsmiTraySettings;

        private ToolStripMenuItem tsmiTrayDebug;

        private ToolStripMenuItem tsmiTrayShowDebugLog;

        private ToolStripMenuItem tsmiTrayAbout;

        private ToolStripSeparator tsmi;

        private ToolStripMenuItem tsmiTrayShow;

        private ToolStripMenuItem tsmiTrayExit;

        private System.Windows.Forms.Timer timer;

        private ContextMenuStrip cmsMore;

        private ToolStripMenuItem tsmiMoreSettings;

        private ToolStripMenuItem tsmiMoreDebug;

        private ToolStripMenuItem tsmiMoreShowDebugLog;

        private ToolStripMenuItem tsmiMoreAbout;

        private DSkinPanel dPanelQueryList;

        private DSkinPanel dPanelOrder;

        private DSkinPanel dPanelColorOptions;

        private DSkinListBox dListBoxColorOptions;

        private DSkinButton dButtonSwitch;

        private DSkinButton dButtonCheck;

        private DSkinButton dButtonOrder;

        private DTabItem dTabItemDisplay;

        private DTabItem dTabItemCensus;

        private DTabItem dTabItemOperation;

        private DTabItem dTabItemQuery;

        private DTabItem dTabItemSetting;

        private DSkinPanel dPanelOptions;

        private DSkinLabel dLabelWorkOrder;

        private DSkinLabel dLabelOrderTitle;

        private DSkinBaseControl dBaseControlSeparate;

        private DSkinButton dButtonExport;

        private DSkinButton dButtonQuery;

        private DSkinButton dButtonUploading;

        private DSkinButton dButtonSorting;

        private DSkinButton dButtonCensus;

        private DSkinButton dButtonRefresh;

        private DSkinPanel dPanelCensusOptions;

        private DSkinButton dButtonSelectOperation;

        private DSkinButton dButtonCheckOperation;

        private DSkinButton dButtonUpdateExecute;

        private DSkinButton dButtonUpdateCheck;

        private DSkinButton dButtonReprintExecute;

        private DSkinButton dButtonReprintCheck;

        private DSkinButton dButtonDeleteExecute;

        private DSkinButton dButtonDeleteCheck;

        private DSkinGridList dGridListLv1Data;

        private DSkinGridList dGridListLv2Data;

        private DSkinGridList dGridListLv1Lv2Data;

        private DSkinListBox dListBoxResult;

        private DSkinPanel dPanelSetting;

        private DSkinButton dButtonTeamMeter;

        private DSkinButton dButtonProductMeter;

        private DSkinButton dButtonInterface;

        private DSkinButton dButtonUserMeter;

        private DSkinButton dButtonCamera;

        private DSkinButton dButtonSetting;

        private DSkinGridList dGridListDisplay;

        private ToolStripMenuItem tsmiMoreUpdates;

        private DSkinButton dButtonSelectReprint;

        private DSkinTabPage dTabPageUpload;

        private DSkinGridList dGridListUpLoad;

        private ToolStripMenuItem tsmiMorePrintBoxCode;

        private DSkinCheckBox dCheckBoxOnline;

        private DSkinCheckBox dCheckBoxOnlineDelete;

        private ToolStripMenuItem tsmiExportLv1Code;

        private ToolStripMenuItem tsmiMoreDeleteBoxCode;

        public bool ReadyState { get; set; }

        public bool DeviceReady { get; set; }

        /// <summary>
        /// True between StartThread and StopThread.
        /// </summary>
        public bool NormallyState { get; set; }

        /// <summary>
        /// Set by ChangeStateUI as its last step, so it reflects the button state after a start or
        /// stop.
        /// </summary>
        public bool RunningState { get; set; }

        public bool ScannerState { get; set; }

        public MainForm()
        {
            // The designer controls must exist before InitializeControls and LoadingMethod run,
            // since both come after it.
            InitializeComponent();
            InitializeControls();
            LoadingMethod();
        }

        /// <summary>
        /// Starts the background DataHandle loop and enables the form timer.
        /// </summary>
        private void StartThread()
        {
            // Must be reset first: the do-while loop always runs one pass, and a true flag left
            // over from StopThread would make the new thread quit after that first pass.
            exitJob = false;
            // As a background thread it does not keep the process alive when the UI exits.
            thData = new Thread(DataHandle)
            {
                IsBackground = true
            };
            thData.Start();
            timer.Enabled = true;
            NormallyState = true;
        }

        /// <summary>
        /// Stops the timer and the worker. Join blocks the calling thread until the current pass
        /// ends, which can take the 500 ms sleep plus any bulk insert or upload in progress.
        /// </summary>
        private void StopThread()
        {
            exitJob = true;
            timer.Enabled = false;
            NormallyState = false;
            thData.Join();
        }

        /// <summary>
        /// Each pass moves every queued row of the three lists into SQLite, one bulk call per list.
        /// Optionally it uploads every 100th qualifying pass, then sleeps 500 ms.
        /// </summary>
        public void DataHandle()
        {
            // Counts passes while auto upload is enabled and connected. At 500 ms per pass, 100
            // passes come to at least about 50 seconds.
            int passCount = 0;
            do
            {
                // This quick count check only skips empty lists; the rows are actually taken
                // later, under the lock.
                if (listLv1Lv2Code.Count > 0)
                {
                    List<SC_Lv1Lv2Table> lv1Lv2Batch = new List<SC_Lv1Lv2Table>();
                    lock (listLv1Lv2Code)
                    {
                        // The count is taken under the lock, and rows are moved from the front in
                        // arrival order. For example, 3 queued rows give a batch of 3 and leave
                        // the list empty. The lock is released before the database write, so
                        // producers are not held up by it.
                        int count = listLv1Lv2Code.Count;
                        for (int i = 0; i < count; i++)
                        {
                            lv1Lv2Batch.Add(listLv1Lv2Code[0]);
                            listLv1Lv2Code.RemoveAt(0);
                        }
                    }
                    if (lv1Lv2Batch.Count > 0)
                    {
                        // The batch goes to SQLite in one call; rows already removed from the list
                        // are not put back if this call fails.
                        BulkDataHandle.AddSC_Lv1Lv2TableByList(lv1Lv2Batch, DBType.Sqlite);
                    }
                }
                // Same snapshot-then-insert steps for the second table.
                if (listLv2Lv3Code.Count > 0)
                {
                    List<SC_Lv2Lv3Table> lv2Lv3Batch = new List<SC_Lv2Lv3Table>();
                    lock (listLv2Lv3Code)
                    {
                        int count2 = listLv2Lv3Code.Count;
                        for (int j = 0; j < count2; j++)
                        {
                            lv2Lv3Batch.Add(listLv2Lv3Code[0]);
                            listLv2Lv3Code.RemoveAt(0);
                        }
                    }
                    if (lv2Lv3Batch.Count > 0)
                    {
                        BulkDataHandle.AddSC_Lv2Lv3TableByList(lv2Lv3Batch, DBType.Sqlite);
                    }
                }
                // Same snapshot-then-insert steps for the bottle table.
                if (listBottleCode.Count > 0)
                {
                    List<SC_BottleTable> bottleBatch = new List<SC_BottleTable>();
                    lock (listBottleCode)
                    {
                        int count3 = listBottleCode.Count;
                        for (int k = 0; k < count3; k++)
                        {
                            bottleBatch.Add(listBottleCode[0]);
                            listBottleCode.RemoveAt(0);
                        }
                    }
                    if (bottleBatch.Count > 0)
                    {
                        BulkDataHandle.AddSC_BottleTableByList(bottleBatch, DBType.Sqlite);
                    }
                }
                // passCount only advances while both conditions hold, so the count pauses while
                // disconnected or while auto upload is off.
                if (Program.ParSettings.AutoUploadFlag && Connected)
                {
                    passCount++;
                    if (passCount >= 100)
                    {
                        if (Controller.OrderInfo != null)
                        {
                            // If the order's Lv1GradePackageNumbers is exactly 1, UpLoadSinglePack
                            // is used; any other value goes to UpLoadRelationData.
                            if (Controller.OrderInfo.Lv1GradePackageNumbers == 1)
                            {
                                UpLoadSinglePack();
                            }
                            else
                            {
                                UpLoadRelationData();
                            }
                        }
                        // Reset even when OrderInfo is null, so the next upload attempt waits
                        // another 100 passes.
                        passCount = 0;
                    }
                }
                Thread.Sleep(500);
            }
            while (!exitJob);
        }

        /// <summary>
        /// Marks the close as forced before closing, so the closing logic can tell it apart from a
        /// user close.
        /// </summary>
        public void ForceClose()
        {
            forceClose = true;
            Close();
        }

        /// <summary>
        /// Applies the colour, forced fully opaque with alpha 255 while keeping its RGB, to every
        /// open form. A null image removes each form's background image.
        /// </summary>
        public void ChangeBackColor(Color backcolor, Image backimg)
        {
            foreach (Form openForm in Application.OpenForms)
            {
                // The cast throws for open forms that are not DSkinForm; the empty catch skips
                // those forms and goes on with the rest.
                try
                {
                    ((DSkinForm)openForm).BackColor = Color.FromArgb(255, backcolor);
                    if (backimg != null)
                    {
                        ((DSkinForm)openForm).BackgroundImage = backimg;
                    }
                    else
                    {
                        ((DSkinForm)openForm).BackgroundImage = null;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Shows the application settings dialog modally; the using block disposes it when it
        /// closes.
        /// </summary>
        private void OpenApplicationSetting()
        {
            using (ApplicationSettingsForm applicationSettingsForm = new ApplicationSettingsForm())
            {
                applicationSettingsForm.ShowDialog();
            }
            // Saving is skipped if the main form was disposed while the dialog was open.
            if (!base.IsDisposed)
            {
                SettingManager.SaveApplicationConfigAsync();
            }
        }

        /// <summary>
        /// Shows the parameters dialog owned by this form, saves the parameters, and offers a
        /// restart if the dialog marked one as needed.
        /// </summary>
        private void OpenParametersSetting()
        {
            using (ParametersSettingsForm parametersSettingsForm = new ParametersSettingsForm())
            {
                parametersSettingsForm.ShowDialog(this);
            }
            // The flag is read and then cleared before saving, so the saved config never keeps
            // ReStartEnable as true. The local copy still decides whether to prompt.
            bool reStartEnable = Program.ParSettings.ReStartEnable;
            Program.ParSettings.ReStartEnable = false;
            if (!base.IsDisposed)
            {
                SettingManager.SaveParametersConfigAsync();
            }
            if (reStartEnable && MessageBoxTips.Show("系统检测到您更改了设备参数，这些参数重启后生效，请问是否重启软件？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Program.Restart();
            }
        }

        /// <summary>
        /// Passes the current order to OrderManager and shows the order manager dialog; it returns
        /// true whatever the user does.
        /// </summary>
        private bool WorkOrderManager()
        {
            OrderManager.OrderInfo = Program.ParSettings.OrderInfo;
            OrderManager.orderManagerForm.ShowDialog(this);
            return true;
        }

        /// <summary>
        /// Resets the duplicate checkers and shows the order selection dialog. On OK it makes sure
        /// a code package exists when the product needs one, then commits the order. It returns
        /// false on cancel or when the package is missing.
        /// </summary>
        private bool WorkOrderChecked()
        {
            // All four checkers get the same record setting and the same two numeric limits before
            // each order selection.
            checkRepeat1.SetRecords(Program.ParSettings.CheckLinRecords, 5000000, 5050000);
            checkRepeat2.SetRecords(Program.ParSettings.CheckLinRecords, 5000000, 5050000);
            checkRepeat3.SetRecords(Program.ParSettings.CheckLinRecords, 5000000, 5050000);
            checkRepeat4.SetRecords(Program.ParSettings.CheckLinRecords, 5000000, 5050000);
            OrderManager.OrderInfo = Program.ParSettings.OrderInfo;
            // The dialog takes the main form's colour, made opaque, and its background image.
            OrderManager.orderCheckedForm.BackColor = Color.FromArgb(255, BackColor);
            OrderManager.orderCheckedForm.BackgroundImage = BackgroundImage;
            if (OrderManager.orderCheckedForm.ShowDialog() == DialogResult.OK)
            {
                // Only products listed in LevelProducts need a stored code package. A package that
                // exists but reads as null or empty is accepted, and nothing is loaded into
                // checkBuffer.
                if (Program.ParSettings.LevelProducts.Contains(OrderManager.OrderInfo.PRODUCT_ID))
                {
                    if (BarcodeStorage.Exist(OrderManager.OrderInfo.PRODUCT_ID, out var _))
                    {
                        string[] codes = BarcodeStorage.ReadData(OrderManager.OrderInfo.PRODUCT_ID);
                        if (codes != null && codes.Length != 0)
                        {
                            checkBuffer.Loading(codes);
                        }
                    }
                    else
                    {
                        MessageBoxTips.Show("码包文件不存在，请导入码包数据！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Returns before the order is committed, so the earlier order in
                        // ParSettings and in Controller stays in effect.
                        return false;
                    }
                }
                // Commits the choice in three places. SelectedData gets the product ID, and
                // RunDevice uses it as the hardware parameter name.
                Program.ParSettings.OrderInfo = OrderManager.OrderInfo;
                Controller.OrderInfo = OrderManager.OrderInfo;
                Program.ParSettings.SelectedData = Program.ParSettings.OrderInfo.PRODUCT_ID;
                DebugHelper.WriteLine("用户选择工单成功..." + Program.ParSettings.OrderInfo.OrderNo);
                DebugHelper.WriteLine("开始生产,箱号为：" + SpaceRelation.CounterInfo.Printer_Counter);
                OrderInfo_Show();
                return true;
            }
            DebugHelper.WriteLine("用户取消选择工单...");
            return false;
        }

        /// <summary>
        /// The switch button stays disabled during start-up to block repeated clicks, and it is
        /// enabled again on every return path. The UI switches to running only after both the order
        /// and the device have succeeded.
        /// </summary>
        private bool StartDevice()
        {
            dButtonSwitch.Enabled = false;
            if (!WorkOrderChecked())
            {
                dButtonSwitch.Enabled = true;
                return false;
            }
            if (!RunDevice())
            {
                dButtonSwitch.Enabled = true;
                return false;
            }
            ChangeStateUI(state: true);
            dButtonSwitch.Enabled = true;
            return true;
        }

        /// <summary>
        /// Ends the controller job, then shows the stopped state. The button is disabled while this
        /// runs.
        /// </summary>
        private void StopDevice()
        {
            dButtonSwitch.Enabled = false;
            EndDevice();
            ChangeStateUI(state: false);
            dButtonSwitch.Enabled = true;
        }

        /// <summary>
        /// Copies the counting, printer and hardware settings into Controller, then starts its job.
        /// If start-up fails, the controller's message is shown and false is returned.
        /// </summary>
        private bool RunDevice()
        {
            Controller.CountingMode = Program.ParSettings.QuantityEnable;
            Controller.PrinterName = Program.ParSettings.Printer12Lv2Name;
            Controller.PrinterMode = Program.ParSettings.Printer12Lv2Mode;
            // Finds hardware parameters whose Name equals SelectedData, which holds the product ID
            // set in WorkOrderChecked.
            Controller.SettingPara = Program.ParSettings.HardwareList.FirstOrDefault((HardwarePara i) => i.Name.Equals(Program.ParSettings.SelectedData));
            if (Controller.SettingPara == null)
            {
                // If none exist, they are fetched from SettingManager and added to HardwareList,
                // so the next run finds them directly.
                Controller.SettingPara = SettingManager.GetHardwarePara(Program.ParSettings.SelectedData);
                Program.ParSettings.HardwareList.Add(Controller.SettingPara);
            }
            if (!Controller.StartJob())
            {
                MessageBoxTips.Show(Controller.MessageInfo, "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        private void EndDevice()
        {
            Controller.StopJob();
        }

        private void OrderInfo_Show()
        {
            // Shows the order summary text from OrderManager with a line break added after it.
            dLabelWorkOrder.Text = OrderManager.OrderInfo_Show() + "\r\n";
        }

        /// <summary>
        /// true shows the running state: the order button is disabled and the switch becomes a red
        /// stop button with Tag "0". false shows the stopped state: the switch becomes a green
        /// start button with Tag "1".
        /// </summary>
        private void ChangeStateUI(bool state)
        {
            dButtonOrder.Enabled = !state;
            if (state)
            {
                dButtonSwitch.Tag = "0";
                dButtonSwitch.Text = "停止系统";
                dButtonSwitch.BaseColor = Color.FromArgb(200, 70, 50);
                dButtonSwitch.ButtonBorderColor = Color.FromArgb(200, 70, 50);
                dButtonSwitch.Image = Resources.MainForm_StopIcon;
                RecordDebug.RecordLog("系统运行.", 0);
            }
            else
            {
                dButtonSwitch.Tag = "1";
                dButtonSwitch.Text = "运行系统";
                dButtonSwitch.BaseColor = Color.FromArgb(0, 159, 105);
                dButtonSwitch.ButtonBorderColor = Color.FromArgb(0, 159, 105);
                dButtonSwitch.Image = Resources.MainForm_StartIcon;
                RecordDebug.RecordLog("系统停止.", 0);
            }
            // The sound is chosen by CustomValue "Start" or "Stop" from the custom sound list.
            string code = state ? "Start" : "Stop";
            if (Program.ParSettings.UseCustomTipsSound)
            {
                SoundManager.PlaySoundAsync(Program.ParSettings.UseCustomSoundSetting.Find((SoundSetting x) => x.CustomValue == code));
            }
            RunningState = state;
        }

        /// <summary>
        /// Only writes the content and level to the debug output.
        /// </summary>
        private void SoftAlarmMethod(string content, int level)
        {
            DebugHelper.WriteLine(content + " " + level);
        }

        private void SoftResetMethod()
        {
            // Reset tells the board, drops the unfinished box and clears the temporary duplicate
            // records of the four checkers, together with the counters. Persisted records are not
            // touched.
            Controller.SoftReset();
            checkRepeat1.TempClear();
            checkRepeat2.TempClear();
            checkRepeat3.TempClear();
            checkRepeat4.TempClear();
            SpaceRelation.CounterInfo.Clear();
            DebugHelper.WriteLine("复位报警");
            // The same lookup as in ChangeStateUI, using the key "Reset".
            if (Program.ParSettings.UseCustomTipsSound)
            {
                SoundManager.PlaySoundAsync(Program.ParSettings.UseCustomSoundSetting.Find((SoundSetting x) => x.CustomValue == "Reset"));
            }
        }

        /// <summary>
        /// Builds a text summary of five SQLite counts for an order. packingRatio must be "a:b".
        /// Fewer than two parts shows a message and returns "", and more than two returns ""
        /// without a message.
        /// </summary>
        private string GetCurrentStaticInfo(string orderSN, string packingRatio)
        {
            string[] ratioParts = packingRatio.Split(':');
            if (ratioParts.Length < 2)
            {
                MessageBoxTips.Show("包装关系没有确定，请定义！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return "";
            }
            string lv1GradePackageReadme = Program.ParSettings.OrderInfo.Lv1GradePackageReadme;
            string lv2GradePackageReadme = Program.ParSettings.OrderInfo.Lv2GradePackageReadme;
            StringBuilder stringBuilder = new StringBuilder();
            if (ratioParts.Length == 2)
            {
                // Integer division: "24:6" gives 4, and "25:6" also gives 4. A non-numeric part
                // makes Convert throw, and a zero second part throws DivideByZeroException.
                int packageNums = Convert.ToInt32(ratioParts[0]) / Convert.ToInt32(ratioParts[1]);
                int lv1NumByOrderSN = new Traceability.BLL.SC_Lv1Lv2Table(DBType.Sqlite).GetLv1NumByOrderSN(orderSN, packageNums);
                int lv2NumByOrderSN = new Traceability.BLL.SC_Lv1Lv2Table(DBType.Sqlite).GetLv2NumByOrderSN(orderSN);
                int noneLv1NumByOrderSN = new Traceability.BLL.SC_Lv1Lv2Table(DBType.Sqlite).GetNoneLv1NumByOrderSN(orderSN, packageNums);
                // Single quotes in orderSN are doubled so the value stays inside the SQL literal.
                // A null orderSN becomes OrderSN=''. Only rows with UpLoadState=1 are counted.
                int lv1NumByStrWhere = new Traceability.BLL.SC_Lv1Lv2Table(DBType.Sqlite).GetLv1NumByStrWhere($" OrderSN='{orderSN?.Replace("'", "''")}' and UpLoadState=1");
                int lv2NumByStrWhere = new Traceability.BLL.SC_Lv1Lv2Table(DBType.Sqlite).GetLv2NumByStrWhere($" OrderSN='{orderSN?.Replace("'", "''")}' and UpLoadState=1");
                stringBuilder.AppendLine("------");
                // Each line is labelled with the order's level-1 and level-2 package descriptions.
                stringBuilder.AppendLine($"{lv1GradePackageReadme}{lv2GradePackageReadme}关联{lv1GradePackageReadme}数：{lv1NumByOrderSN}");
                stringBuilder.AppendLine($"{lv1GradePackageReadme}{lv2GradePackageReadme}关联{lv2GradePackageReadme}数：{lv2NumByOrderSN}");
                stringBuilder.AppendLine($"{lv1GradePackageReadme}{lv2GradePackageReadme}关联散{lv1GradePackageReadme}数：{noneLv1NumByOrderSN}");
                stringBuilder.AppendLine($"已上传{lv1GradePackageReadme}数：{lv1NumByStrWhere}");
                stringBuilder.AppendLine($"已上传{lv2GradePackageReadme}数：{lv2NumByStrWhere}");
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Runs the same five queries as GetCurrentStaticInfo and returns the numbers in this
        /// order: level-1 linked, level-2 linked, loose level-1, uploaded level-1, uploaded
        /// level-2. A ratio without exactly two parts gives an empty array.
        /// </summary>
        private int[] GetCurrentStaticModel(string orderSN, string packingRatio)
        {
            string[] ratioParts = packingRatio.Split(':');
            List<int> list = new List<int>();
            if (ratioParts.Length < 2)
            {
                MessageBoxTips.Show("包装关系没有确定，请定义！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return list.ToArray();
            }
            if (ratioParts.Length == 2)
            {
                int packageNums = Convert.ToInt32(ratioParts[0]) / Convert.ToInt32(ratioParts[1]);
                int lv1NumByOrderSN = new Traceability.BLL.SC_Lv1Lv2Table(DBType.Sqlite).GetLv1NumByOrderSN(orderSN, packageNums);
                int lv2NumByOrderSN = new Traceability.BLL.SC_Lv1Lv2Table(DBType.Sqlite).GetLv2NumByOrderSN(orderSN);
                int noneLv1NumByOrderSN = new Traceability.BLL.SC_Lv1Lv2Table(DBType.Sqlite).GetNoneLv1NumByOrderSN(orderSN, packageNums);
                int lv1NumByStrWhere = new Traceability.BLL.SC_Lv1Lv2Table(DBType.Sqlite).GetLv1NumByStrWhere($" OrderSN='{orderSN?.Replace("'", "''")}' and UpLoadState=1");
                int lv2NumByStrWhere = new Traceability.BLL.SC_Lv1Lv2Table(DBType.Sqlite).GetLv2NumByStrWhere($" OrderSN='{orderSN?.Replace("'", "''")}' and UpLoadState=1");
                list.Add(lv1NumByOrderSN);
                list.Add(lv2NumByOrderSN);
                list.Add(noneLv1NumByOrderSN);
                list.Add(lv1NumByStrWhere);
                list.Add(lv2NumByStrWhere);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Detaches all seven scanner handlers. Detaching one that is not attached has no effect.
        /// Calling this before attaching a new handler makes a scan fill only the intended control.
        /// </summary>
        private void ClearScannerDataFinished()
        {
            ScannerDataEvent -= UpdateOldCode_ScannerDataFinished;
            ScannerDataEvent -= UpdateNewCode_ScannerDataFinished;
            ScannerDataEvent -= DeleteCode_ScannerDataFinished;
            ScannerDataEvent -= Reprint_ScannerDataFinished;
            ScannerDataEvent -= QueryData_ScannerDataFinished;
            ScannerDataEvent -= CheckData_ScannerDataFinished;
            ScannerDataEvent -= ResultData_ScannerDataFinished;
        }

        /// <summary>
        /// Invoke runs the update on the UI thread and blocks the raising thread until it finishes.
        /// The handler then swaps itself for the new-code handler: scan A fills the old-code box,
        /// scan B fills the new-code box, and later scans keep overwriting the new-code box.
        /// </summary>
        private void UpdateOldCode_ScannerDataFinished(string data)
        {
            Invoke((Action)delegate
            {
                dTextBoxUpdateOldCode.Text = data;
                ScannerDataEvent -= UpdateOldCode_ScannerDataFinished;
                ScannerDataEvent += UpdateNewCode_ScannerDataFinished;
            });
        }

        /// <summary>
        /// Marshals to the UI thread and fills the new-code box.
        /// </summary>
        private void UpdateNewCode_ScannerDataFinished(string data)
        {
            Invoke((Action)delegate
            {
                dTextBoxUpdateNewCode.Text = data;
            });
        }

        /// <summary>
        /// Marshals to the UI thread and fills the delete box.
        /// </summary>
        private void DeleteCode_ScannerDataFinished(string data)
        {
            Invoke((Action)delegate
            {
                dTextBoxDeleteCode.Text = data;
            });
        }

        /// <summary>
        /// Marshals to the UI thread and fills the reprint box.
        /// </summary>
        private void Reprint_ScannerDataFinished(string data)
        {
            Invoke((Action)delegate
            {
                dTextBoxReprint.Text = data;
            });
        }

        /// <summary>
        /// Marshals to the UI thread and fills the query box.
        /// </summary>
        private void QueryData_ScannerDataFinished(string data)
        {
            Invoke((Action)delegate
            {
                dTextBoxQueryData.Text = data;
            });
        }

        /// <summary>
        /// Fills the check box, then runs the select-operation click handler at once with null
        /// event args, so one scan starts the lookup.
        /// </summary>
        private void CheckData_ScannerDataFinished(string data)
        {
            Invoke((Action)delegate
            {
                dTextBoxCheckData.Text = data;
                DButtonSelectOperation_Click(dButtonSelectOperation, null);
            });
        }

        /// <summary>
        /// Runs on the thread that raised the event, without Invoke. It looks up the code in
        /// listResult, then looks for a result group whose Tag equals the code. If such a group
        /// exists but none of its child controls has that Tag, Controller.SoftAlarm(1) is raised.
        /// </summary>
        private void ResultData_ScannerDataFinished(string data)
        {
            // Exceptions from the lookups, such as an item whose Tag is null, are caught and
            // dropped, so no alarm is raised for that scan.
            try
            {
                listResult.FindSubItems(data);
                DuiBaseControl groupItem = dListBoxResult.Items.Find((DuiBaseControl x) => x.Tag.ToString() == data);
                if (groupItem != null && groupItem.Controls.Find((DuiBaseControl y) => y.Tag.ToString() == data) == null)
                {
                    Controller.SoftAlarm(1);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
