/*
 * Covers the Alnenor315 and Eldeto docking calls, which synchronise agents and products and send
 * packing relations. It also runs the Alnenor315 upload job, both with a usable order and with a
 * packing ratio it cannot use. The upload tests rebuild the database first. They then check the
 * messages RunJob gathered and what the test server holds under each platform name.
 */
using System.Linq;
using Traceability;
using Traceability.DK;
using Xunit;

namespace DK.Tests
{
    [Collection("platform")]
    public class LogisticsTests
    {
        // Job 4: both PHP-style platforms; their \u escaped replies come back as readable text.
        [Fact]
        public void Alnenor315_and_Eldeto_synchronize_and_take_relations()
        {
            Assert.True(InterfaceDockingAlnenor315.SynchronizeData(Platform.Url, out var agents, out var products, out string info), info);
            Assert.Equal("华东代理", agents.Single().name);
            Assert.Equal("维C片", products.Single().title);
            Assert.True(InterfaceDockingEldeto.SynchronizeData(Platform.Url, out var eAgents, out var eProducts, out info), info);
            Assert.Equal("T01", eAgents.Single().id);

            // Two codes with num 2 agree, so the first relation is accepted. Sending the same
            // codes again is refused as duplicates.
            var entity = new InterfaceDockingAlnenor315.PackingRelationEntity { code = "L-01,L-02", proid = "P001", ddno = "WO-4001", shdlid = "T01", num = "2" };
            Assert.True(InterfaceDockingAlnenor315.PackingRelation(Platform.Url, entity, out info), info);
            Assert.Equal("成功关联2个防伪码", info);
            Assert.False(InterfaceDockingAlnenor315.PackingRelation(Platform.Url, entity, out info));
            Assert.Equal("码重复:L-01,L-02", info);

            var eEntity = new InterfaceDockingEldeto.PackingRelationEntity { code = "L-01", proid = "P001", ddno = "WO-4001", shdlid = "T01", num = "2" };
            // Eldeto checks num against the code count: num 2 with one code is refused as 2/1, and
            // num 1 is accepted.
            Assert.False(InterfaceDockingEldeto.PackingRelation(Platform.Url, eEntity, out info));
            Assert.Equal("数量不符:2/1 fail", info);
            eEntity.num = "1";
            Assert.True(InterfaceDockingEldeto.PackingRelation(Platform.Url, eEntity, out info), info);
            Assert.Equal("成功关联1个防伪码 ok", info);
        }

        // Job 4: DataUploadingAlnenor315 sends the order's item codes to Alnenor315, with the order's team as agent.
        [Fact]
        public void Alnenor315_upload_goes_to_its_own_platform()
        {
            Platform.NewDatabase();
            Platform.LoadProducts();
            Platform.AddOrder("SN-4002", "WO-4002", "P001");
            // Codes come as pairs of item code and box code; all three items share box MC-1.
            Platform.AddCodes("SN-4002", "WO-4002", "P001", "M-01", "MC-1", "M-02", "MC-1", "M-03", "MC-1");

            var messages = Platform.RunJob((m, c) => { DataUploadingAlnenor315.MessageEvent += m.Invoke; DataUploadingAlnenor315.CompleteEvent += c.Invoke; },
                () => DataUploadingAlnenor315.StartHandle("SN-4002", "WO-4002", "BWO-4002", "P001", DBType.Sqlite, Platform.Url));

            Assert.Contains("第1数据上传成功..", messages);
            // The item codes reach alnenor315 tagged with the order number, and nothing is held
            // for eldeto.
            Assert.Contains("\"ddno\":\"WO-4002\"", Platform.Server.Held("alnenor315", "M-03"));
            Assert.Null(Platform.Server.Held("eldeto", "M-03"));
            // All three code rows are marked uploaded.
            Assert.Equal(3, new Traceability.BLL.SC_Lv1Lv2Table(DBType.Sqlite).GetNumByOrderSNAndUpLoadState("SN-4002", true));
        }

        [Theory]
        [InlineData("6:0")]
        [InlineData(null)]
        public void Alnenor315_unusable_ratio_ends_the_job(string ratio)
        {
            Platform.NewDatabase();
            // The ratio is stored as given: zero in one part, or null.
            Platform.AddProduct("P-R", ratio);

            var messages = Platform.RunJob((m, c) => { DataUploadingAlnenor315.MessageEvent += m.Invoke; DataUploadingAlnenor315.CompleteEvent += c.Invoke; },
                () => DataUploadingAlnenor315.StartHandle("SN-4003", "WO-4003", "BWO-4003", "P-R", DBType.Sqlite, Platform.Url));

            // For a null ratio the concatenation adds nothing, so the first message is the bare
            // prefix. For 6:0 the ratio text is appended.
            Assert.Equal(new[] { "产品包装比例不对." + ratio, "数据上传异常结束.." }, messages);
        }
    }
}
