/*
 * Covers three partner docking classes, Galvarix, Obbedor and Velvador, against the shared test
 * platform. It checks product listing, packing relations with and without a middle level, a
 * middle-to-small relation whose declared count must match, and a production upload whose key must
 * match. A refused call returns false with the platform's reason in info. Each accepted relation
 * is confirmed by what the test server holds for one of its codes.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Traceability.DK;
using Xunit;
using static Traceability.DK.InterfaceDockingGalvarix;

namespace DK.Tests
{
    [Collection("platform")]
    public class PartnerTests
    {
        // Job 5: Galvarix products, then both relation shapes (with and without a middle level).
        [Fact]
        public void Galvarix_products_and_relations()
        {
            // Only P003 comes back for these arguments.
            Assert.Equal(new[] { "P003" }, GetProducts(Platform.Url, 2, 2, out string info).Select(p => p.ProductNO));
            // One big code holds one middle code, which holds two small codes, each with its own
            // password.
            var withMiddle = new List<PackingRelationEntity> { new PackingRelationEntity { BigCode = "G-BIG1", ScaleStr = "1:2:2", FKProductID = 11, ProductNO = "P001",
                MiddleCodeList = new[] { new MiddleCodeEntity { MiddleCode = "G-M1", SmallCodeList = new[] { new SmallCodeEntity { SmallCode = "G-S1", FWPwd = "1111" }, new SmallCodeEntity { SmallCode = "G-S2", FWPwd = "2222" } } } } } };
            Assert.True(PackingRelation(Platform.Url, withMiddle, out info), info);
            Assert.Equal("1箱,4个码", info);
            var smallOnly = new List<SmallPackingRelationEntity> { new SmallPackingRelationEntity { BigCode = "G-BIG2", ScaleStr = "1:1", FKProductID = 12, ProductNO = "P002",
                SmallCodeList = new[] { new SmallCodeEntity { SmallCode = "G-S1", FWPwd = "1111" } } } };
            // G-S1 is already held from the relation above, so this relation is refused. Renaming
            // that code to G-S3 lets the same relation through, with G-BIG2 as its parent.
            Assert.False(PackingRelation(Platform.Url, smallOnly, out info));
            Assert.Equal("码重复:G-S1", info);
            smallOnly[0].SmallCodeList[0].SmallCode = "G-S3";
            Assert.True(PackingRelation(Platform.Url, smallOnly, out info), info);
            Assert.Contains("\"parent\":\"G-BIG2\"", Platform.Server.Held("galvarix", "G-S3"));
        }

        // Job 5: Obbedor middle-to-small relation; the set count must match the small codes.
        [Fact]
        public void Obbedor_relation()
        {
            var entity = new InterfaceDockingObbedor.PackingRelationEntity { MiddleCode = "O-M1", SmallCode = "O-S1,O-S2", Scale = "3" };
            // Scale 3 against two small codes is refused as 3/2; scale 2 matches and is accepted.
            Assert.False(InterfaceDockingObbedor.PackingRelation(Platform.Url, entity, out string info));
            Assert.Equal("套数不符:3/2", info);
            entity.Scale = "2";
            Assert.True(InterfaceDockingObbedor.PackingRelation(Platform.Url, entity, out info), info);
            Assert.Contains("\"parent\":\"O-M1\"", Platform.Server.Held("obbedor", "O-S2"));
        }

        // Job 5: Velvador reports success once the platform took the codes, failure when it refuses them.
        [Fact]
        public void Velvador_upload_reports_the_outcome()
        {
            var data = new InterfaceDockingVelvador.UploadDataEntity { appKey = "VK-LINE-01", produceBatch = "B5001",
                data = new List<InterfaceDockingVelvador.UploadCodeEntity> { new InterfaceDockingVelvador.UploadCodeEntity { productSn = "P001", qrCode = "V-01", produceTime = "2026-12-15 08:00:00" } } };
            // The payload is serialized into jsonStr, so after any change it must be serialized
            // again, as done for the wrong key below.
            var entity = new InterfaceDockingVelvador.RequestEntity { jsonStr = JsonConvert.SerializeObject(data) };
            Assert.True(InterfaceDockingVelvador.UpLoadProduction(Platform.Url, entity, out string info), info);
            Assert.Contains("\"batch\":\"B5001\"", Platform.Server.Held("velvador", "V-01"));
            data.appKey = "VK-WRONG";
            entity.jsonStr = JsonConvert.SerializeObject(data);
            // With an unrecognised appKey the upload is refused, and info starts with the failure
            // prefix.
            Assert.False(InterfaceDockingVelvador.UpLoadProduction(Platform.Url, entity, out info));
            Assert.StartsWith("上传生产数据失败,", info);
        }
    }
}
