// Stand-in for FSLib.App.SimpleUpdater (online update check): fetches <url>/<xml>, compares its AppVersion with the program's version and raises the events.
using System;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Xml.Linq;

namespace FSLib.App.SimpleUpdater
{
    /// <summary>
    /// CreateUpdaterInstance fills the shared Context with the target URL and the calling
    /// assembly's version and makes the new updater the static Instance; BeginCheckUpdateInProcess
    /// then runs Check on a background thread, which stores the parsed UpdateInfo or the caught
    /// exception in Context and picks exactly one event to raise, posted through the starting
    /// thread's SynchronizationContext when there is one; the minimum-version event is chosen only
    /// when the fetched version is newer.
    /// </summary>
    public class UpdateInfo
    {
        public string AppVersion { get; set; }

        /// <summary>
        /// Programs older than this cannot update themselves.
        /// </summary>
        public string RequiredMinVersion { get; set; }
    }

    public class UpdateContext
    {
        public string UpdateUrl { get; set; }

        public Version CurrentVersion { get; set; }

        public UpdateInfo UpdateInfo { get; set; }

        public Exception Exception { get; set; }
    }

    public class Updater
    {
        public static Updater Instance { get; private set; }

        public UpdateContext Context { get; } = new UpdateContext();

        public event EventHandler Error;

        public event EventHandler UpdatesFound;

        public event EventHandler NoUpdatesFound;

        public event EventHandler MinmumVersionRequired;

        private Updater()
        {
        }

        /// <summary>
        /// url is the folder holding infoFileName (http, https or file URL); the version compared is
        /// that of the program calling this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Updater CreateUpdaterInstance(string url, string infoFileName)
        {
            Updater updater = new Updater();
            string baseUrl = url ?? "";
            updater.Context.UpdateUrl = baseUrl.EndsWith("/") ? baseUrl + infoFileName : baseUrl + "/" + infoFileName;
            updater.Context.CurrentVersion = Assembly.GetCallingAssembly().GetName().Version;
            Instance = updater;
            return updater;
        }

        /// <summary>
        /// Checks on a worker thread; the events are raised on the caller's UI thread when there is one.
        /// </summary>
        public void BeginCheckUpdateInProcess()
        {
            SynchronizationContext context = SynchronizationContext.Current;
            Thread thread = new Thread(() =>
            {
                EventHandler handler = Check();
                if (handler == null)
                {
                    return;
                }
                if (context != null)
                {
                    context.Post(_ => handler(this, EventArgs.Empty), null);
                }
                else
                {
                    handler(this, EventArgs.Empty);
                }
            })
            { IsBackground = true };
            thread.Start();
        }

        private EventHandler Check()
        {
            try
            {
                string xml;
                using (WebClient client = new WebClient())
                {
                    xml = client.DownloadString(Context.UpdateUrl);
                }
                XElement root = XDocument.Parse(xml).Root;
                UpdateInfo info = new UpdateInfo
                {
                    AppVersion = (string)root.Element("AppVersion"),
                    RequiredMinVersion = (string)root.Element("RequiredMinVersion")
                };
                Version latest = new Version(info.AppVersion);
                Context.UpdateInfo = info;
                Context.Exception = null;
                if (latest <= Context.CurrentVersion)
                {
                    return NoUpdatesFound;
                }
                if (!string.IsNullOrEmpty(info.RequiredMinVersion) && Context.CurrentVersion < new Version(info.RequiredMinVersion))
                {
                    return MinmumVersionRequired;
                }
                return UpdatesFound;
            }
            catch (Exception e)
            {
                Context.Exception = e;
                return Error;
            }
        }
    }
}
