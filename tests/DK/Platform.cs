using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Traceability;
using Traceability.DK;
using Traceability.Reference;
using Xunit;

namespace DK.Tests
{
    /// <summary>
    /// The stand-in server, started once in-process on a free port, and a fresh SQLite file per
    /// test. The 004 uploaders keep static state, so all tests run in one collection.
    /// </summary>
    public class Platform : IDisposable
    {
        public static readonly TraceServer.TraceServer Server = StartServer();

        public static string Url => Server.Url;

        private static TraceServer.TraceServer StartServer()
        {
            var server = new TraceServer.TraceServer();
            server.Start(0);
            return server;
        }

        /// <summary>
        /// Points the data layer at a new database file.
        /// </summary>
        public static void NewDatabase()
        {
            var path = Path.Combine(Path.GetTempPath(), "dk-tests", Guid.NewGuid().ToString("N") + ".db");
            InitialData.InitialSQLite(path);
        }

        /// <summary>
        /// Fills ProductManager from the platform the way the main window does: products, then the
        /// first relation's child_quantity as "n:1".
        /// </summary>
        public static void LoadProducts()
        {
            ProductManager.DownLoadDataEvent -= Download;
            ProductManager.DownLoadDataEvent += Download;
            ProductManager.Initialization(init_table: true, only_clear: false, create_entity: false);
        }

        private static void Download(string content, out List<ProductInfo> list)
        {
            list = new List<ProductInfo>();
            foreach (var p in InterfaceDockingWelteno.DownloadProducts(Url, "", out string info))
            {
                var relations = InterfaceDockingWelteno.DownloadProductRelations(Url, p.code, out info);
                list.Add(new ProductInfo { Id = p.code, Name = p.name, RelationPackages = $"{relations[0].child_quantity}:1", PackageSize = "", Description = p.serial_number });
            }
        }

        /// <summary>
        /// Adds one product with this packing ratio to ProductManager, as a download would.
        /// </summary>
        public static void AddProduct(string id, string ratio)
        {
            ProductManager.DownLoadDataEventHandler one = (string content, out List<ProductInfo> list) => list = new List<ProductInfo> { new ProductInfo { Id = id, Name = id, RelationPackages = ratio } };
            ProductManager.DownLoadDataEvent -= Download;
            ProductManager.DownLoadDataEvent += one;
            ProductManager.Initialization(init_table: false, only_clear: false, create_entity: false);
            ProductManager.DownLoadDataEvent -= one;
        }

        public static void AddOrder(string orderSN, string orderNo, string productCode)
        {
            new Traceability.BLL.GD_WorkOrder(DBType.Sqlite).Add(new Traceability.Model.GD_WorkOrder
            {
                OrderSN = orderSN, OrderNo = orderNo, BatchNo = "B" + orderNo, ProductCode = productCode, ProductName = "", PackingRatio = "",
                CreationDate = DateTime.Now, ProduceDate = DateTime.Today, ExpiredDate = DateTime.Today.AddYears(2), PlanNumber = 6,
                LineCode = "L01", TeamCode = "T01", OtherAttribute = "op1", CompanyCode = "", FactoryCode = "", ShopCode = ""
            });
        }

        /// <summary>
        /// Packed rows: each pair is (item code, box code).
        /// </summary>
        public static void AddCodes(string orderSN, string orderNo, string productCode, params string[] pairs)
        {
            var table = new Traceability.BLL.SC_Lv1Lv2Table(DBType.Sqlite);
            for (int i = 0; i < pairs.Length; i += 2)
                table.Add(new Traceability.Model.SC_Lv1Lv2Table
                {
                    Lv1Code = pairs[i], Lv2Code = pairs[i + 1], OrderSN = orderSN, OrderNo = orderNo, BatchNo = "B" + orderNo, ProductCode = productCode,
                    CodeDate = DateTime.Now, ProduceDate = DateTime.Today, ExpiredDate = DateTime.Today.AddYears(2), OtherAttribute = "op1"
                });
        }

        /// <summary>
        /// Runs a StartHandle and collects its messages until its complete event.
        /// </summary>
        public static List<string> RunJob(Action<Action<string>, Action<string>> subscribe, Action start)
        {
            var messages = new List<string>();
            var done = new ManualResetEvent(false);
            subscribe(m => { lock (messages) messages.Add(m); }, m => { lock (messages) messages.Add(m); done.Set(); });
            start();
            Assert.True(done.WaitOne(30000), "no complete event: " + string.Join(" | ", messages));
            return messages;
        }

        public void Dispose() { }
    }

    [CollectionDefinition("platform")]
    public class PlatformCollection : ICollectionFixture<Platform> { }
}
