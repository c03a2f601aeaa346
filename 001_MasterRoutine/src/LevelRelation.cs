/*
 * Drives one packing station: scanner readings become first-level codes, each full box of them is
 * tied to a parent code, and the resulting relations and label jobs go to two background threads.
 * A reading enters through Scan12Lv1_DataArrivedEvent, is checked by a subscriber, and if accepted
 * is queued in Lv1BarcodeList under the current group flag. When the count reaches the order's
 * package quantity, AddEndFlgToLv2DataGroup appends end markers and at once runs
 * Scan12Lv2_DataArrivedEvent, which gathers the box, builds the parent code and queues a relation.
 * Job2 drains the relation queue into Lv1Lv2CompleteFinishedEvent, while Job1 saves queued images
 * and prints queued labels. OpenConnect must run before StartJob, and CloseConnect stops the
 * devices and joins both threads.
 */
using SmartKey;
using SmartNet;
using System;
using System.Threading;
using System.Windows.Forms;
using Traceability;
using MasterRoutine.SpaceRelation;
using System.Collections.Generic;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing;
using System.Linq;

namespace MasterRoutine
{
    public class LevelRelation
    {
        //硬件对象
        private BarTenderHelper printer;
        /// <summary>
        /// Created only in OpenConnect when the MCU is enabled; every later use checks it for null,
        /// so the class also runs without the board.
        /// </summary>
        private SmartBoardCard smartBC;
        /// <summary>
        /// Used later only behind ScanState, that is, only after its connection opened
        /// successfully.
        /// </summary>
        private Scanner scanner;
        /// <summary>
        /// Only written to in StartJob, from the SettingPara PLC list; stays null when the PLC is
        /// disabled.
        /// </summary>
        private SiemensTcpNet plc;

        //线程标识
        private bool ExitState = false;
        /// <summary>
        /// True only when the scanner connection opened in OpenConnect; it gates every later
        /// scanner call, so a failed or disabled scanner is never started, stopped or closed.
        /// </summary>
        private bool ScanState = false;

        //线程实例
        private Thread th1;
        /// <summary>
        /// Both worker loops check ExitState once per pass; CloseConnect sets it and then joins
        /// these threads.
        /// </summary>
        private Thread th2;

        //数据暂存区
        private readonly IntLockPara GroupState = new IntLockPara();
        /// <summary>
        /// Images waiting for Job1 to write into FailImagePath; the head is read, saved, then
        /// removed.
        /// </summary>
        private readonly ImageSaveList ImageSavePara = new ImageSaveList();
        /// <summary>
        /// First-level codes in scan order, each tagged with its group flag; an entry with DeviceId
        /// -1 marks the end of a box.
        /// </summary>
        private readonly BarcodeLockList Lv1BarcodeList = new BarcodeLockList();
        /// <summary>
        /// Holds one marker per finished box; each call of Scan12Lv2_DataArrivedEvent consumes one
        /// and does nothing when the list is empty.
        /// </summary>
        private readonly BarcodeLockList Lv2BarcodeList = new BarcodeLockList();
        /// <summary>
        /// Finished box relations waiting for Job2.
        /// </summary>
        private readonly RelationLockList Relationlist = new RelationLockList();
        /// <summary>
        /// Label jobs waiting for Job1; filled only by PrintLevelCodeData while PrinterEnable is
        /// true.
        /// </summary>
        private readonly PrinterLockList PrinterList = new PrinterLockList();

        //计数器
        private int OCRIndex = 0;

        //事件客户端
        #region Eventclient
        /// <summary>
        /// 识别事件
        /// </summary>
        public event OCR12Lv1DataArrivedEventHandler OCR12Lv1DataArrivedEvent;
        /// <summary>
        /// 二级OCR事件
        /// </summary>
        public event OCR12Lv2DataArrivedEventHandler OCR12Lv2DataArrivedEvent;
        /// <summary>
        /// 一级数据组校验
        /// </summary>
        public event OCR12Lv1DataCheckedEventHandler OCR12Lv1DataCheckedEvent;
        /// <summary>
        /// 关联检查完成
        /// </summary>
        public event CompleteFinishedEventHandler Lv1Lv2CompleteFinishedEvent;
        /// <summary>
        /// 检查事件
        /// </summary>
        public event InspectFinishedEventHandler InspectFinishedEvent;
        /// <summary>
        /// 关联展示
        /// </summary>
        public event RelatedDisplayEventHandler RelatedDisplayEvent;
        /// <summary>
        /// 生成打印内容
        /// </summary>
        public event MakeCodeDataEventHandler MakeCodeDataEvent;
        /// <summary>
        /// 扫描枪数据接收事件
        /// </summary>
        public event ScannerDataEventHandler ScannerDataEvent;
        /// <summary>
        /// 错误事件
        /// </summary>
        public event ErrEventHandler ErrEvent;
        #endregion

