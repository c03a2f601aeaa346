/*
 * Tests the SQLite data layer end to end, each on a database built in a fresh temp folder. The
 * constructor points SmartNet.Helpers.AppDataPath at that folder and creates db/Data.db with
 * InitialData.InitialSQLite. The BLL, DAL and BulkDataHandle calls that follow are given only a
 * DBType, never a path. Small builders fill the models with order SN1/NO1, batch B1 and product
 * P1, so counts and lookups by order reach the same rows. The later theories reach each table's
 * DAL and model types by reflection and dynamic binding, so one test body covers every table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Traceability;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Data.Tests
{
    /// <summary>
    /// Jobs 1-7 of the data layer (part 003), each on a fresh database in a temp folder.
    /// </summary>
    public class DataTests : IDisposable
    {
        /// <summary>
        /// Unique for each instance, so no test ever sees another's database; Dispose removes
        /// everything under it.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "trace-" + Guid.NewGuid().ToString("N"));
        private readonly string dbPath;

        public DataTests()
        {
            // Set before the database is created; the calls below receive no path, so they rely on
            // the location fixed here and by InitialSQLite.
            SmartNet.Helpers.AppDataPath = folder;
            dbPath = Path.Combine(folder, "db", "Data.db");
            InitialData.InitialSQLite(dbPath);
        }

        public void Dispose()
        {
            // No existence check is needed here, unlike in CodeTests, because the constructor has
            // already created the database file and therefore the folder.
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Only OrderSN and OrderNo vary, so two orders made here differ in those keys alone.
        /// </summary>
        private static Traceability.Model.GD_WorkOrder Order(string sn, string no)
        {
            return new Traceability.Model.GD_WorkOrder { OrderSN = sn, OrderNo = no, BatchNo = "B1", ProductCode = "P1", ProductName = "Salt", PackingRatio = "10:1", CreationDate = DateTime.Now, ProduceDate = DateTime.Today, ExpiredDate = DateTime.Today.AddYears(1) };
        }

        /// <summary>
        /// daysAgo moves CodeDate into the past and uploaded sets UpLoadState, which are the two
        /// conditions the age purge looks at.
        /// </summary>
        private static Traceability.Model.SC_Lv1Lv2Table Lv12(string lv1, string lv2, bool uploaded = false, int daysAgo = 0)
        {
            return new Traceability.Model.SC_Lv1Lv2Table { Lv1Code = lv1, Lv2Code = lv2, OrderSN = "SN1", OrderNo = "NO1", BatchNo = "B1", ProductCode = "P1", CodeDate = DateTime.Now.AddDays(-daysAgo), ProduceDate = DateTime.Today, ExpiredDate = DateTime.Today.AddYears(1), UpLoadState = uploaded };
        }

        private static Traceability.Model.SC_Lv2Lv3Table Lv23(string lv2, string lv3)
        {
            return new Traceability.Model.SC_Lv2Lv3Table { Lv2Code = lv2, Lv3Code = lv3, OrderSN = "SN1", OrderNo = "NO1", BatchNo = "B1", ProductCode = "P1", CodeDate = DateTime.Now, ProduceDate = DateTime.Today, ExpiredDate = DateTime.Today.AddYears(1) };
        }

        [Fact]
        public void Job1_InitialSQLite_CreatesFileWithEightTables()
        {
            Assert.True(File.Exists(dbPath));
            // Counts every table in sqlite_master; adding a table to the schema changes the
            // expected eight.
            Assert.Equal(8, Convert.ToInt32(DbHelperSQLite.GetSingle("select count(*) from sqlite_master where type='table'")));
            Assert.True(InitialData.IniState());
        }

        [Fact]
        public void Job2_WorkOrdersAndOrderFields()
        {
            var orders = new Traceability.BLL.GD_WorkOrder(DBType.Sqlite);
            Assert.True(orders.Add(Order("SN1", "NO1")));
            Assert.True(orders.Add(Order("SN2", "NO2")));
            // The GetNumBy methods return counts of matching rows, so 1 here means exactly one
            // order with that key.
            Assert.Equal(1, orders.GetNumByOrderSN("SN1"));
            Assert.Equal(1, orders.GetNumByOrderNo("NO2"));
            Assert.Equal(2, orders.GetModelList("").Count);

            // The where text is passed through as SQL, including its own leading space.
            var order = orders.GetCodeModels_FromStrWhere(" OrderSN='SN1'");
            Assert.Equal("Salt", order.ProductName);
            Assert.Equal(DateTime.Today, order.ProduceDate);
            order.OrderNo = "NO1-B";
            // The listed fields are the match key: OrderSN finds the row and the other fields,
            // including the changed OrderNo, are written, which the count under NO1-B then shows.
            Assert.True(orders.UpdateModelByField(order, new[] { "OrderSN" }));
            Assert.Equal(1, orders.GetNumByOrderNo("NO1-B"));

            Assert.True(orders.DeleteByOrderSN("SN1"));
            Assert.Equal(0, orders.GetNumByOrderSN("SN1"));
            // Compacts the file after the delete; it reports success as a bool like the other
            // calls.
            Assert.True(orders.VacuumDB());

            var fields = new Traceability.BLL.GD_OrderField(DBType.Sqlite);
            // Order fields are stored apart from the order and joined to it by OrderSN alone.
            Assert.True(fields.Add(new Traceability.Model.GD_OrderField { OrderSN = "SN2", AuxiliaryField1 = "line 3" }));
            Assert.Equal("line 3", fields.GetModelList(" OrderSN='SN2'").Single().AuxiliaryField1);
        }

        [Fact]
        public void Job3_PackingRelations()
        {
            var lv12 = new Traceability.BLL.SC_Lv1Lv2Table(DBType.Sqlite);
            // BOX1 holds A1 and A2 and BOX2 holds A3, giving three level-1 codes and two distinct
            // level-2 codes for SN1.
            Assert.True(lv12.Add(Lv12("A1", "BOX1")));
            Assert.True(lv12.Add(Lv12("A2", "BOX1")));
            Assert.True(lv12.Add(Lv12("A3", "BOX2")));
            Assert.Equal(3, lv12.GetLv1NumByOrderSN("SN1"));
            Assert.Equal(2, lv12.GetLv2NumByOrderSN("SN1"));
            // Sorted first, because the rows come back in no fixed order.
            Assert.Equal(new[] { "A1", "A2" }, lv12.Get_Lv1Code_FromLv2Code("BOX1").OrderBy(c => c));
            Assert.Equal("BOX2", lv12.Get_Lv2Code_FromLv1Code("A3").Single());
            Assert.Equal(2, lv12.GetModelList_FromLv2Code("BOX1").Length);
            Assert.Single(lv12.GetDataTable_FromStrWhere(" Lv2Code='BOX2'").Rows);
            // New code first, old code second: BOX2 becomes BOX9.
            Assert.True(lv12.UpdateLv2Code("BOX9", "BOX2"));
            Assert.Equal(1, lv12.GetNumByLv2Code("BOX9"));
            // A1 and A2 are marked uploaded and A3, now in BOX9, is marked handled, so the
            // uploaded count is 2 and A3's handled flag reads back true.
            Assert.True(lv12.UpdateUpLoadStateByLv1Code(true, new List<string> { "A1", "A2" }));
            Assert.True(lv12.UpdateHandleStateByLv2Code(true, new List<string> { "BOX9" }));
            Assert.Equal(2, lv12.GetNumByUpLoadState(true));
            Assert.True(lv12.GetCodeModels_FromLv1Code("A3").HandleState);
            // Deleting by state removes A1 and A2 and deleting by code removes A3, which leaves
            // the order with no rows.
            Assert.True(lv12.DeleteByUpLoadState(true));
            Assert.True(lv12.DeleteByLv1Code("A3"));
            Assert.Equal(0, lv12.GetNumByOrderSN("SN1"));

            var lv23 = new Traceability.BLL.SC_Lv2Lv3Table(DBType.Sqlite);
            Assert.True(lv23.Add(Lv23("BOX1", "CASE1")));
            Assert.Equal("CASE1", lv23.Get_Lv3Code_FromLv2Code("BOX1").Single());
            Assert.True(lv23.DeleteByOrderSN("SN1"));

            var bottles = new Traceability.BLL.SC_BottleTable(DBType.Sqlite);
            Assert.True(bottles.Add(new Traceability.Model.SC_BottleTable { TopCode = "T1", LblCode = "L1", OrderSN = "SN1", OrderNo = "NO1", BatchNo = "B1", ProductCode = "P1", CodeDate = DateTime.Now, ProduceDate = DateTime.Today, ExpiredDate = DateTime.Today }));
            Assert.Equal("T1", bottles.Get_TopCode_FromLblCode("L1").Single());

            var lv34 = new Traceability.BLL.SC_Lv3Lv4Table(DBType.Sqlite);
            Assert.True(lv34.Add(new Traceability.Model.SC_Lv3Lv4Table { Lv3Code = "CASE1", Lv4Code = "PAL1", OrderSN = "SN1", OrderNo = "NO1", BatchNo = "B1", ProductCode = "P1", CodeDate = DateTime.Now, ProduceDate = DateTime.Today, ExpiredDate = DateTime.Today }));
            Assert.Equal(1, lv34.GetNumByLv4Code("PAL1"));

            var lv45 = new Traceability.BLL.SC_Lv4Lv5Table(DBType.Sqlite);
            Assert.True(lv45.Add(new Traceability.Model.SC_Lv4Lv5Table { Lv4Code = "PAL1", Lv5Code = "TRUCK1", OrderSN = "SN1", OrderNo = "NO1", BatchNo = "B1", ProductCode = "P1", CodeDate = DateTime.Now, ProduceDate = DateTime.Today, ExpiredDate = DateTime.Today }));
            Assert.Equal("PAL1", lv45.Get_Lv4Code_FromLv5Code("TRUCK1").Single());

            var summary = new Traceability.BLL.SC_SummaryTable(DBType.Sqlite);
            Assert.True(summary.Add(new Traceability.Model.SC_SummaryTable { Lv1Code = "A1", Lv2Code = "BOX1", Lv3Code = "CASE1", OrderSN = "SN1", OrderNo = "NO1", BatchNo = "B1", ProductCode = "P1", CodeDate = DateTime.Now, ProduceDate = DateTime.Today, ExpiredDate = DateTime.Today }));
            // A summary row holds the whole chain from level 1 to level 3, so it can be found by a
            // level-1 code and marked uploaded by a level-3 code.
            Assert.Equal("CASE1", summary.GetModelList_FromLv1Code("A1").Single().Lv3Code);
            Assert.True(summary.UpdateUpLoadStateByLv3Code(true, new List<string> { "CASE1" }));
            Assert.Equal(1, summary.GetNumByOrderSNAndUpLoadState("SN1", true));
        }

        [Fact]
        public void Job4_BulkInsertEveryTable()
        {
            var now = DateTime.Now;
            // Each bulk insert returns the number of rows written; these rows leave ProduceDate
            // and ExpiredDate unset.
            Assert.Equal(2, BulkDataHandle.AddSC_BottleTableByList(new List<Traceability.Model.SC_BottleTable> { new Traceability.Model.SC_BottleTable { TopCode = "T1", LblCode = "L1", OrderSN = "SN1", OrderNo = "NO1", BatchNo = "B1", ProductCode = "P1", CodeDate = now }, new Traceability.Model.SC_BottleTable { TopCode = "T2", LblCode = "L2", OrderSN = "SN1", OrderNo = "NO1", BatchNo = "B1", ProductCode = "P1", CodeDate = now } }, DBType.Sqlite));
            Assert.Equal(2, BulkDataHandle.AddSC_Lv1Lv2TableByList(new List<Traceability.Model.SC_Lv1Lv2Table> { Lv12("A1", "BOX1"), Lv12("A2", "BOX1") }, DBType.Sqlite));
            Assert.Equal(1, BulkDataHandle.AddSC_Lv2Lv3TableByList(new List<Traceability.Model.SC_Lv2Lv3Table> { Lv23("BOX1", "CASE1") }, DBType.Sqlite));
            Assert.Equal(1, BulkDataHandle.AddSC_Lv3Lv4TableByList(new List<Traceability.Model.SC_Lv3Lv4Table> { new Traceability.Model.SC_Lv3Lv4Table { Lv3Code = "CASE1", Lv4Code = "PAL1", OrderSN = "SN1", OrderNo = "NO1", BatchNo = "B1", ProductCode = "P1", CodeDate = now } }, DBType.Sqlite));
            Assert.Equal(1, BulkDataHandle.AddSC_Lv4Lv5TableByList(new List<Traceability.Model.SC_Lv4Lv5Table> { new Traceability.Model.SC_Lv4Lv5Table { Lv4Code = "PAL1", Lv5Code = "TRUCK1", OrderSN = "SN1", OrderNo = "NO1", BatchNo = "B1", ProductCode = "P1", CodeDate = now } }, DBType.Sqlite));
            Assert.Equal(1, BulkDataHandle.AddSC_SummaryTableByList(new List<Traceability.Model.SC_SummaryTable> { new Traceability.Model.SC_SummaryTable { Lv1Code = "A1", Lv2Code = "BOX1", Lv3Code = "CASE1", OrderSN = "SN1", OrderNo = "NO1", BatchNo = "B1", ProductCode = "P1", CodeDate = now } }, DBType.Sqlite));

            Assert.Equal(2, new Traceability.BLL.SC_BottleTable(DBType.Sqlite).GetNumByOrderSN("SN1"));
            var rows = new Traceability.BLL.SC_Lv1Lv2Table(DBType.Sqlite).GetModelList_FromLv2Code("BOX1");
            Assert.Equal(new[] { "A1", "A2" }, rows.Select(r => r.Lv1Code).OrderBy(c => c));
            // Compared to the second, so any fraction of a second lost in storage does not matter.
            Assert.Equal(now.ToString("yyyy-MM-dd HH:mm:ss"), rows[0].CodeDate.ToString("yyyy-MM-dd HH:mm:ss"));
            Assert.Equal("PAL1", new Traceability.BLL.SC_Lv4Lv5Table(DBType.Sqlite).Get_Lv4Code_FromLv5Code("TRUCK1").Single());
            Assert.Equal("CASE1", new Traceability.BLL.SC_SummaryTable(DBType.Sqlite).GetModelList_FromLv2Code("BOX1").Single().Lv3Code);
        }

        [Fact]
        public void Job5_DeleteSqlite_PurgesOnlyOldUploadedRows()
        {
            var lv12 = new Traceability.BLL.SC_Lv1Lv2Table(DBType.Sqlite);
            // An old uploaded row, an old waiting row, a recent uploaded row, and an order created
            // ten days ago.
            lv12.Add(Lv12("OLD-UP", "BOX1", uploaded: true, daysAgo: 10));
            lv12.Add(Lv12("OLD-WAIT", "BOX1", uploaded: false, daysAgo: 10));
            lv12.Add(Lv12("NEW-UP", "BOX2", uploaded: true, daysAgo: 1));
            var oldOrder = Order("SN-OLD", "NO-OLD");
            oldOrder.CreationDate = DateTime.Now.AddDays(-10);
            new Traceability.BLL.GD_WorkOrder(DBType.Sqlite).Add(oldOrder);

            // With 7 days, only rows older than that which are also uploaded go: OLD-WAIT stays
            // because it is not uploaded, NEW-UP because it is recent, and the old order is purged
            // as well.
            Assert.True(BulkDataHandle.DeleteSqlite(7));

            Assert.Equal(new[] { "NEW-UP", "OLD-WAIT" }, lv12.Get_Lv1Code_FromOrderSN("SN1").OrderBy(c => c));
            Assert.Equal(0, new Traceability.BLL.GD_WorkOrder(DBType.Sqlite).GetNumByOrderSN("SN-OLD"));
        }

        [Fact]
        public void Job6_JoinedLookups()
        {
            // BOX1 and BOX2 both sit in CASE1, so a lookup by CASE1 joins to all three level-1
            // rows, and A3 reaches CASE1 through BOX2.
            BulkDataHandle.AddSC_Lv1Lv2TableByList(new List<Traceability.Model.SC_Lv1Lv2Table> { Lv12("A1", "BOX1"), Lv12("A2", "BOX1"), Lv12("A3", "BOX2") }, DBType.Sqlite);
            BulkDataHandle.AddSC_Lv2Lv3TableByList(new List<Traceability.Model.SC_Lv2Lv3Table> { Lv23("BOX1", "CASE1"), Lv23("BOX2", "CASE1") }, DBType.Sqlite);

            Assert.Equal("CASE1", BulkDataHandle.SelectLv1Lv2Lv3TableByLv1Code("A3", DBType.Sqlite).Rows[0]["Lv3Code"]);
            Assert.Equal(2, BulkDataHandle.SelectLv1Lv2Lv3TableByLv2Code("BOX1", DBType.Sqlite).Rows.Count);
            Assert.Equal(3, BulkDataHandle.SelectLv1Lv2Lv3TableByLv3Code("CASE1", DBType.Sqlite).Rows.Count);
            Assert.Equal(3, BulkDataHandle.SelectLv1Lv2Lv3TableByOrderNo("NO1", DBType.Sqlite).Rows.Count);
            // A window of one hour either side of now holds every row just written, and a window
            // two to three days back holds none.
            Assert.Equal(3, BulkDataHandle.SelectLv1Lv2Lv3TableByDateTime(DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1), DBType.Sqlite).Rows.Count);
            Assert.Empty(BulkDataHandle.SelectLv1Lv2Lv3TableByDateTime(DateTime.Now.AddDays(-3), DateTime.Now.AddDays(-2), DBType.Sqlite).Rows);

            // a second database file, as a copy of the first
            string other = Path.Combine(folder, "other.db");
            // This overload takes a file path instead of a DBType; the copy holds the same rows,
            // so order NO1 with batch B1 gives both boxes.
            File.Copy(dbPath, other);
            DataTable boxes = BulkDataHandle.SelectLv1Lv2TableByOrderNoAndBatchNo(other, "NO1", "B1");
            Assert.Equal(new[] { "BOX1", "BOX2" }, boxes.Rows.Cast<DataRow>().Select(r => (string)r["Lv2Code"]).OrderBy(c => c));
        }

        [Fact]
        public void Job7_BackupsSqlite_ZipsACopyOfTheDatabase()
        {
            new Traceability.BLL.GD_WorkOrder(DBType.Sqlite).Add(Order("SN1", "NO1"));
            string target = Path.Combine(folder, "backup");

            // The last argument names both the zip and its single entry, which gets .db added; the
            // entry has the database's byte length, and no file of that name is left in the temp
            // folder afterwards.
            InitialData.BackupsSqlite(dbPath, target, "SN1-20260101");

            using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(target, "SN1-20260101.zip")))
            {
                ZipArchiveEntry entry = zip.Entries.Single();
                Assert.Equal("SN1-20260101.db", entry.FullName);
                Assert.Equal(new FileInfo(dbPath).Length, entry.Length);
            }
            Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "SN1-20260101.db")));
        }
    
        [Fact]
        public void CountsOnlyBoxesHoldingTheFullPackingRatio()
        {
            var lv12 = new Traceability.BLL.SC_Lv1Lv2Table(DBType.Sqlite);
            lv12.Add(Lv12("A1", "BOX1"));
            lv12.Add(Lv12("A2", "BOX1"));
            lv12.Add(Lv12("A3", "BOX2"));

            // With a packing ratio of 2, only BOX1 is full, so its two codes are counted, while
            // the lone A3 in BOX2 is counted as incomplete.
            Assert.Equal(2, lv12.GetLv1NumByOrderSN("SN1", 2));
            Assert.Equal(1, lv12.GetNoneLv1NumByOrderSN("SN1", 2));
        }

        [Fact]
        public void CodesWithQuotesAreFoundAndDeleted()
        {
            var lv12 = new Traceability.BLL.SC_Lv1Lv2Table(DBType.Sqlite);
            // Codes containing a single quote must still be matched by count, lookup and delete.
            lv12.Add(Lv12("A'1", "BOX'1"));

            Assert.Equal(1, lv12.GetNumByLv1Code("A'1"));
            Assert.Equal("A'1", lv12.Get_Lv1Code_FromLv2Code("BOX'1").Single());
            Assert.True(lv12.DeleteByLv2Code("BOX'1"));
            Assert.Equal(0, lv12.GetNumByLv1Code("A'1"));
        }

        [Fact]
        public void BulkInsertToSqlServerWithoutSetup_ReturnsMinusOne()
        {
            // Without a configured SQL Server the bulk insert returns -1, and none of its rows end
            // up in the SQLite file.
            Assert.Equal(-1, BulkDataHandle.AddSC_Lv1Lv2TableByList(new List<Traceability.Model.SC_Lv1Lv2Table> { Lv12("A1", "BOX1") }, DBType.MSSql));
            Assert.Equal(0, new Traceability.BLL.SC_Lv1Lv2Table(DBType.Sqlite).GetNumByLv1Code("A1"));
        }

        private static dynamic Dal(string table)
        {
            // Makes Traceability.DAL.Sqlite.<table> from the assembly that holds InitialData;
            // returned as dynamic so Add, Update and the other calls bind by name without a shared
            // interface.
            return Activator.CreateInstance(typeof(InitialData).Assembly.GetType("Traceability.DAL.Sqlite." + table));
        }

        /// <summary>A row of the table whose text fields hold their own name followed by n.</summary>
        private static dynamic Row(string table, string n)
        {
            // Properties of other types keep their defaults, so state flags start false; with n
            // empty, OrderSN holds the text "OrderSN".
            object row = Activator.CreateInstance(typeof(InitialData).Assembly.GetType("Traceability.Model." + table));
            foreach (var p in row.GetType().GetProperties())
            {
                if (p.PropertyType == typeof(string)) p.SetValue(row, p.Name + n);
                else if (p.PropertyType == typeof(DateTime)) p.SetValue(row, DateTime.Today);
            }
            return row;
        }

        [Theory]
        [InlineData("GD_OrderField")]
        [InlineData("GD_WorkOrder")]
        [InlineData("SC_BottleTable")]
        [InlineData("SC_Lv1Lv2Table")]
        [InlineData("SC_Lv2Lv3Table")]
        [InlineData("SC_Lv3Lv4Table")]
        [InlineData("SC_Lv4Lv5Table")]
        [InlineData("SC_SummaryTable")]
        public void UpdateChangesItsOwnRow_GetModelPagingAndDeleteCoverTheTable(string table)
        {
            dynamic dal = Dal(table), first = Row(table, "1");
            dal.Add(first);
            dal.Add(Row(table, "2"));
            // The last string property, in reflection order, gets a new value, so Update must
            // write this row and the count must find it there alone.
            var last = ((object)first).GetType().GetProperties().Last(p => p.PropertyType == typeof(string));
            last.SetValue(first, "changed");

            Assert.True(dal.Update(first));
            Assert.Equal(1, dal.GetRecordCount(last.Name + "='changed'"));
            Assert.NotNull(dal.GetModel());
            // The paging call with bounds 1 and 5 returns both rows, and Delete with no arguments
            // then clears the whole table.
            Assert.Equal(2, dal.GetListByPage("", "", 1, 5).Tables[0].Rows.Count);
            Assert.True(dal.Delete());
            Assert.Equal(0, dal.GetRecordCount(""));
        }

        [Theory]
        [InlineData("GD_WorkOrder")]
        [InlineData("SC_BottleTable")]
        [InlineData("SC_Lv1Lv2Table")]
        [InlineData("SC_Lv2Lv3Table")]
        [InlineData("SC_Lv3Lv4Table")]
        [InlineData("SC_Lv4Lv5Table")]
        [InlineData("SC_SummaryTable")]
        public void UpdateByField_MatchesAndWritesDatesAndStatesAsAddStoresThem(string table)
        {
            dynamic dal = Dal(table), row = Row(table, "1");
            dal.Add(row);
            row.ExpiredDate = DateTime.Today.AddYears(2);

            // Order matters: the first call writes the new ExpiredDate where ProduceDate matches,
            // and only after that can the second call, which matches on ExpiredDate, find the row.
            Assert.True(dal.UpdateFieldByField(row, new[] { "ExpiredDate" }, new[] { "ProduceDate" }));
            Assert.True(dal.UpdateModelByField(row, new[] { "ExpiredDate" }));
            // Work orders have no HandleState or UpLoadState, so only the packing tables get the
            // state check.
            if (table != "GD_WorkOrder")
            {
                row.HandleState = true;
                // HandleState is written where UpLoadState still matches its stored false, and it
                // reads back as 1 in SQL.
                Assert.True(dal.UpdateFieldByField(row, new[] { "HandleState" }, new[] { "UpLoadState" }));
                Assert.Equal(1, dal.GetRecordCount("HandleState=1"));
            }
        }

        [Theory]
        [InlineData("SC_Lv1Lv2Table", "Lv1Code", "Lv2Code")]
        [InlineData("SC_Lv2Lv3Table", "Lv2Code", "Lv3Code")]
        [InlineData("SC_Lv3Lv4Table", "Lv3Code", "Lv4Code")]
        [InlineData("SC_SummaryTable", "Lv1Code", "Lv2Code")]
        public void RatioLookup_ReturnsOnlyTheCodesOfIncompletePackages(string table, string child, string parent)
        {
            // C1 and C2 fill parent P1 at ratio 2, while C3 alone under P2 is incomplete, so only
            // C3 is expected.
            foreach (string pair in new[] { "C1:P1", "C2:P1", "C3:P2" })
            {
                object row = Row(table, "");
                row.GetType().GetProperty(child).SetValue(row, pair.Split(':')[0]);
                row.GetType().GetProperty(parent).SetValue(row, pair.Split(':')[1]);
                Dal(table).Add((dynamic)row);
            }
            object bll = Activator.CreateInstance(typeof(InitialData).Assembly.GetType("Traceability.BLL." + table), DBType.Sqlite);
            // The method is found by the name Get_<child>_FromOrderSN with a string and an int,
            // and the order asked for is "OrderSN" because Row with an empty suffix leaves that
            // text in the field.
            var codes = (string[])bll.GetType().GetMethod("Get_" + child + "_FromOrderSN", new[] { typeof(string), typeof(int) }).Invoke(bll, new object[] { "OrderSN", 2 });
            Assert.Equal(new[] { "C3" }, codes);
        }

        [Fact]
        public void JoinedLookupsAskTheHelperOfTheirStoreType()
        {
            BulkDataHandle.AddSC_Lv1Lv2TableByList(new List<Traceability.Model.SC_Lv1Lv2Table> { Lv12("A1", "BOX1") }, DBType.Sqlite);
            BulkDataHandle.AddSC_Lv2Lv3TableByList(new List<Traceability.Model.SC_Lv2Lv3Table> { Lv23("BOX1", "CASE1") }, DBType.Sqlite);

            // The MySql lookup still returns the one row written through DBType.Sqlite.
            Assert.Single(BulkDataHandle.SelectLv1Lv2Lv3TableByLv1Code("A1", DBType.MySql).Rows);
            // no SQL Server was set up, so an MSSql lookup fails rather than answering from the local file
            Assert.Null(BulkDataHandle.SelectLv1Lv2Lv3TableByLv1Code("A1", DBType.MSSql));
        }

        [Fact]
        public void LookupOnAFileWithoutTables_ReturnsNull()
        {
            // The file empty.db is never created, and the lookup returns null instead of throwing.
            Assert.Null(BulkDataHandle.SelectLv1Lv2TableByOrderNoAndBatchNo(Path.Combine(folder, "empty.db"), "NO1", "B1"));
        }

        [Fact]
        public void BackupOfAMissingFile_LeavesNoZip()
        {
            string target = Path.Combine(folder, "backup");
            // A missing source file produces no zip and no exception.
            InitialData.BackupsSqlite(Path.Combine(folder, "missing.db"), target, "X");
            Assert.False(File.Exists(Path.Combine(target, "X.zip")));
        }
    }
}
