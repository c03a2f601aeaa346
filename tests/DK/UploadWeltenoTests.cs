/*
 * Runs the Welteno upload job against a fresh database and the test platform. Each test checks the
 * job's messages, what the platform then holds, and which code rows are marked uploaded. Run
 * subscribes to the job's message and completion events, starts it with B plus the order number as
 * the batch, and returns the messages in order. The cases cover a boxed ratio, a ratio of one, a
 * box refused for a repeated code, unusable ratios and an unknown product.
 */
using System.Linq;
using Traceability;
using Traceability.DK;
using Xunit;

namespace DK.Tests
{
    [Collection("platform")]
    public class UploadWeltenoTests
    {
        private static System.Collections.Generic.List<string> Run(string orderSN, string orderNo, string productCode)
            => Platform.RunJob((m, c) => { DataUploadingWelteno.MessageEvent += m.Invoke; DataUploadingWelteno.CompleteEvent += c.Invoke; },
                () => DataUploadingWelteno.StartHandle(orderSN, orderNo, "B" + orderNo, productCode, DBType.Sqlite, Platform.Url));

        // Job 2, ratio 3:1: the order goes up, then one nested request per box; rows are marked uploaded.
        [Fact]
        public void Uploads_order_and_boxes_and_marks_rows()
        {
            Platform.NewDatabase();
            Platform.LoadProducts();
            Platform.AddOrder("SN-2001", "WO-2001", "P001");
            // Codes come as pairs of item code and box code: CASE-A holds three items and CASE-B
            // two, five rows in all.
            Platform.AddCodes("SN-2001", "WO-2001", "P001", "A-01", "CASE-A", "A-02", "CASE-A", "A-03", "CASE-A", "A-04", "CASE-B", "A-05", "CASE-B");

            var messages = Run("SN-2001", "WO-2001", "P001");

            // The order is uploaded before any box.
            Assert.Contains("工单:WO-2001上传成功..", messages);
            Assert.Contains("箱码:CASE-B 关联数据上传成功.", messages);
            Assert.Equal("数据上传正常结束..", messages.Last());
            // The uploaded order comes back from the platform carrying team T01.
            Assert.Equal("T01", InterfaceDockingWelteno.DownloadOrders(Platform.Url, "WO-2001", "L01", out string info).Single().team_code);
            // Querying CASE-A returns its three item codes in the order they were added.
            Assert.Equal(new[] { "A-01", "A-02", "A-03" }, InterfaceDockingWelteno.Getqrcode(Platform.Url, "CASE-A", 2, out info).Select(c => c.qrcode));
            // All five rows are marked uploaded.
            Assert.Equal(5, new Traceability.BLL.SC_Lv1Lv2Table(DBType.Sqlite).GetNumByOrderSNAndUpLoadState("SN-2001", true));
        }

        // Job 2, ratio 1: item codes go up flat, with no parent.
        [Fact]
        public void Ratio_one_uploads_items_flat()
        {
            Platform.NewDatabase();
            Platform.LoadProducts();
            Platform.AddOrder("SN-2002", "WO-2002", "P002");
            // Empty box codes, since items under ratio 1 have no parent.
            Platform.AddCodes("SN-2002", "WO-2002", "P002", "S-01", "", "S-02", "");

            var messages = Run("SN-2002", "WO-2002", "P002");

            // The trailing 2 matches the two codes sent in the first upload.
            Assert.Contains("第1次数据上传成功..2", messages);
            var held = InterfaceDockingWelteno.Getqrcode(Platform.Url, "S-02", 1, out string info).Single();
            // A code sent flat is held at packing level 1.
            Assert.Equal("1", held.packing_unit_levle);
            Assert.Equal(2, new Traceability.BLL.SC_Lv1Lv2Table(DBType.Sqlite).GetNumByOrderSNAndUpLoadState("SN-2002", true));
        }

        // A box holding a code the platform already has is refused and its rows stay pending; the other box goes up.
        [Fact]
        public void Box_with_a_repeated_code_stays_pending()
        {
            Platform.NewDatabase();
            Platform.LoadProducts();
            Platform.AddOrder("SN-2003", "WO-2003", "P001");
            Platform.AddCodes("SN-2003", "WO-2003", "P001", "BX0001", "CASE-C", "C-02", "CASE-C", "D-01", "CASE-D");

            var messages = Run("SN-2003", "WO-2003", "P001");

            // The platform already ties BX0001 to CS0001, so the whole of CASE-C is refused while
            // CASE-D goes up.
            Assert.Contains("箱[CASE-C]中的盒[BX0001]出现重复,服务器上此盒已关联的箱码为:CS0001", messages);
            Assert.Contains("箱码:CASE-D 关联数据上传成功.", messages);
            var table = new Traceability.BLL.SC_Lv1Lv2Table(DBType.Sqlite);
            // Both CASE-C rows, BX0001 and C-02, stay pending.
            Assert.Equal(2, table.GetNumByOrderSNAndUpLoadState("SN-2003", false));
            // C-02 never reached the platform, because its whole box was refused.
            Assert.Null(Platform.Server.Held("welteno", "C-02"));
        }

        // A ratio with a zero or non-numeric part, or none at all, ends the job with its message.
        [Theory]
        [InlineData("6:0")]
        [InlineData("6:x")]
        [InlineData(null)]
        public void Unusable_ratio_ends_the_job(string ratio)
        {
            Platform.NewDatabase();
            Platform.AddProduct("P-R", ratio);
            Platform.AddOrder("SN-2005", "WO-2005", "P-R");

            var messages = Run("SN-2005", "WO-2005", "P-R");

            // A null ratio adds nothing to the message, which leaves the bare prefix.
            Assert.Equal(new[] { "产品包装比例不对." + ratio, "数据上传异常结束.." }, messages);
        }

        [Fact]
        public void Unknown_product_ends_the_job()
        {
            Platform.NewDatabase();
            Platform.LoadProducts();
            Platform.AddOrder("SN-2004", "WO-2004", "P404");

            var messages = Run("SN-2004", "WO-2004", "P404");

            // P404 is not among the loaded products, so the job stops before any upload.
            Assert.Equal(new[] { "系统中不存在此产品.P404", "数据上传异常结束.." }, messages);
        }
    }
}