        //属性
        #region Properties
        /// <summary>
        /// 错误信息
        /// </summary>
        public String MessageInfo { get; set; }
        /// <summary>
        /// 打印机名称
        /// </summary>
        public string PrinterName { get; set; }
        /// <summary>
        /// 打印机工作模式
        /// </summary>
        public string PrinterMode { get; set; }
        /// <summary>
        /// 剔除相关
        /// </summary>
        public string FailImagePath { get; set; }
        /// <summary>
        /// 保存剔除图像状态
        /// </summary>
        public bool FailImageSaved { get; set; }
        /// <summary>
        /// 打印机启停
        /// </summary>
        public bool PrinterEnable { get; set; }
        /// <summary>
        /// 工作模式
        /// </summary>
        public bool WorkingState { get; set; }
        /// <summary>
        /// 计数模式
        /// </summary>
        public bool CountingMode { get; set; }
        /// <summary>
        /// 订单信息
        /// </summary>
        public OrderModel OrderInfo { get; set; }
        /// <summary>
        /// 硬件设置
        /// </summary>
        public HardwarePara SettingPara { get; set; }
        #endregion

        //构造
        public LevelRelation()
        {

        }

        /// <summary>
        /// 扫描枪数据客户端
        /// </summary>
        /// <param name="data">传回的数据</param>
        public void Scanner_DataArrivedEvent(String data)
        {
            // Forwards raw scanner text unchanged; OpenConnect wires it to the scanner's
            // DataArrivedEvent, separate from the checked ReceiveEvent path.
            ScannerDataEvent?.Invoke(data);
        }

        /// <summary>
        /// 一级扫描识别事件
        /// </summary>
        /// <param name="data"></param>
        private void Scan12Lv1_DataArrivedEvent(String data)
        {
            ///初始化参数
            CounterInfo.Scan12Lv1AllCounter++;
            // With no subscriber on OCR12Lv1DataArrivedEvent these defaults stay, so every reading
            // is counted NG and rejected; with several subscribers the last one's out values are
            // the ones seen.
            bool ok = false;
            string info = "";

            ///数据校验 ok 标识获取校验结果,info 反馈相关信息
            OCR12Lv1DataArrivedEvent?.Invoke(data, out ok, out info);
            
            ///根据校验结果 ng 计数++
            if (ok)
            {
                CounterInfo.Scan12Lv1_OKCounter++;
            }
            else
            {
                CounterInfo.Scan12Lv1_NGCounter++;
            }
            
            // Both outcomes go on to ScanDataResult_InspectEvent, which reports every reading but
            // queues only accepted ones.
            ScanDataResult_InspectEvent(ok, data, info);
        }

