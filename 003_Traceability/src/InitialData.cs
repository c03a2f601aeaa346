/*
 * Sets up the database access used by the rest of the program and records that setup in static
 * flags. InitialSQL passes a connection string to BulkDataHandle and DbHelperSQL. InitialSQLite
 * does the same for a SQLite file path. When that file does not yet exist, InitialSQLite also
 * creates its folder and issues CREATE TABLE statements for the work order and code tables through
 * DbHelperSQLite. IniState reports whether any setup has completed, so callers can check it before
 * touching data. BackupsSqlite copies the SQLite file to the temp folder, zips the copy into a
 * target folder, then removes the copy, logging failures instead of throwing them.
 */
using System;
using System.Collections.Generic;
using SmartNet;
using System.IO;
using System.IO.Compression;

namespace Traceability
{
    /// <summary>
    /// All state here is static, so one initialisation serves the whole process. Calling InitialSQL
    /// or InitialSQLite again reassigns the helper connection strings set by an earlier call.
    /// </summary>
    public class InitialData
    {
        /// <summary>
        /// Set by InitialSQL; iniState2 is set by InitialSQLite, and iniState3 is read by IniState
        /// but no shown code sets it.
        /// </summary>
        private static bool iniState1;
        private static bool iniState2;
        private static bool iniState3;
        /// <summary>
        /// Nothing in this class clears the flags, so once InitialSQL or InitialSQLite has
        /// finished, this returns true for the rest of the process. It does not say which backend
        /// is ready.
        /// </summary>
        public static bool IniState()
        {
            return iniState1 || iniState2 || iniState3;
        }

