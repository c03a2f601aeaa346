using MasterRoutine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace App.Tests
{
    /// <summary>
    /// The main window behind the licence check, on a fresh personal folder whose database holds
    /// packed orders, with the trace-platform stand-in running and the label file read back.
    /// </summary>
    internal sealed class TabsWindow : IDisposable
    {
        public readonly TraceServer.TraceServer Server = new TraceServer.TraceServer();
        public readonly MainForm Form;
        public readonly DialogWatcher Watcher;
        public readonly string Labels;

        /// <summary>
        /// Station numbers offered by the reprint dialog (ICRSystem.frmMessage), which is confirmed as shown.
        /// </summary>
        public readonly List<int> Stations = new List<int>();

        private readonly Timer stationTimer = new Timer { Interval = 100 };

        private readonly string appData = SmartNet.Helpers.AppDataPath;

        public TabsWindow(Action<ParametersConfig> configure = null, string data = null)
        {
            Server.Start(0, data);

            Program.PersonalFolder = Path.Combine(Path.GetTempPath(), "MasterRoutine.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Program.PersonalFolder);
            SmartNet.Helpers.AppDataPath = Program.PersonalFolder;
            Labels = Path.Combine(Program.PersonalFolder, "labels.txt");
            Environment.SetEnvironmentVariable("BARTENDER_OUTPUT", Labels);
            SettingManager.LoadAllSettings();
            Program.ParSettings.WebserviceUrl = Server.Url;
            Program.ParSettings.PingAddress = "127.0.0.1";
            Program.ParSettings.FactoryName = "Factory A";
            configure?.Invoke(Program.ParSettings);

            Watcher = new DialogWatcher();
            stationTimer.Tick += (s, e) =>
            {
                foreach (ICRSystem.frmMessage station in Application.OpenForms.OfType<ICRSystem.frmMessage>().Where(f => f.Visible).ToList())
                {
                    Stations.Add(station.Index);
                    ((Button)station.AcceptButton).PerformClick();
                }
            };
            stationTimer.Start();
            Form = new MainForm();
            Form.Show();
            Pump(300);
        }

        /// <summary>
        /// Stores an order and its boxes through the BLL: each box code with its item codes.
        /// </summary>
        public static void AddOrder(string orderSN, string orderNo, string batchNo, string productCode, string ratio, bool uploaded, params string[][] boxes)
        {
            var type = Program.AppSettings.DateBaseType;
            new Traceability.BLL.GD_WorkOrder(type).Add(new Traceability.Model.GD_WorkOrder { OrderSN = orderSN, OrderNo = orderNo, BatchNo = batchNo, ProductCode = productCode, ProductName = "Vitamin C 100", PackingRatio = ratio, CreationDate = DateTime.Now, ProduceDate = new DateTime(2026, 12, 1), ExpiredDate = new DateTime(2028, 12, 1) });
            foreach (string[] box in boxes)
                foreach (string item in box.Skip(1))
                    new Traceability.BLL.SC_Lv1Lv2Table(type).Add(new Traceability.Model.SC_Lv1Lv2Table { Lv1Code = item, Lv2Code = box[0], OrderSN = orderSN, OrderNo = orderNo, BatchNo = batchNo, ProductCode = productCode, CodeDate = DateTime.Now, ProduceDate = new DateTime(2026, 12, 1), ExpiredDate = new DateTime(2028, 12, 1), UpLoadState = uploaded, OtherAttribute = "1" });
        }

        /// <summary>
        /// A trace platform that finds nothing: every call is answered with status 200 and an empty list.
        /// </summary>
        public static HttpListener EmptyPlatform(out string url)
        {
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(url + "/");
            listener.Start();
            byte[] reply = Encoding.UTF8.GetBytes("{\"status_code\":200,\"message\":\"查询成功\",\"data\":[]}");
            new System.Threading.Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = listener.GetContext();
                        context.Response.OutputStream.Write(reply, 0, reply.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                    // Stopped.
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        /// <summary>
        /// Answers the next file or folder dialog with the given path (Mono's dialogs: typed in and confirmed).
        /// </summary>
        public void Choose(string path)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    if (!(form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(form) is CommonDialog dialog))
                        continue;
                    timer.Dispose();
                    if (dialog is FolderBrowserDialog folder)
                        folder.SelectedPath = path;
                    else
                        Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
                    Field<Button>(dialog, dialog is FolderBrowserDialog ? "okButton" : "openSaveButton").PerformClick();
                }
            };
            timer.Start();
        }

        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            return default(T);
        }

        public T Get<T>(string field) => Field<T>(Form, field);

        public void Click(string button) => Get<Button>(button).PerformClick();

        /// <summary>
        /// Selects a main tab through its item on the tab bar.
        /// </summary>
        public void Tab(string item)
        {
            Get<DSkin.Controls.DSkinTabItem>(item).Selected = true;
            Pump(100);
        }

        /// <summary>
        /// The lines of the window's message list.
        /// </summary>
        public string[] Logged() => Get<DSkin.Controls.DSkinListBox>("dListBoxLoad").Items.Cast<DSkin.DirectUI.DuiBaseControl>().Select(i => i.Tag as string).ToArray();

        public string[] Log() => File.Exists(Labels) ? File.ReadAllLines(Labels) : new string[0];

        /// <summary>
        /// Runs the message loop until the condition holds or the time is up.
        /// </summary>
        public static bool Pump(int milliseconds, Func<bool> until = null)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                if (until != null && until())
                    return true;
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return until == null || until();
        }

        public void Dispose()
        {
            Watcher.Dispose();
            stationTimer.Dispose();
            // Not disposed: MainForm.Dispose calls Application.Exit, which closes every window of the test run.
            Form.Hide();
            Server.Stop();
            SmartNet.Helpers.AppDataPath = appData;
        }
    }
}