        /// <summary>
        /// 二级扫描识别，生成关联关系
        /// </summary>
        private void Scan12Lv2_DataArrivedEvent()
        {
            //初始化参数
            string Parent = "";

            //检查二级OCR缓冲区，是否有可用的数据
            if (Lv2BarcodeList.Count() > 0)
            {
                //缓冲区出列
                Lv2BarcodeList.RemoveAt(0);

                //根据下级个数，生成数据列表
                List<String> barcodes = new List<string>();
                // The count is taken once, so the walk covers at most the entries queued now; each
                // pass reads and removes the head, collecting codes until the first end marker.
                // Example with a package quantity of 3: [A, B, C, marker] collects A, B, C, then
                // the marker closes the box.
                int queued = Lv1BarcodeList.Count();
                for (int i = 0; i < queued; i++)
                {
                    if (Lv1BarcodeList.Get_ImageDeviceId(0) == -1)
                    {
                        ///获取当前组识别，组合号，并检查是否和订单规定相符；
                        int group = Lv1BarcodeList.Get_GroupId(0);
                        // The group is read from the marker, which AddEndFlgToLv2DataGroup tags
                        // with the same GroupState value the box's codes got, since the flag flips
                        // only after this call.
                        bool ok = false;
                        string info = "";
                        // The collected codes are checked against the order; if the check fails or
                        // has no subscriber, the codes and the marker are dropped with no relation
                        // and no NG count.
                        OCR12Lv1DataCheckedEvent?.Invoke(barcodes.ToArray(), OrderInfo, out ok, out info);
                        if (ok)
                        {
                            //生成包装码内容，组装关联包，发送至相应的发布队列
                            if (OrderInfo.Lv1GradePackageNumbers == 1)
                            {
                                // With one item per box that item's own code becomes the parent;
                                // an empty list leaves Parent unchanged.
                                if (barcodes.Count > 0)
                                {
                                    Parent = barcodes[0];
                                }
                            }
                            else
                            {
                                // Otherwise a subscriber builds a level-1 parent code from
                                // Printer_Counter, which AddEndFlgToLv2DataGroup has already
                                // incremented for this box.
                                MakeCodeDataEvent?.Invoke(1, CounterInfo.Printer_Counter, out Parent);
                            }

                            //添加关联至队列
                            CounterInfo.Lv2_Counter++;
                            CounterInfo.Scan12Lv2AllCounter++;     //针对NG的情况仍然需要自增
                            // The parent code is checked with the running level-2 count and the
                            // group argument always true; only when it passes is the relation
                            // queued for Job2, stamped with the same box number, otherwise the
                            // level-2 NG counter rises.
                            OCR12Lv2DataArrivedEvent?.Invoke(CounterInfo.Scan12Lv2AllCounter, Parent, true, out ok, out info);
                            if (ok)
                            {
                                RelationLockList.Param mark = new RelationLockList.Param()
                                {
                                    IndexFlag = CounterInfo.Printer_Counter,
                                    GroupFlag = group,
                                    SubCode = barcodes.ToArray(),
                                    ParentCode = Parent,
                                    Info = ""
                                };
                                Relationlist.Add(mark);
                            }
                            else
                            {
                                CounterInfo.Scan12Lv2_NGCounter++;
                            }
                        }
                        // The marker is removed and the walk stops, so codes of any later box stay
                        // queued for the next call.
                        Lv1BarcodeList.RemoveAt(0);
                        break;
                    }
                    else
                    {
                        barcodes.Add(Lv1BarcodeList.Get_Barcode(0));
                        Lv1BarcodeList.RemoveAt(0);
                    }
                }
            }
        }

        /// <summary>
        /// 检查标识完整
        /// </summary>
        /// <param name="result">检查结果</param>
        /// <param name="data">数据内容</param>
        /// <param name="info">数据相关信息</param>
        private void ScanDataResult_InspectEvent(bool result, String data, string info)
        {
            //事件通知
            CounterInfo.GoodsCounter++;
            // Every reading, accepted or not, advances GoodsCounter and is reported with its
            // result and info.
            InspectFinishedEvent?.Invoke(CounterInfo.GoodsCounter, data, result, info);

            //将数据钢线一级OCR组列表
            if (result)
            {
                // OCRIndex counts accepted codes within the current box, and the tip sound is
                // chosen by that position.
                OCRIndex++;
                CounterInfo.Lv1_Counter++;
                if (Program.ParSettings.UseCustomTipsSound)
                {
                    SoundManager.PlaySoundAsync(OCRIndex.ToString());
                }

                // DeviceId 1 marks a real code, unlike the -1 end marker; the current GroupState
                // value ties it to this box.
                BarcodeLockList.Param param = new BarcodeLockList.Param()
                {
                    DeviceId = 1,
                    Barcode = data,
                    GroupFlag = GroupState.Value
                };
                Lv1BarcodeList.Add(param);

                //整合相关联数据集，并编辑生成打印队列；
                RelatedDisplayEvent?.Invoke(OCRIndex, data);

                //提交当前已经有的标识数量
                CounterInfo.Lv2Lv1_Counter = OCRIndex;
                // Example: with Lv1GradePackageNumbers 4, the fourth accepted code resets OCRIndex
                // to 0, sends FullBox to the board and closes the box. With a quantity of 1 every
                // accepted code closes a box and no FullBox is sent.
                if (OCRIndex == OrderInfo.Lv1GradePackageNumbers)
                {
                    OCRIndex = 0;

                    //发出装箱指令，需要区分是否有多级码
                    if (smartBC != null)
                    {
                        if (OrderInfo.Lv1GradePackageNumbers > 1)
                        {
                            smartBC.Set(Enum_CMD.FullBox);
                        }
                    }

                    //如果只是一箱，不存放数据；
                    AddEndFlgToLv2DataGroup();

                    //程序尾部，提交当前的标识数量；
                    CounterInfo.Lv2Lv1_Counter = OCRIndex;
                }
            }
            //NG时播报右箱信息；
            else
            {
                // A rejected reading plays the checker's info text as the tip; it is not queued
                // and OCRIndex does not move.
                if (Program.ParSettings.UseCustomTipsSound)
                {
                    SoundManager.PlaySoundAsync(info);
                }
            }

        }

