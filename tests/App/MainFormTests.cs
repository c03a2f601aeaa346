/*
 * Opens MainForm with an empty temporary personal folder and freshly loaded settings, then runs
 * the message loop for a second. It checks that the form is visible, has its four tab pages and
 * showed no message box. All walks the control tree, and Pump runs a nested message loop that a
 * timer ends.
 */
using MasterRoutine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace App.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// Yields each child before its descendants, so every control under root comes out in
        /// pre-order; root itself is never yielded.
        /// </summary>
        private static IEnumerable<Control> All(Control root)
        {
            foreach (Control child in root.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                {
                    yield return grandChild;
                }
            }
        }

        /// <summary>
        /// Runs the message loop for the given time.
        /// </summary>
        private static void Pump(int milliseconds)
        {
            using (ApplicationContext context = new ApplicationContext())
            using (Timer timer = new Timer { Interval = milliseconds })
            {
                // This is the Windows Forms timer, so its first tick is delivered through the loop
                // that Application.Run starts. ExitThread then ends that loop, which limits it to
                // about the given interval.
                timer.Tick += (s, e) => context.ExitThread();
                timer.Start();
                Application.Run(context);
            }
        }

        [Fact]
        public void MainForm_OpensBehindTheLicenceCheck_WithItsTabs()
        {
            Program.PersonalFolder = Path.Combine(Path.GetTempPath(), "MasterRoutine.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Program.PersonalFolder);
            // Settings are loaded after PersonalFolder is redirected, so they come from the new,
            // empty folder and not from an earlier run.
            SettingManager.LoadAllSettings();

            using (DialogWatcher watcher = new DialogWatcher())
            {
                MainForm form = new MainForm();
                try
                {
                    form.Show();
                    Pump(1000);

                    Assert.True(form.Visible);
                    string[] tabs = All(form).OfType<TabPage>().Select(x => x.Name).ToArray();
                    Assert.Contains("dTabPageDisplay", tabs);
                    Assert.Contains("dTabPageCensus", tabs);
                    Assert.Contains("dTabPageQuery", tabs);
                    Assert.Contains("dTabPageSetting", tabs);
                    // No message box may appear while the form opens and loads.
                    Assert.Empty(watcher.Messages);
                }
                finally
                {
                    // Not disposed: MainForm.Dispose calls Application.Exit, which closes every
                    // window of the test run.
                    form.Hide();
                }
            }
        }
    }
}
