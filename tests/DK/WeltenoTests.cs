/*
 * Drives the static InterfaceDockingWelteno calls against the shared platform server at
 * Platform.Url. Each answer is checked through the call's return value and info text, and once
 * through the record the server holds. The main test is one ordered story: reference downloads,
 * order upload and lookup, code verification and upload, box packing, the repeat check, then
 * replace, delete and completion. Each step depends on the codes the step before it left on the
 * server. The other tests check that refusals carry the platform's own message in info and that an
 * unreachable address gives null instead of an exception.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Traceability;
using Traceability.DK;
using Xunit;
using static Traceability.DK.InterfaceDockingWelteno;

namespace DK.Tests
{
    /// <summary>
    /// Placing the class in the named xUnit collection runs its tests one after another with any
    /// other class in that collection, so the server's held codes are not changed midway through
    /// the story.
    /// </summary>
    [Collection("platform")]
    public class WeltenoTests
    {
        /// <summary>
        /// Builds a level-1 code upload for order WO-3001 by default; an empty parent means the
        /// code is not packed yet, and orderNo is overridden only to name an order the platform
        /// does not know.
        /// </summary>
        private static UploadQrCodeCmd Code(string qrcode, string parent = "", string orderNo = "WO-3001")
            => new UploadQrCodeCmd { orderno = orderNo, batchno = "B3001", product_code = "P002", qrcode = qrcode, packing_unit_levle = 1, child_relation = 1, parent_qrcode = parent, create_user = "u1", produce_time = "2026-12-15 08:00:00" };

        // Job 1: every InterfaceDockingWelteno call against what the platform holds.
        [Fact]
        public void Connector_downloads_uploads_and_edits_codes()
        {
            string info;
            // The expected counts (three products, child quantities 3 then 1, one team for T02)
            // are whatever the platform server is seeded with, so changing its seed data means
            // changing these numbers.
            Assert.Equal(3, DownloadProducts(Platform.Url, "", out info).Length);
            Assert.Equal(new[] { 3, 1 }, DownloadProductRelations(Platform.Url, "P001", out info).Select(r => r.child_quantity));
            Assert.Equal("晚班", DownloadTeams(Platform.Url, "T02", out info).Single().name);
            Assert.Equal("P001", GetProductCodeByBarcode(Platform.Url, "BX0001", out info));

            // Dates travel as strings; the listed order comes back with plan_date parsed to a
            // DateTime, and product_name filled in from product P002 although the upload never
            // sent it.
            var order = new AddProduceOrderCmd { orderno = "WO-3001", batchno = "B3001", product_code = "P002", line_code = "L01", team_code = "T02", plan_date = "2026-12-15 08:00:00", period_date = "2028-12-15 00:00:00", plan_number = 10, create_user = "u1", is_tblabel = "0" };
            Assert.True(UpLoadOrderInfo(Platform.Url, order, out info), info);
            var listed = DownloadOrders(Platform.Url, "WO-3001", "L01", out info).Single();
            Assert.Equal("Zinc Tablet", listed.product_name);
            Assert.Equal(new DateTime(2026, 12, 15, 8, 0, 0), listed.plan_date);
            Assert.Equal(10, SelectOrderInfo(Platform.Url, "WO-3001", "B3001", "P002", out info).plan_number);

            // Verification passes here only because Z-0001 and Z-0002 are not held yet; after the
            // upload, verifying Z-0001 again fails.
            Assert.True(Verifyqrcode(Platform.Url, new[] { Code("Z-0001"), Code("Z-0002") }, out object data, out info), info);
            Assert.True(UpLoadProduction(Platform.Url, new[] { Code("Z-0001"), Code("Z-0002") }, out data, out info), info);
            // The box carries its children in qrcode_property_list instead of separate level-1
            // commands with parent_qrcode, so Z-0003 and Z-0004 arrive already packed under Z-BOX,
            // as the level-2 lookup shows.
            var box = new UploadQrCodeintegralityCmd { orderno = "WO-3001", batchno = "B3001", product_code = "P002", qrcode = "Z-BOX", packing_unit_levle = 2, status = 1, create_user = "u1", produce_time = "2026-12-15 08:00:00",
                qrcode_property_list = new[] { "Z-0003", "Z-0004" }.Select(c => new QrCodeProperty { qrcode = c, status = 0, produce_time = "2026-12-15 08:00:00" }).ToList() };
            Assert.True(UpLoadProduction(Platform.Url, box, out data, out info), info);
            Assert.Equal(new[] { "Z-0003", "Z-0004" }, Getqrcode(Platform.Url, "Z-BOX", 2, out info).Select(c => c.qrcode));

            // For a code already uploaded the check returns false, and data then holds a JSON list
            // naming the order that already has the code, read back through data.ToString().
            Assert.False(Verifyqrcode(Platform.Url, new[] { Code("Z-0001") }, out data, out info));
            Assert.Equal("WO-3001", JsonConvert.DeserializeObject<DistinctQrCodeVo[]>(data.ToString()).Single().distinct_orderno);

            // Replacing Z-0003 with Z-0005 carries over the parent link: the server's held record
            // for Z-0005 names Z-BOX, and a level-3 lookup of Z-0003 now yields null instead of an
            // empty array.
            Assert.True(Replaceqrcode(Platform.Url, "Z-0003", "Z-0005", "L01", out info), info);
            Assert.Equal("Z-BOX", JsonConvert.DeserializeObject<dynamic>(Platform.Server.Held("welteno", "Z-0005")).parent_qrcode.ToString());
            Assert.Equal("Z-BOX", Getqrcode(Platform.Url, "Z-0005", 3, out info).Single().qrcode);
            Assert.Null(Getqrcode(Platform.Url, "Z-0003", 3, out info));
            Assert.True(Deleteqrcode(Platform.Url, "Z-BOX", 1, "L01", out info), info);
            Assert.Null(Getqrcode(Platform.Url, "Z-BOX", 1, out info));

            // After completion the order no longer appears in DownloadOrders, which then returns
            // an empty array, not null.
            Assert.True(CompletionOrders(Platform.Url, "WO-3001", "B3001", "P002", 4, 1, 0, 0, out info), info);
            Assert.Empty(DownloadOrders(Platform.Url, "WO-3001", "L01", out info));
        }

        [Fact]
        public void Unknown_or_finished_order_is_refused_with_the_platform_message()
        {
            // For an order number the platform never saw, the call returns false with the server's
            // message copied word for word into info, and SelectOrderInfo returns null.
            Assert.False(CompletionOrders(Platform.Url, "WO-9999", "B9999", "P001", 1, 0, 0, 0, out string info));
            Assert.Equal("工单不存在:WO-9999", info);
            Assert.Null(SelectOrderInfo(Platform.Url, "WO-9999", "B9999", "P001", out info));
            Assert.False(UpLoadProduction(Platform.Url, new[] { Code("Z-9999", "", "WO-9999") }, out object data, out info));
            Assert.Equal("工单不存在:WO-9999", info);
        }

        [Fact]
        public void Unreachable_platform_is_reported_not_thrown()
        {
            // Nothing listens on port 1 of the loopback address, so the connection fails; the call
            // returns null and starts info with its own fixed failure text.
            Assert.Null(DownloadProducts("http://127.0.0.1:1", "", out string info));
            Assert.StartsWith("获取产品列表失败,", info);
        }
    }
}