        /// <summary>
        /// 错误通知
        /// </summary>
        /// <param name="DES"></param>
        private void SmartBoardCard_ErrEvent(String DES)
        {
            // Board errors only go to the debug log; ErrEvent is not raised here.
            DebugHelper.WriteLine(DES);
        }

        #region Threads
        /// <summary>
        /// 线程1：保存图片，打印条码
        /// </summary>
        private void Job1()
        {
            //清理历史照片
            Functions.ClearPictureFiles(FailImagePath, 3);

            // Each pass handles at most one image and one label job and then sleeps 50 ms;
            // ExitState is checked after each pass.
            do
            {
                //保存图片
                if (ImageSavePara.Count() > 0)
                {
                    // The head is only read here and is removed after the file is written.
                    ImageSaveList.Param im = ImageSavePara.Get_Param(0);
                    byte[] bts = im.ImageData;
                    MemoryStream mStream = new System.IO.MemoryStream();
                    mStream.Write(bts, 0, bts.Length);
                    if (!Directory.Exists(FailImagePath))
                    {
                        Directory.CreateDirectory(FailImagePath);
                    }

                    // The stream stays open until the Bitmap is disposed, as GDI+ needs the source
                    // stream for the bitmap's lifetime; file name and format come from the queued
                    // entry.
                    using (Bitmap image = new Bitmap(mStream))
                    {
                        image.Save(Path.Combine(FailImagePath, im.FileName), im.SaveFormat);
                    }

                    // 关闭流
                    mStream.Close();
                    mStream.Dispose();
                    ImageSavePara.RemoveAt(0);
                }

                //打印标签
                if (PrinterList.Count() > 0)
                {
                    //获取打印内容
                    PrinterLockList.Param pa = PrinterList.Get_Param(0);

                    //批量打印
                    for (int i = 0; i < pa.Count; i++)
                    {
                        // The same key/value set is printed Count times; a failed print is logged
                        // and the job is still removed, so nothing is retried.
                        if (!printer.PrinterTemplate(pa.KeyValues))
                        {
                            //打印失败
                            RecordDebug.RecordLog($"箱码打印失败,{printer.Message}", 0);
                        }
                    }

                    //数据出栈
                    PrinterList.RemoveAt(0);
                }
                Thread.Sleep(50);
            } while (!this.ExitState);
        }

