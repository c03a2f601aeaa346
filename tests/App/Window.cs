using MasterRoutine;
using SmartNet;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace App.Tests
{
    /// <summary>
    /// The main window built behind the licence check, with the trace-platform stand-in running
    /// in-process and the settings pointing at it (devices off).
    /// </summary>
    internal static class Window
    {
        public static readonly TraceServer.TraceServer Server = StartServer();

        private static TraceServer.TraceServer StartServer()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            TraceServer.TraceServer server = new TraceServer.TraceServer();
            server.Start(port);
            return server;
        }

        /// <summary>
        /// New personal and data folders, settings loaded as Main does and pointed at the stand-in;
        /// before is run on them, then the window is built and shown.
        /// </summary>
        public static MainForm Open(Action before = null)
        {
            Program.PersonalFolder = Path.Combine(Path.GetTempPath(), "MasterRoutine.Tests", Guid.NewGuid().ToString("N"));
            Helpers.AppDataPath = Path.Combine(Program.PersonalFolder, "AppData");
            Directory.CreateDirectory(Helpers.AppDataPath);
            SettingManager.LoadAllSettings();
            Program.ParSettings.WebserviceUrl = Server.Url;
            Program.ParSettings.PingAddress = "127.0.0.1";
            Program.ParSettings.FactoryName = "Factory A";
            Program.ParSettings.LineCode = "L01";
            Program.ParSettings.CheckCloudFlag = true;
            before?.Invoke();
            // The program makes these once; a tray exit in an earlier test has disposed them.
            if (OrderManager.orderManagerForm.IsDisposed || OrderManager.orderCheckedForm.IsDisposed)
            {
                OrderManager.orderManagerForm = new OrderManagerForm(true, true);
                OrderManager.orderCheckedForm = new OrderCheckedForm();
            }
            MainForm form = new MainForm();
            form.Show();
            Pump(300);
            return form;
        }

        /// <summary>
        /// Runs the message loop for the given time.
        /// </summary>
        public static void Pump(int milliseconds)
        {
            using (ApplicationContext context = new ApplicationContext())
            using (Timer timer = new Timer { Interval = milliseconds })
            {
                timer.Tick += (s, e) => context.ExitThread();
                timer.Start();
                Application.Run(context);
            }
        }

        [DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(string name);

        [DllImport("libX11.so.6")]
        private static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);

        [DllImport("libX11.so.6")]
        private static extern int XFlush(IntPtr display);

        [DllImport("libXtst.so.6")]
        private static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, bool press, UIntPtr delay);

        /// <summary>
        /// Presses or releases the left Shift key on the X display (XTEST), as a user does.
        /// </summary>
        public static void Shift(bool press)
        {
            IntPtr display = XOpenDisplay(null);
            XTestFakeKeyEvent(display, XKeysymToKeycode(display, (IntPtr)0xffe1), press, UIntPtr.Zero);
            XFlush(display);
            Pump(300);
        }

        /// <summary>
        /// A private field of the object (controls, menu items, state).
        /// </summary>
        public static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// Raises a protected On... method, as the control does when its event happens.
        /// </summary>
        public static void Raise(object owner, string method, params object[] args)
        {
            Type type = owner.GetType();
            MethodInfo info = null;
            while (info == null && type != null)
            {
                info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                type = type.BaseType;
            }
            info.Invoke(owner, args);
        }
    }

    /// <summary>
    /// Runs steps in order, each on the next visible window of its type, from a UI timer (it ticks
    /// inside modal dialogs too, so a step may open the dialog the next step handles).
    /// </summary>
    internal sealed class Steps : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 100 };

        private readonly Queue<KeyValuePair<Func<Form, bool>, Action<Form>>> steps = new Queue<KeyValuePair<Func<Form, bool>, Action<Form>>>();

        public Steps()
        {
            timer.Tick += Timer_Tick;
            timer.Start();
        }

        public bool Done => steps.Count == 0;

        /// <summary>
        /// The first failure of a step (its window is then closed, so the test goes on).
        /// </summary>
        public Exception Error { get; private set; }

        public Steps Then<T>(Action<T> step) where T : Form
        {
            steps.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f is T, f => step((T)f)));
            return this;
        }

        /// <summary>
        /// Picks the file in mono's open-file dialog.
        /// </summary>
        public Steps ThenOpenFile(string path)
        {
            steps.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f.GetType().Name == "DialogForm", f =>
            {
                f.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
                f.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
            }));
            return this;
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            if (steps.Count == 0)
            {
                return;
            }
            Func<Form, bool> match = steps.Peek().Key;
            Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
            if (form != null)
            {
                Action<Form> step = steps.Dequeue().Value;
                // Run outside the tick: mono does not tick a timer again while its handler runs.
                form.BeginInvoke((Action)(() =>
                {
                    try
                    {
                        step(form);
                    }
                    catch (Exception ex)
                    {
                        Error = Error ?? ex;
                        form.Close();
                    }
                }));
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
