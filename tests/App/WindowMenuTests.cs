/*
 * Drives the main window's title-bar buttons and its More menu in one session and checks what each
 * one does. It covers the log window and its startup line, a skin colour applied to the form, the
 * More menu's items, an update check against a local feed, and the chosen colour being saved into
 * the application config on close. The TabsWindow fixture supplies the form and a watcher that
 * collects dialog messages. The final empty check means no step in the run may raise a dialog.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using DSkin.Forms;
using FSLib.App.SimpleUpdater;
using MasterRoutine;
using SmartNet;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace App.Tests
{
    public class WindowMenuTests
    {
        [Fact]
        public void TitleButtons_LogsSkinMore_AndTheMoreMenu()
        {
            using (TabsWindow w = new TabsWindow())
            {
                DialogWatcher watcher = w.Watcher;
                MainForm form = w.Form;
                // Finds a title button by its Name. First throws if no button has that name, so
                // the test fails at that step.
                SystemButton Title(string name) => form.SystemButtons.First(b => b.Name == name);

                Title("Logs").PerformClick();
                DebugForm log = Application.OpenForms.OfType<DebugForm>().Single();
                Assert.True(log.Visible);
                Assert.Contains("进入系统,系统版本为:", TabsWindow.Field<TextBox>(log, "textBox").Text);
                log.Close();

                Title("Skin").PerformClick();
                Assert.True(TabsWindow.Field<Control>(form, "dPanelColorOptions").Visible);
                DSkinListBox colours = TabsWindow.Field<DSkinListBox>(form, "dListBoxColorOptions");
                // Item 2 is the third colour in the list. Color.FromArgb(255, c) forces alpha to
                // 255, so the form is expected to take that colour fully opaque.
                DuiBaseControl colour = colours.Items[2];
                Steps.Raise(colours, "OnItemClick", new ItemClickEventArgs(colour));
                Assert.Equal(Color.FromArgb(255, colour.BackColor), form.BackColor);

                Title("More").PerformClick();
                ContextMenuStrip more = TabsWindow.Field<ContextMenuStrip>(form, "cmsMore");
                Assert.True(more.Visible);
                // The export item stays in the menu but is not Available, so it is neither shown
                // nor clickable.
                Assert.False(TabsWindow.Field<ToolStripMenuItem>(form, "tsmiExportLv1Code").Available);
                more.Close();

                string folder = Path.Combine(Program.PersonalFolder, "update");
                Directory.CreateDirectory(folder);
                File.WriteAllText(Path.Combine(folder, "update_c.xml"), "<UpdateInfo><AppVersion>9.0.0.0</AppVersion></UpdateInfo>");
                // StartingForm makes the updater before the licence check; the test makes it the same way.
                Updater updater = Updater.CreateUpdaterInstance(new Uri(folder).AbsoluteUri, "update_c.xml");
                bool found = false;
                updater.UpdatesFound += (s, e) => found = true;
                TabsWindow.Field<ToolStripMenuItem>(form, "tsmiMoreUpdates").PerformClick();
                // Pumps at most 20 times at 100 ms each, about two seconds, waiting for
                // UpdatesFound. The loop stops as soon as the handler sets found.
                for (int i = 0; i < 20 && !found; i++)
                {
                    TabsWindow.Pump(100);
                }
                Assert.True(found);
                Assert.Equal("9.0.0.0", updater.Context.UpdateInfo.AppVersion);

                // No assertion follows this click. The empty-message check at the end still
                // requires that it raises no dialog.
                TabsWindow.Field<ToolStripMenuItem>(form, "tsmiMoreShowDebugLog").PerformClick();

                form.Close();
                // Gives the close time to finish before the form is checked and the config file is
                // read back.
                TabsWindow.Pump(500);
                Assert.False(form.Visible);
                ApplicationConfig saved = SettingsBase<ApplicationConfig>.Load(Path.Combine(Program.PersonalFolder, "ApplicationConfig.json"));
                Assert.Equal(form.BackColor.ToArgb(), saved.BackgroundColor.ToArgb());
                Assert.Empty(watcher.Messages);
            }
        }
    }
}