        /// <summary>
        /// 线程2：关联生成列表
        /// </summary>
        private void Job2()
        {
            do
            {
                if (Relationlist.Count() > 0)
                {
                    // The entry is copied to locals and removed from the queue before the handler
                    // runs.
                    RelationLockList.Param mark = Relationlist.Get_Param(0);
                    string[] subcode = mark.SubCode;
                    string parentcode = mark.ParentCode;
                    // GroupFlag 1 becomes true and 2 becomes false, alternating from box to box;
                    // the box number is passed as text.
                    bool groupby = mark.GroupFlag == 1;
                    string boxIndex = mark.IndexFlag.ToString();

                    //数据出栈
                    Relationlist.RemoveAt(0);

                    //补充关联
                    Lv1Lv2CompleteFinishedEvent?.Invoke(OrderInfo, subcode, parentcode, groupby, boxIndex);
                }
                Thread.Sleep(10);
            } while (!this.ExitState);
        }
        #endregion
        /// <summary>
        /// 硬件启停
        /// </summary>
        /// <param name="MCUModel"></param>
        /// <param name="scanModel"></param>
        /// <param name="plcModel"></param>
        /// <returns></returns>
        public bool OpenConnect(ProtocolModel MCUModel, ProtocolModel scanModel, ProtocolModel plcModel)
        {
            try
            {
                // Devices open in the order MCU, PLC, printer, scanner; once one fails, done turns
                // false and the later ones are skipped. Failure texts are appended to MessageInfo,
                // which this method never clears.
                bool done = true;
                //打开MCU
                if (done && MCUModel.DeviceUseEnable)
                {
                    smartBC = new SmartBoardCard();
                    if (!smartBC.OpenConnect(MCUModel.ComPort, MCUModel.Baudrate))
                    {
                        MessageInfo += "MCU打开失败,请检查串口是否被占用!\r\n";
                        done = false;
                    }
                    else
                    {
                        Thread.Sleep(10);
                        smartBC.SetHostAddr(85);
                        if (!smartBC.SetHostAddr(85))
                        {
                            MessageInfo += "MCU设置失败,请检查串口和波特率是否正确!\r\n";
                            done = false;
                        }
                        else if (!smartBC.Connected())
                        {
                            MessageInfo += "MCU无响应,请检查串口和波特率是否正确!\r\n";
                            done = false;
                        }
                        else
                        {
                            // The error handler is attached and the board's job started only after
                            // the board answered Connected.
                            smartBC.ErrEvent += SmartBoardCard_ErrEvent;
                            smartBC.StartJob();
                        }
                    }
                }

                //打开PLC
                if (done && plcModel.DeviceUseEnable)
                {
                    plc = new SiemensTcpNet(HslCommunication.Profinet.Siemens.SiemensPLCS.S1200);
                    if (!plc.OpenConnect(plcModel.IPAdress, plcModel.IPPort))
                    {
                        MessageInfo += "PLC打开失败:" + plc.Message + "\r\n";
                        done = false;
                    }
                }

                //打开打印机
                if (done)
                {
                    // CounterInfo mirrors PrinterEnable even when the printer stays off.
                    CounterInfo.PrinterEnable = PrinterEnable;
                    if (PrinterEnable)
                    {
                        printer = new BarTenderHelper();
                        if (!printer.Initialization(PrinterName, PrinterMode))
                        {
                            MessageInfo += $"{printer.Message}\r\n";
                            done = false;
                        }
                    }
                }

                //打开外部扫描炉
                if (done)
                {
                    // A null or disabled scanner model leaves ScanState false, so StartJob,
                    // StopJob and CloseConnect then skip the scanner.
                    if (scanModel != null && scanModel.DeviceUseEnable)
                    {
                        scanner = new Scanner();
                        // ReceiveEvent feeds the checked level-1 path; DataArrivedEvent only
                        // forwards raw text.
                        scanner.ReceiveEvent += Scan12Lv1_DataArrivedEvent;
                        scanner.DataArrivedEvent += Scanner_DataArrivedEvent;
                        // The scanner opens over the serial port when RS232 is enabled, otherwise
                        // over IP address and port.
                        if (scanModel.RS232_ProtocolEnable)
                        {
                            ScanState = scanner.OpenConnect(scanModel.ComPort, scanModel.Baudrate);
                            if (!ScanState)
                            {
                                MessageInfo += "关联扫描枪：" + scanner.Message + "\r\n";
                                done = false;
                            }
                        }
                        else
                        {
                            ScanState = scanner.OpenConnect(scanModel.IPAdress, scanModel.IPPort);
                            if (!ScanState)
                            {
                                MessageInfo += "关联扫描枪：" + scanner.Message + "\r\n";
                                done = false;
                            }
                        }
                    }
                    else
                    {
                        ScanState = false;
                    }
                }

                //开餐线程
                this.ExitState = false;
                // Both worker threads start even when a device failed and done is false, so
                // CloseConnect is still needed to stop them; as background threads they do not
                // keep the process alive.
                th1 = new Thread(Job1) { IsBackground = true };
                th1.Start();
                th2 = new Thread(Job2) { IsBackground = true };
                th2.Start();

                return done;
            }
            catch (Exception ex)
            {
                // An exception replaces the collected messages and returns false; if it happens
                // before this point the threads are not started.
                MessageInfo = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 硬件关闭
        /// </summary>
        public void CloseConnect()
        {
            if (smartBC != null)
            {
                smartBC.StopJob();
                smartBC.CloseConnect();
            }
            if (plc != null)
            {
                plc.CloseConnect();
            }
            // The scanner is closed only if its connection opened.
            if (ScanState)
            {
                scanner.CloseConnect();
            }
            // ExitState is set after the devices close; each loop sees it after its current pass,
            // so both joins then return.
            this.ExitState = true;
            if (th1 != null)
            {
                th1.Join();
            }
            if (th2 != null)
            {
                th2.Join();
            }
        }

        /// <summary>
        /// 工作启动
        /// </summary>
        /// <returns></returns>
        public bool StartJob()
        {
            // Each run starts in group 1 with an empty box: codes and markers left from before are
            // discarded, while queued relations and label jobs are kept.
            GroupState.Value = 1;
            OCRIndex = 0;
            Lv1BarcodeList.Clear();
            Lv2BarcodeList.Clear();

            Thread.Sleep(50);
            // DoEvents pumps the calling thread's Windows Forms message queue during the pauses
            // between device writes.
            Application.DoEvents();

            if (ScanState)
            {
                scanner.StartJob();
            }

            //截取属性
            if (SettingPara != null)
            {
                //写入PLC动作
                if (SettingPara.HardwarePLCData.Count > 0 && plc != null)
                {
                    foreach (HardwarePLCModel item in SettingPara.HardwarePLCData)
                    {
                        DebugHelper.WriteLine(string.Format("PLCSetting:{0}", item.ToString()));
                        try
                        {
                            bool written = false;
                            // Coil values are converted to bool and holding-register values to
                            // Int16; Discrete writes nothing, so written stays false and is logged
                            // as a failure. A value Convert cannot parse throws, is logged for
                            // that item, and the loop goes on.
                            switch (item.AddrType)
                            {
                                case PLCWriteType.Coil:
                                    written = plc.WriteValue(item.Address, Convert.ToBoolean(item.Value));
                                    break;
                                case PLCWriteType.HoldRegisters:
                                    written = plc.WriteValue(item.Address, Convert.ToInt16(item.Value));
                                    break;
                                case PLCWriteType.Discrete:
                                    break;
                            }
                            DebugHelper.WriteLine(string.Format("PLCSetting:{0};{1}", item.ToString(), written ? "写入成功!" : "写入失败!"));
                        }
                        catch (Exception ex)
                        {
                            DebugHelper.WriteException(string.Format("PLCSetting:{0}写入失败;{1}", item.ToString(), ex.Message), "PLCException");
                        }
                    }
                }

                //下发MCU相关动作
                if (SettingPara.HardwareSBCData.Count > 0 && smartBC != null && smartBC.LinkState)
                {
                    //发送包装比例;
                    if (smartBC.Set(231, OrderInfo.Lv1GradePackageNumbers))
                    {
                        DebugHelper.WriteLine(string.Format("包装比例{0};写入成功!", OrderInfo.Lv1GradePackageNumbers.ToString()));
                    }
                    else
                    {
                        DebugHelper.WriteLine(string.Format("包装比例{0};写入失败!", OrderInfo.Lv1GradePackageNumbers.ToString()));
                    }
                    Application.DoEvents();

                    // Each configured address/value pair is written in list order after the
                    // package quantity; a failed write is only logged. The whole MCU block is
                    // skipped when the list is empty or the board is not linked, so the package
                    // quantity is then not sent either.
                    foreach (HardwareSBCModel item in SettingPara.HardwareSBCData)
                    {
                        if (smartBC.Set(item.Address, item.Value))
                        {
                            DebugHelper.WriteLine(string.Format("MCUSetting:{0};写入成功!", item.ToString()));
                        }
                        else
                        {
                            DebugHelper.WriteLine(string.Format("MCUSetting:{0};写入失败!", item.ToString()));
                        }
                        Application.DoEvents();
                    }
                }
            }

            //MCU运行
            if (smartBC != null)
            {
                // RunSoft is sent whether or not the settings were written, and the method always
                // returns true.
                smartBC.Set(Enum_CMD.RunSoft);
            }
            this.WorkingState = true;

            return true;
        }

        /// <summary>
        /// 工作停止
        /// </summary>
        public void StopJob()
        {
            try
            {
                // WorkingState is cleared first, so it reads false even if stopping a device
                // throws; any such exception is swallowed.
                this.WorkingState = false;
                if (ScanState)
                {
                    scanner.StopJob();
                }
                if (smartBC != null)
                {
                    smartBC.Set(Enum_CMD.EndSoft);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 蜂鸣器播报
        /// </summary>
        public void SoftAlarm(int level = 0)
        {
            // Level 0 sends SoftAlarm; any other value sends Failed.
            if (level == 0)
            {
                if (smartBC != null)
                {
                    smartBC.Set(Enum_CMD.SoftAlarm);
                }
            }
            else
            {
                if (smartBC != null)
                {
                    smartBC.Set(Enum_CMD.Failed);
                }
            }
        }

        /// <summary>
        /// 发出复位指令
        /// </summary>
        public void SoftReset()
        {
            // Like StartJob, the codes of the unfinished box are discarded.
            OCRIndex = 0;
            Lv1BarcodeList.Clear();
            if (smartBC != null)
            {
                smartBC.Set(Enum_CMD.SoftReset);
            }
        }

        /// <summary>
        /// 接收打印指令
        /// </summary>
        /// <param name="keyValues">打印内容</param>
        /// <param name="count">打印数量</param>
        public void PrintLevelCodeData(Dictionary<string, string> keyValues, int count = 1)
        {
            PrinterLockList.Param pa = new PrinterLockList.Param()
            {
                Value = null,
                Count = count,
                KeyValues = keyValues
            };
            // With the printer disabled the job is dropped silently; otherwise Job1 prints it
            // Count times.
            if (PrinterEnable)
            {
                PrinterList.Add(pa);
            }
        }

        /// <summary>
        /// 结束标志表头添加
        /// </summary>
        public void AddEndFlgToLv2DataGroup()
        {
            //生成一个新的组
            BarcodeLockList.Param param = new BarcodeLockList.Param()
            {
                GroupFlag = GroupState.Value,
                DeviceId = -1,
                Barcode = "-"
            };
            // The level-1 marker carries DeviceId -1, which Scan12Lv2_DataArrivedEvent treats as
            // the end of a box; both markers carry the current GroupState. OCRIndex is not reset
            // here; ScanDataResult_InspectEvent does that before calling.
            Lv1BarcodeList.Add(param);

            //压入的2级OCR组结束标志
            BarcodeLockList.Param param2 = new BarcodeLockList.Param()
            {
                GroupFlag = GroupState.Value,
                DeviceId = 1,
                Barcode = "-"
            };
            // One level-2 entry per box lets exactly one call of Scan12Lv2_DataArrivedEvent
            // consume this box.
            Lv2BarcodeList.Add(param2);

            //包装计数++
            CounterInfo.Printer_Counter++;

            //错误警告：超过计划数量
            if (CountingMode && CounterInfo.Printer_Counter * OrderInfo.Lv1GradePackageNumbers > OrderInfo.PlannedQuantity && OrderInfo.ExceededPlanned)
            {
                // Only in CountingMode. Example: box quantity 10 and plan 95, the tenth box gives
                // 10 * 10 = 100 > 95, so a warning is logged and the alarm sounds once; clearing
                // ExceededPlanned stops later boxes from repeating it.
                OrderInfo.ExceededPlanned = false;
                RecordDebug.RecordLog("生产数量已超过计划数量，请注意！", 1);
                //发出报警信号
                if (smartBC != null)
                {
                    smartBC.Set(Enum_CMD.SoftAlarm);
                }
            }

            //立即进行一次关联检查
            Scan12Lv2_DataArrivedEvent();

            //切换下一组
            if (GroupState.Value == 1)
            {
                // The flag flips between 1 and 2 only after the box is matched, so the next box's
                // codes get the other value.
                GroupState.Value = 2;
            }
            else
            {
                GroupState.Value = 1;
            }
        }

        #region Delegates
        public delegate void CompleteFinishedEventHandler(OrderModel orderInfo, string[] subCode, string parentCode, bool GroupBy, string BoxIndexInGroup);
        public delegate void ErrEventHandler(string info);
        public delegate void InspectFinishedEventHandler(int index, string data, bool ok, string info);
        /// <summary>
        /// Scan12Lv2_DataArrivedEvent passes level 1 and the box number as index and takes the
        /// built code from the out parameter.
        /// </summary>
        public delegate void MakeCodeDataEventHandler(int level, int index, out string code);
        public delegate void OCR12Lv1DataArrivedEventHandler(string data, out bool ok, out string info);
        public delegate void OCR12Lv1DataCheckedEventHandler(string[] datas, OrderModel orderInfo, out bool ok, out string info);
        public delegate void OCR12Lv2DataArrivedEventHandler(int index, string data, bool group, out bool ok, out string info);
        public delegate void RelatedDisplayEventHandler(int index, string code);
        public delegate void ScannerDataEventHandler(string data);
        #endregion
    }
}
