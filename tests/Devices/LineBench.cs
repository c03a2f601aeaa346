using Devices;
using DSkin.Controls;
using MasterRoutine;
using MasterRoutine.SpaceRelation;
using SmartNet;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Traceability;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Devices.Tests
{
    /// <summary>
    /// The main window built behind the licence check, as tests/App does, on one UI thread shared by
    /// all line tests: the board player on a pty cable (COM7 in a temp folder that is the working
    /// folder while the window loads), the association scanner peer, the trace server in-process,
    /// and one local work order of product P001 (WO-1001/B1001, held by the server's seed) whose
    /// code package holds Code(1) to Code(20) and the seed's BX0001. Message boxes are noted and closed; the order
    /// picker is answered with OK.
    /// </summary>
    internal sealed class LineBench : IDisposable
    {
        public const string Prefix = "http://127.0.0.1/c/";

        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();
        public static readonly TraceServer.TraceServer Server = StartServer();
        private static int benches;

        private readonly string folder = Path.Combine(Path.GetTempPath(), "line-" + Guid.NewGuid().ToString("N"));
        private readonly string storage = Path.Combine(Helpers.GetAbsolutePath("Storage"), "P001");
        private readonly PtyCable cable;
        private readonly System.Windows.Forms.Timer dialogs = new System.Windows.Forms.Timer { Interval = 100 };

        public readonly BoardPlayer Board;
        public readonly ScannerPeer Scanner = new ScannerPeer();
        public readonly MainForm Form;
        public readonly List<string> Messages = new List<string>();
        public readonly string OrderSN;
        public readonly string Stamp;
        public string Url => Server.Url;
        public string LabelFile => Path.Combine(folder, "labels.txt");

        static LineBench()
        {
            Thread ui = new Thread(() =>
            {
                foreach (Action action in Work.GetConsumingEnumerable())
                {
                    action();
                }
            })
            { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
        }

        private static TraceServer.TraceServer StartServer()
        {
            TraceServer.TraceServer server = new TraceServer.TraceServer();
            server.Start(0);
            return server;
        }

        /// <summary>
        /// Runs a test on the UI thread with a bench whose order has the given packing ratio.
        /// </summary>
        public static void Run(string ratio, Action<LineBench> test, Action<ParametersConfig> configure = null, bool board = true)
        {
            Exception error = null;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                Work.Add(() =>
                {
                    try
                    {
                        using (LineBench bench = new LineBench(ratio, configure, board))
                        {
                            test(bench);
                        }
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.WaitOne();
            }
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        private LineBench(string ratio, Action<ParametersConfig> configure, bool board)
        {
            Directory.CreateDirectory(folder);
            Stamp = "L" + DateTime.Now.ToString("MMddHHmmssfff") + (++benches % 100).ToString("D2");
            OrderSN = "SN" + Stamp;
            MasterRoutine.Program.PersonalFolder = folder;
            Helpers.AppDataPath = Path.Combine(folder, "AppData");
            Environment.SetEnvironmentVariable("BARTENDER_OUTPUT", LabelFile);
            CounterInfo.Clear();
            CounterInfo.Printer_Counter = 0;
            SettingManager.LoadAllSettings();
            ParametersConfig p = MasterRoutine.Program.ParSettings;
            p.PmSBC.DeviceUseEnable = true;
            p.PmSBC.ComPort = 7;
            p.PmSBC.Baudrate = 115200;
            p.PmScanner.DeviceUseEnable = true;
            p.PmScanner.RS232_ProtocolEnable = false;
            p.PmScanner.IPAdress = "127.0.0.1";
            p.PmScanner.IPPort = Scanner.Port;
            p.PmSCA.DeviceUseEnable = false;
            p.WebserviceUrl = Server.Url;
            p.PingAddress = "127.0.0.1";
            p.Lv1ReplaceURL = Prefix;
            p.LevelProducts = new[] { "P001" };
            p.HardwareList.Add(new HardwarePara { Name = "P001", Data = "P001", HardwareSBCData = { new HardwareSBCModel { Address = 232, Value = 5 } } });
            p.OrderInfo = new OrderModel { OrderSN = OrderSN };
            configure?.Invoke(p);

            InitialData.InitialSQLite(MasterRoutine.Program.DataFilePath);
            new Traceability.BLL.GD_WorkOrder(DBType.Sqlite).Add(new Traceability.Model.GD_WorkOrder
            {
                OrderSN = OrderSN,
                OrderNo = "WO-1001",
                BatchNo = "B1001",
                ProductCode = "P001",
                ProductName = "Vitamin C 100",
                PackingRatio = ratio,
                PlanNumber = 120,
                CreationDate = DateTime.Now,
                ProduceDate = DateTime.Now,
                ExpiredDate = DateTime.Now.AddYears(2),
                OtherAttribute = ""
            });
            WritePackage(Enumerable.Range(1, 20).Select(Code).Concat(new[] { "BX0001" }));

            dialogs.Tick += Dialogs_Tick;
            dialogs.Start();
            cable = new PtyCable(folder, "COM7");
            if (board)
            {
                Board = new BoardPlayer(cable.DevicePath);
            }
            string old = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder;
            try
            {
                Form = new MainForm();
            }
            finally
            {
                Environment.CurrentDirectory = old;
            }
            Form.Show();
            Until(() => !board || Scanner.Connected == 1);
        }

        /// <summary>
        /// The code package of P001 as the order manager's import makes it (Storage/P001).
        /// </summary>
        private void WritePackage(IEnumerable<string> codes)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(storage));
            File.Delete(storage);
            DBHelperSQLite db = new DBHelperSQLite(storage);
            db.Modify("CREATE TABLE [StorageTable] ([DataCode] NVARCHAR2(100), [Content1] NVARCHAR2(100), [Content2] NVARCHAR2(100), [Content3] NVARCHAR2(100), [Content4] NVARCHAR2(100), [Printed] BOOL(10));");
            foreach (string code in codes)
            {
                db.Modify("INSERT INTO StorageTable(DataCode,Printed) VALUES(@DataCode,0)", new List<SQLiteParameter> { db.CreateValueParameter("@DataCode", code) });
            }
        }

        private void Dialogs_Tick(object sender, EventArgs e)
        {
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
            {
                if (open is MessageBoxTips box && box.Visible)
                {
                    Messages.Add(box.Message);
                    box.DialogResult = DialogResult.OK;
                }
                else if (open is OrderCheckedForm picker && picker.Visible)
                {
                    Get<Button>(picker, "buttonOk").PerformClick();
                }
            }
        }

        /// <summary>
        /// A code made of the bench's stamp and a number, 20 characters long.
        /// </summary>
        public string Code(int n)
        {
            return Stamp + n.ToString("D4");
        }

        public static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public T Get<T>(string name)
        {
            return Get<T>(Form, name);
        }

        /// <summary>
        /// Clicks a button of the main window (it raises the button's Click as a mouse click does).
        /// </summary>
        public void Click(string button)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Get<Control>(button), new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Runs a private step of the main window.
        /// </summary>
        public void Call(string method)
        {
            typeof(MainForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Form, null);
        }

        /// <summary>
        /// The scanner peer sends each code; a code starting with '!' is sent without the URL prefix.
        /// </summary>
        public void Scan(params string[] codes)
        {
            foreach (string code in codes)
            {
                Scanner.Send(code.StartsWith("!") ? code.Substring(1) : Prefix + code);
            }
        }

        /// <summary>
        /// The cells of a grid's rows, one string array per row.
        /// </summary>
        public string[][] Rows(string grid)
        {
            return Get<DSkinGridList>(grid).Rows.Select(r => r.Cells.Select(c => c.Value?.ToString()).ToArray()).ToArray();
        }

        public Traceability.Model.SC_Lv1Lv2Table[] Stored()
        {
            return new Traceability.BLL.SC_Lv1Lv2Table(DBType.Sqlite).GetModelList_FromStrWhere($" OrderSN='{OrderSN}' order by rowid") ?? new Traceability.Model.SC_Lv1Lv2Table[0];
        }

        public string[] Labels()
        {
            return File.Exists(LabelFile) ? File.ReadAllLines(LabelFile) : new string[0];
        }

        /// <summary>
        /// Runs the message loop until the condition holds (at most ms milliseconds).
        /// </summary>
        public static bool Until(Func<bool> condition, int ms = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Pump(50);
            }
            return true;
        }

        public static void Pump(int milliseconds)
        {
            using (ApplicationContext context = new ApplicationContext())
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = milliseconds })
            {
                timer.Tick += (s, e) => context.ExitThread();
                timer.Start();
                Application.Run(context);
            }
        }

        public void Dispose()
        {
            Pump(200);
            LevelRelation controller = Get<LevelRelation>("Controller");
            controller.StopJob();
            Until(() => Board == null || Board.Received.Last() == "EndSoft", 1000);
            Call("StopThread");
            controller.CloseConnect();
            dialogs.Stop();
            // Not disposed: MainForm.Dispose ends the application (tests/App covers the tray exit).
            Form.Hide();
            Scanner.Dispose();
            Board?.Dispose();
            cable.Dispose();
            Environment.SetEnvironmentVariable("BARTENDER_OUTPUT", null);
            File.Delete(storage);
            Directory.Delete(folder, true);
        }
    }
}
