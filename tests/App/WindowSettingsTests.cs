/*
 * Tests the settings tab of the main window and the settings storage behind it. It covers editing
 * and saving device parameters with the restart prompt, exporting, importing and resetting the
 * settings files, and the buttons that open the camera, login and manager windows.
 * OpenOnSettingsTab selects the tab before any button is clicked. Records reads one column of a
 * form's record grid for later checks.
 */
using MasterRoutine;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace App.Tests
{
    public class WindowSettingsTests
    {
        private static TabsWindow OpenOnSettingsTab()
        {
            TabsWindow w = new TabsWindow();
            w.Tab("dTabItemSetting");
            return w;
        }

        private static string[] Records(Form form, int column)
        {
            // Each cell is cast to string, so the column must hold strings or nulls.
            return TabsWindow.Field<DataGridView>(form, "dataGridRecords").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[column].Value).ToArray();
        }

        [Fact]
        public void SettingsButton_EditsAndSavesParameters_OffersRestart_MoreSettingsOpensApplicationSettings()
        {
            using (TabsWindow w = OpenOnSettingsTab())
            using (Steps steps = new Steps())
            {
                DialogWatcher watcher = w.Watcher;
                // No declines the restart prompt, so the run goes on, and the saved file records
                // ReStartEnable as false.
                watcher.Answer = DialogResult.No;
                MainForm form = w.Form;
                steps.Then<ParametersSettingsForm>(settings =>
                {
                    // Sets the value through TypeDescriptor, the way the property grid does.
                    // Raising the grid's change event with L01 as the old value makes saving see a
                    // change, so it asks about a restart.
                    TypeDescriptor.GetProperties(Program.ParSettings)["LineCode"].SetValue(Program.ParSettings, "L09");
                    Steps.Raise(TabsWindow.Field<PropertyGrid>(settings, "propertyGrid"), "OnPropertyValueChanged", new PropertyValueChangedEventArgs(null, "L01"));
                    TabsWindow.Field<Button>(settings, "buttonSave").PerformClick();
                });
                steps.Then<ApplicationSettingsForm>(app => app.Close());
                TabsWindow.Field<Button>(form, "dButtonSetting").PerformClick();
                TabsWindow.Field<ToolStripMenuItem>(form, "tsmiMoreSettings").PerformClick();
                // Gives the window opened from the More menu time to open and be closed by its
                // step before the checks.
                TabsWindow.Pump(300);

                Assert.True(steps.Done);
                Assert.Equal(new[] { "系统检测到您更改了设备参数，这些参数重启后生效，请问是否重启软件？" }, watcher.Messages);
                JObject saved = JObject.Parse(File.ReadAllText(Path.Combine(Program.PersonalFolder, "ParametersConfig.json")));
                Assert.Equal("L09", (string)saved["LineCode"]);
                Assert.False((bool)saved["ReStartEnable"]);
            }
        }

        [Fact]
        public void SettingManager_SavesExportsImportsAndResets()
        {
            // A fresh folder under the temp path keeps this test's settings files apart from other
            // runs.
            Program.PersonalFolder = Path.Combine(Path.GetTempPath(), "MasterRoutine.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Program.PersonalFolder);
            SettingManager.LoadAllSettings();
            Program.AppSettings.MainFormName = "导出前";
            SettingManager.SaveAllSettings();
            string zip = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");
            // The exported zip holds the name saved just before export.
            Assert.True(SettingManager.Export(zip, true));

            Program.AppSettings.MainFormName = "导出后";
            SettingManager.SaveAllSettings();
            // The name is changed and saved after the export, so the import must bring back the
            // exported value.
            Assert.True(SettingManager.Import(zip));
            SettingManager.LoadAllSettings();
            Assert.Equal("导出前", Program.AppSettings.MainFormName);

            // Reset puts back the default main form name.
            SettingManager.ResetSettings();
            Assert.Equal("生产线追溯系统", Program.AppSettings.MainFormName);
        }

        [Fact]
        public void SettingButtons_OpenCameraLoginAndTheManagersWithTheirRecords()
        {
            string[] users = null, products = null, teams = null;
            using (TabsWindow w = OpenOnSettingsTab())
            using (Steps steps = new Steps())
            {
                DialogWatcher watcher = w.Watcher;
                MainForm form = w.Form;
                // The chain order must match the button order below, since each click opens one
                // form and its step closes it. Team records are read from column 1; users and
                // products from column 0.
                steps.Then<CameraForm>(f => f.Close())
                    .Then<LoginForm>(f => f.Close())
                    .Then<UserManageForm>(f => { users = Records(f, 0); f.Close(); })
                    .Then<ProductManagerForm>(f => { products = Records(f, 0); f.Close(); })
                    .Then<TeamManagerForm>(f => { teams = Records(f, 1); f.Close(); });
                foreach (string button in new[] { "dButtonCamera", "dButtonInterface", "dButtonUserMeter", "dButtonProductMeter", "dButtonTeamMeter" })
                {
                    TabsWindow.Field<Button>(form, button).PerformClick();
                }

                Assert.True(steps.Done);
                Assert.Null(steps.Error);
                Assert.Empty(watcher.Messages);
            }
            // The user grid is empty; products and teams come back in grid order.
            Assert.Empty(users);
            Assert.Equal(new[] { "P001", "P002" }, products);
            Assert.Equal(new[] { "早班", "晚班" }, teams);
        }
    }
}
