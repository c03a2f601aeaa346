/*
 * Takes the census tab through an order's life. Refresh shows one grid row for SN1 with a 3:1
 * packing and two boxes of three codes each. Census logs the link count. Closing the order is
 * refused while rows are not yet uploaded, and again while the form is running. Upload sends the
 * rows to the stub, and a final close succeeds, makes a second backup and removes the order from
 * the grid.
 */
using DSkin.Controls;
using MasterRoutine;
using System.IO;
using System.Linq;
using Xunit;

namespace App.Tests
{
    public class TabsStatisticsTests
    {
        [Fact]
        public void Statistics_RefreshCensusUploadAndClose()
        {
            using (TabsWindow w = new TabsWindow())
            {
                TabsWindow.AddOrder("SN1", "WO-1001", "B1001", "P001", "3:1", false,
                    new[] { "CS9001", "BX9001", "BX9002", "BX9003" }, new[] { "CS9002", "BX9004", "BX9005", "BX9006" });
                w.Tab("dTabItemCensus");
                DSkinGridList grid = w.Get<DSkinGridList>("dGridListOrder");

                w.Click("dButtonRefresh");
                DSkinGridListRow row = grid.Rows.Single();
                // Six codes in two boxes, with the three counts after them still zero before any
                // upload.
                Assert.Equal(new object[] { "SN1", "WO-1001", "B1001", "P001", "Vitamin C 100", "3:1", 6, 2, 0, 0, 0 }, row.Cells.Select(c => c.Value).ToArray());

                grid.SelectedItem = row;
                w.Click("dButtonCensus");
                Assert.Contains("关联数：2", w.Logged().Last());
                w.Click("dButtonSorting");
                Assert.Contains("本地还存在未上传的生产数据，暂时不能结束！", w.Watcher.Messages);

                w.Click("dButtonUploading");
                // Upload runs in the background with its button disabled until it ends, so the
                // test polls for up to 15 seconds.
                Assert.True(TabsWindow.Pump(15000, () => w.Get<System.Windows.Forms.Button>("dButtonUploading").Enabled));
                Assert.Contains("WO-1001", w.Server.Held("welteno", "BX9005"));
                Assert.Contains("关联数据上传完成..", w.Logged());
                // From the seventh cell on: 6, 2, 0, and then 6 and 2 in the two counts that were
                // zero before.
                Assert.Equal(new object[] { 6, 2, 0, 6, 2 }, grid.Rows.Single().Cells.Skip(6).Select(c => c.Value).ToArray());

                grid.SelectedItem = grid.Rows.Single();
                // While RunningState is true the close is refused, and it is set back to false for
                // the real close.
                w.Form.RunningState = true;
                w.Click("dButtonSorting");
                Assert.Contains("请停止运行，在操作！", w.Watcher.Messages);
                w.Form.RunningState = false;
                w.Click("dButtonSorting");

                Assert.Contains("请确认进行工单结束操作？", w.Watcher.Messages);
                Assert.Contains("工单:WO-1001;批次:B1001 结束成功！", w.Logged());
                // One backup before the upload, one before closing.
                Assert.Equal(2, Directory.GetFiles(SettingManager.BackupFolder, "SN1-*.zip").Length);
                w.Click("dButtonRefresh");
                Assert.Empty(grid.Rows);
            }
        }
    }
}
