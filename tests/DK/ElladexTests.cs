/*
 * Checks the Elladex docking calls against the shared test platform, and the Elladex upload job's
 * fallback from one batch to single codes. Every call returns success and gives the platform's
 * reply through info, which each success check uses as its failure message. The Collection
 * attribute groups this class with the other platform tests, so xUnit runs them one at a time over
 * the shared platform state. Inside the first test the calls change that state step by step, so
 * their order matters.
 */
using System.Linq;
using Traceability;
using Traceability.DK;
using Xunit;
using static Traceability.DK.InterfaceDockingElladex;

namespace DK.Tests
{
    [Collection("platform")]
    public class ElladexTests
    {
        // Job 3: the Elladex calls, each answered from the purchase order the platform holds.
        [Fact]
        public void Purchase_calls_gather_untie_and_store()
        {
            string info;
            Assert.True(GetWarehouse(Platform.Url, out WarehouseData[] warehouses, out info), info);
            Assert.Equal("S01", warehouses.Single().siteCode);
            // Purchase order PO-01 lists two commodities, SKU-VC before SKU-ZN.
            Assert.True(FindAll(Platform.Url, new FindAllEntity { page = 0, size = 10, purchaseCode = "PO-01" }, out FindAllData all, out info), info);
            Assert.Equal(new[] { "SKU-VC", "SKU-ZN" }, all.content.Select(c => c.commodityBarCode));
            Assert.True(GetWms(Platform.Url, new WMSEntity { siteCode = "S01", WMSPurchase = "PO-01" }, out WMSData wms, out info), info);
            Assert.Equal("Vitamin C 100", wms.goodsName);
            Assert.True(Product(Platform.Url, new ProductEntity { WMSPurchase = "PO-01", productSku = "SKU-VC" }, out ProductData product, out info), info);
            Assert.Equal(100, product.purchaseCount);

            // A code passes CheckFwm until it is gathered. After NewGather takes FW-01 and FW-02,
            // the same check fails.
            Assert.True(CheckFwm(Platform.Url, new CheckFwmEntity { fwCode = "FW-01" }, out info), info);
            Assert.True(NewGather(Platform.Url, new NewGatherEntity { WMSPurchase = "PO-01", productSku = "SKU-VC", fwmS = "FW-01,FW-02" }, out info), info);
            Assert.False(CheckFwm(Platform.Url, new CheckFwmEntity { fwCode = "FW-01" }, out info));
            Assert.True(FindBySku(Platform.Url, new FindBySkuEntity { siteCode = "S01", WMSPurchase = "PO-01", sku = "SKU-VC" }, out int count, out info), info);
            // FindBySku counts the two codes just gathered for SKU-VC. Deetails must report the
            // same count as the first row's collection number.
            Assert.Equal(2, count);
            Assert.True(Deetails(Platform.Url, new DeetailsEntity { page = 0, size = 10, WMSPurchase = "PO-01" }, out DeetailsData details, out info), info);
            Assert.Equal(new[] { "SKU-VC", "SKU-ZN" }, details.content.Select(c => c.productCode));
            Assert.Equal(count, details.content[0].collectionNumber);
            // FW-02 is now traced back to PO-01 as the only collection holding it.
            Assert.True(Collection(Platform.Url, new CollectionEntity { page = "0", size = "10", barCode = "FW-02" }, out CollectionData collected, out info), info);
            Assert.Equal("PO-01", collected.content.Single().purchaseCode);

            // Untying FW-02 succeeds once; a second untie of the same code is refused.
            Assert.True(Untie(Platform.Url, new UntieEntity { purchaseCode = "PO-01", barCode = "FW-02" }, out info), info);
            Assert.False(Untie(Platform.Url, new UntieEntity { purchaseCode = "PO-01", barCode = "FW-02" }, out info));
            Assert.True(Storage(Platform.Url, new StorageEntity { siteCode = "S01", WMSPurchase = "PO-01", productSku = "SKU-VC" }, out info), info);
            // After Storage the first row's status is expected to be 1. If FindAll fails, the
            // expression yields -1 and the check fails.
            Assert.Equal(1, FindAll(Platform.Url, new FindAllEntity { page = 0, size = 1, purchaseCode = "PO-01" }, out all, out info) ? all.content[0].status : -1);
        }

        [Fact]
        public void Unknown_purchase_order_gives_the_platform_message()
        {
            // An unknown order gives false, a null result, and the platform message naming PO-99.
            Assert.False(GetWms(Platform.Url, new WMSEntity { siteCode = "S01", WMSPurchase = "PO-99" }, out WMSData wms, out string info));
            Assert.Null(wms);
            Assert.Equal("采购单不存在:PO-99", info);
        }

        // Job 3: DataUploadingElladex sends the box codes in one batch; a refused batch is retried code by code.
        [Fact]
        public void Upload_falls_back_to_single_codes_when_the_batch_is_refused()
        {
            // A fresh database, so only the three codes added here are counted.
            Platform.NewDatabase();
            // Adds three codes for SKU-ZN under PO-01, one more than the 2 named in the refusal
            // message.
            Platform.AddCodes("SN-3001", "PO-01", "SKU-ZN", "i1", "ZN-01", "i2", "ZN-02", "i3", "ZN-03");

            var messages = Platform.RunJob((m, c) => { DataUploadingElladex.MessageEvent += m.Invoke; DataUploadingElladex.CompleteEvent += c.Invoke; },
                () => DataUploadingElladex.StartHandle("SN-3001", "PO-01", "", "SKU-ZN", DBType.Sqlite, Platform.Url));

            // The batch of three is refused, then the codes go up one at a time. ZN-02 is accepted
            // and ZN-03 is refused, so exactly one row stays not uploaded.
            Assert.Contains("第1次数据上传失败.采集数量超出采购数量:2", messages);
            Assert.Contains("追溯码 ZN-02上传成功.", messages);
            Assert.Contains("追溯码 ZN-03上传失败.采集数量超出采购数量:2", messages);
            // The job still ends normally even though one code was refused.
            Assert.Equal("数据上传正常结束..", messages.Last());
            Assert.Equal(1, new Traceability.BLL.SC_Lv1Lv2Table(DBType.Sqlite).GetNumByOrderSNAndUpLoadState("SN-3001", false));
        }
    }
}