        /// <summary>
        /// 初始化数据连接
        /// </summary>
        /// <param name="ServerString">连接字符串</param>
        public static void InitialSQL(string ServerString)
        {
            // The bulk helper and DbHelperSQL get the same string. iniState1 is assigned last, so
            // if either call throws, the flag stays false.
            BulkDataHandle.InitialSql(ServerString);
            DbHelperSQL.connectionString = ServerString;
            iniState1 = true;
        }
        /// <summary>
        /// 初始化数据连接
        /// </summary>
        /// <param name="path">数据库文件路径</param>
        public static void InitialSQLite(string path)
        {
            // The bulk helper gets the raw path, while DbHelperSQLite gets the "Data Source=" form
            // built on the next line.
            BulkDataHandle.InitialSqlite(path);
            // This is set before the existence check, so the CREATE TABLE statements below go
            // through this database. For path "data\trace.db" the string is "Data
            // Source=data\trace.db".
            DbHelperSQLite.connectionString = "Data Source=" + path;

            //检查文件夹是否存在，否则创建
            if (!File.Exists(path))
            {
                // For "data\trace.db" this gives "data". For a bare name such as "trace.db" it
                // gives an empty string, meaning the current directory.
                string folderPath = Path.GetDirectoryName(path);

                // The empty check skips folder creation for bare file names, because
                // Directory.CreateDirectory throws on an empty string.
                if (!string.IsNullOrEmpty(folderPath) && !(Directory.Exists(folderPath)))
                {
                    // The tables below are only issued when the file was missing on entry. An
                    // existing file, even one lacking some of these tables, is used as it is.
                    Directory.CreateDirectory(folderPath);
                }


                //创建工单配置表GD_OrderField，用于记录工单配置信息
                DbHelperSQLite.Exists(@"CREATE TABLE [GD_OrderField] (
                        [OrderSN] VARCHAR( 100 ) NOT NULL, 
                        [AuxiliaryField1] VARCHAR(100) DEFAULT NULL, 
                        [AuxiliaryField2] VARCHAR(100) DEFAULT NULL, 
                        [AuxiliaryField3] VARCHAR(100) DEFAULT NULL, 
                        [AuxiliaryField4] VARCHAR(100) DEFAULT NULL, 
                        [AuxiliaryField5] VARCHAR(100) DEFAULT NULL, 
                        [AuxiliaryField6] VARCHAR(100) DEFAULT NULL, 
                        [AuxiliaryField7] VARCHAR(100) DEFAULT NULL, 
                        [AuxiliaryField8] VARCHAR(100) DEFAULT NULL, 
                        [AuxiliaryField9] VARCHAR(100) DEFAULT NULL, 
                        [AuxiliaryField0] VARCHAR(100) DEFAULT NULL);");


                //创建工单表GD_WorkOrder，用于记录工单信息
                DbHelperSQLite.Exists(@"CREATE TABLE [GD_WorkOrder] (
                        [OrderSN] VARCHAR(100) NOT NULL, 
                        [OrderNo] VARCHAR(100) NOT NULL, 
                        [BatchNo] VARCHAR(100) NOT NULL, 
                        [ProductCode] VARCHAR(100) NOT NULL, 
                        [ProductName] VARCHAR(100) NOT NULL, 
                        [PackingRatio] VARCHAR(100) NOT NULL, 
                        [CreationDate] DATETIME NOT NULL, 
                        [ProduceDate] DATETIME NOT NULL, 
                        [ExpiredDate] DATETIME NOT NULL, 
                        [ProduceType] int DEFAULT 0, 
                        [PlanNumber] int DEFAULT 0, 
                        [OrderState] int DEFAULT 0, 
                        [HandleCount] int DEFAULT 0, 
                        [CompanyCode] VARCHAR(30) DEFAULT NULL, 
                        [FactoryCode] VARCHAR(30) DEFAULT NULL, 
                        [ShopCode] VARCHAR(30) DEFAULT NULL, 
                        [LineCode] VARCHAR(30) DEFAULT NULL, 
                        [TeamCode] VARCHAR(30) DEFAULT NULL, 
                        [OtherAttribute] VARCHAR(100) DEFAULT NULL);");



                //创建1级码表SC_BottleTable，用于记录生产过程进行赋码记录
                DbHelperSQLite.Exists(@"CREATE TABLE [SC_BottleTable] (
                        [TopCode] VARCHAR(200) NOT NULL, 
                        [LblCode] VARCHAR(200) NOT NULL, 
                        [OrderSN] VARCHAR(100) NOT NULL, 
                        [OrderNo] VARCHAR(100) NOT NULL, 
                        [BatchNo] VARCHAR(100) NOT NULL, 
                        [ProductCode] VARCHAR(100) NOT NULL, 
                        [CodeDate] DATETIME NOT NULL, 
                        [ProduceDate] DATETIME NOT NULL, 
                        [ExpiredDate] DATETIME NOT NULL, 
                        [HandleState] BOOLEAN NOT NULL, 
                        [UpLoadState] BOOLEAN NOT NULL, 
                        [OtherAttribute] VARCHAR(100) DEFAULT NULL);");


                //创建2级码表SC_Lv1Lv2Table，用于记录生产过程进行赋码记录
                DbHelperSQLite.Exists(@"CREATE TABLE [SC_Lv1Lv2Table] (
                        [Lv1Code] VARCHAR(200) NOT NULL, 
                        [Lv2Code] VARCHAR(200) NOT NULL, 
                        [OrderSN] VARCHAR(100) NOT NULL, 
                        [OrderNo] VARCHAR(100) NOT NULL, 
                        [BatchNo] VARCHAR(100) NOT NULL, 
                        [ProductCode] VARCHAR(100) NOT NULL, 
                        [CodeDate] DATETIME NOT NULL, 
                        [ProduceDate] DATETIME NOT NULL, 
                        [ExpiredDate] DATETIME NOT NULL, 
                        [HandleState] BOOLEAN NOT NULL, 
                        [UpLoadState] BOOLEAN NOT NULL, 
                        [OtherAttribute] VARCHAR(100) DEFAULT NULL);");


                //创建3级码表SC_Lv2Lv3Table，用于记录生产过程进行赋码记录
                DbHelperSQLite.Exists(@"CREATE TABLE [SC_Lv2Lv3Table] (
                        [Lv2Code] VARCHAR(200) NOT NULL, 
                        [Lv3Code] VARCHAR(200) NOT NULL, 
                        [OrderSN] VARCHAR(100) NOT NULL, 
                        [OrderNo] VARCHAR(100) NOT NULL, 
                        [BatchNo] VARCHAR(100) NOT NULL, 
                        [ProductCode] VARCHAR(100) NOT NULL, 
                        [CodeDate] DATETIME NOT NULL, 
                        [ProduceDate] DATETIME NOT NULL, 
                        [ExpiredDate] DATETIME NOT NULL, 
                        [HandleState] BOOLEAN NOT NULL, 
                        [UpLoadState] BOOLEAN NOT NULL, 
                        [OtherAttribute] VARCHAR(100) DEFAULT NULL);");


                //创建4级码表SC_Lv3Lv4Table，用于记录生产过程进行赋码记录
                DbHelperSQLite.Exists(@"CREATE TABLE [SC_Lv3Lv4Table] (
                        [Lv3Code] VARCHAR(200) NOT NULL, 
                        [Lv4Code] VARCHAR(200) NOT NULL, 
                        [OrderSN] VARCHAR(100) NOT NULL, 
                        [OrderNo] VARCHAR(100) NOT NULL, 
                        [BatchNo] VARCHAR(100) NOT NULL, 
                        [ProductCode] VARCHAR(100) NOT NULL, 
                        [CodeDate] DATETIME NOT NULL, 
                        [ProduceDate] DATETIME NOT NULL, 
                        [ExpiredDate] DATETIME NOT NULL, 
                        [HandleState] BOOLEAN NOT NULL, 
                        [UpLoadState] BOOLEAN NOT NULL, 
                        [OtherAttribute] VARCHAR(100) DEFAULT NULL);");


                //创建5级码表SC_Lv4Lv5Table，用于记录生产过程进行赋码记录
                DbHelperSQLite.Exists(@"CREATE TABLE [SC_Lv4Lv5Table] (
                        [Lv4Code] VARCHAR(200) NOT NULL, 
                        [Lv5Code] VARCHAR(200) NOT NULL, 
                        [OrderSN] VARCHAR(100) NOT NULL, 
                        [OrderNo] VARCHAR(100) NOT NULL, 
                        [BatchNo] VARCHAR(100) NOT NULL, 
                        [ProductCode] VARCHAR(100) NOT NULL, 
                        [CodeDate] DATETIME NOT NULL, 
                        [ProduceDate] DATETIME NOT NULL, 
                        [ExpiredDate] DATETIME NOT NULL, 
                        [HandleState] BOOLEAN NOT NULL, 
                        [UpLoadState] BOOLEAN NOT NULL, 
                        [OtherAttribute] VARCHAR(100) DEFAULT NULL);");


                //创建合码关系表SC_SummaryTable，用于记录生产过程进行赋码记录
                DbHelperSQLite.Exists(@"CREATE TABLE [SC_SummaryTable] (
                        [Lv1Code] VARCHAR(200) NOT NULL, 
                        [Lv2Code] VARCHAR(200) NOT NULL, 
                        [Lv3Code] VARCHAR(200) NOT NULL, 
                        [OrderSN] VARCHAR(100) NOT NULL, 
                        [OrderNo] VARCHAR(100) NOT NULL, 
                        [BatchNo] VARCHAR(100) NOT NULL, 
                        [ProductCode] VARCHAR(100) NOT NULL, 
                        [CodeDate] DATETIME NOT NULL, 
                        [ProduceDate] DATETIME NOT NULL, 
                        [ExpiredDate] DATETIME NOT NULL, 
                        [HandleState] BOOLEAN NOT NULL, 
                        [UpLoadState] BOOLEAN NOT NULL, 
                        [OtherAttribute] VARCHAR(100) DEFAULT NULL)");
            }
            // Set whether or not tables were just created, so an existing database file also
            // counts as initialised. If anything above throws, this line is never reached and the
            // flag stays false.
            iniState2 = true;
        }

