/*
 * Runs the query tab by code, by box and by order. Each grid row is read as its first two cells
 * joined by a slash. The test then exports the grid to CSV in a chosen folder and checks that an
 * empty query code is refused. Before that it checks that the export button lies inside the
 * options panel.
 */
using DSkin.Controls;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace App.Tests
{
    public class TabsQueryTests
    {
        private static string[] Query(TabsWindow w, int type, string code)
        {
            w.Get<DSkinComboBox>("dComboBoxQueryType").SelectedIndex = type;
            w.Get<DSkinTextBox>("dTextBoxQueryData").Text = code;
            w.Click("dButtonQuery");
            // Rows come back as code/box, for example "BX9003/CS9002".
            return w.Get<DSkinGridList>("dGridListQuery").Rows.Select(r => r.Cells[0].Value + "/" + r.Cells[1].Value).ToArray();
        }

        [Fact]
        public void Query_ByItemBoxAndOrder_ExportsCsv_EmptyCodeRefused()
        {
            using (TabsWindow w = new TabsWindow())
            {
                TabsWindow.AddOrder("SN1", "WO-1001", "B1001", "P001", "2:1", true, new[] { "CS9001", "BX9001", "BX9002" }, new[] { "CS9002", "BX9003", "BX9004" });
                w.Tab("dTabItemQuery");
                // At the designed window size the export button lies within the options panel.
                Assert.True(w.Get<Control>("dPanelQueryOptions").ClientRectangle.Contains(w.Get<Control>("dButtonExport").Bounds));

                // Type 0 with a code gives its single row, type 1 with box CS9001 gives that box's
                // two rows, and type 2 with the order number gives all four.
                Assert.Equal(new[] { "BX9003/CS9002" }, Query(w, 0, "BX9003"));
                Assert.Equal(new[] { "BX9001/CS9001", "BX9002/CS9001" }, Query(w, 1, "CS9001"));
                Assert.Equal(4, Query(w, 2, "WO-1001").Length);

                string folder = Path.Combine(MasterRoutine.Program.PersonalFolder, "export");
                Directory.CreateDirectory(folder);
                w.Choose(folder);
                w.Click("dButtonExport");
                string csv = Directory.GetFiles(folder, "*.csv").Single();
                // The file has one more line than the four rows of the last query, and it contains
                // BX9004 from the second box.
                Assert.Equal(5, File.ReadAllLines(csv).Length);
                Assert.Contains("BX9004", File.ReadAllText(csv));

                // The empty query is the only action in this test that shows a message.
                Query(w, 0, "");
                Assert.Equal(new[] { "请输入查询内容！" }, w.Watcher.Messages);
            }
        }
    }
}