        /// <summary>
        /// The zip is built from a temporary copy rather than from the file at path itself.
        /// Example: newName "bak1" gives the copy "%TEMP%\bak1.db" and the archive
        /// "target\bak1.zip".
        /// </summary>
        public static void BackupsSqlite(string path,string target,string newName)
        {
            try
            {
                DebugHelper.WriteLine("备份本地Sqlite数据库！");
                
                string newFileName = newName + ".db";
                string tmpPath = Path.GetTempPath();
                string newPath = Path.Combine(tmpPath, newFileName);

                DebugHelper.WriteLine("复制临时备份文件：" + newFileName);
                // Overwrite is true, so a leftover copy with the same name from an earlier run is
                // replaced instead of causing an exception.
                File.Copy(path, newPath, true);

                //检查存放路径是否存在
                if (!(Directory.Exists(target)))
                {
                    // Creates the target folder, including any missing parent folders, so the
                    // archive path below can be written.
                    Directory.CreateDirectory(target);
                }

                //压缩文件
                string zipPath = Path.Combine(target, newName + ".zip") ;
                DebugHelper.WriteLine("压缩备份文件：" + zipPath);
                // ZipManager receives only the bare file name plus tmpPath as its base folder, so
                // the entry is named by newFileName rather than by its full temporary path.
                ZipManager.Compress(zipPath, new List<string> { newFileName }, tmpPath, CompressionLevel.Optimal);

                //删除临时文件
                if (File.Exists(newPath))
                {
                    // Deletion comes after Compress returns. If copying or compressing throws,
                    // control jumps to the catch and the temporary copy stays in the temp folder.
                    File.Delete(newPath);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so callers get no sign that a backup
                // failed. The message reads like "Position Traceability.InitialData.BackupsSqlite"
                // followed by the exception text, with the exception type name as the second
                // argument.
                DebugHelper.WriteException("Position " + System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName + "." + (new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name + "  " + ex.ToString(), ex.GetType().ToString());
            }
        }

    }


}
