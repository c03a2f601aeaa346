/*
 * Keeps imported barcode lists in per-product SQLite files under a Storage folder and gives back
 * the codes not yet printed. ImportData reads a text file and sends the code on its first line to
 * a web service to get a product code. It names the database after that product and creates the
 * table when the file is new. It rejects a batch whose first code is already stored, and otherwise
 * bulk-inserts every line as an unprinted row. Exist counts, and ReadData lists, the rows whose
 * Printed is still 0; SetCodePrinted sets that flag for one code, and DeleteData removes a
 * product's file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using SmartNet;
using Traceability;

namespace MasterRoutine
{
    public class BarcodeStorage
    {
        /// <summary>
        /// One row of StorageTable, with one property per column of the table.
        /// </summary>
        public class CodeInfo
        {
            public string DataCode { get; set; }
            public string Content1 { get; set; }
            public string Content2 { get; set; }
            public string Content3 { get; set; }
            public string Content4 { get; set; }
            public bool Printed { get; set; }
        }
        /// <summary>
        /// Absolute path of the Storage folder. Every database path here is this folder combined
        /// with a product code or a caller-supplied name, with no extension added.
        /// </summary>
        private static string folder = SmartNet.Helpers.GetAbsolutePath("Storage");

        /// <summary>
        /// The table is created only when the file does not exist yet, so an existing file must
        /// already contain StorageTable. The folder is created first so that a new database has a
        /// directory to live in.
        /// </summary>
        private static void CreateDataBase(string file)
        {
            DBHelperSQLite dbHelper = new DBHelperSQLite(file);
            if (!File.Exists(file))
            {
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                String sql = @"CREATE TABLE [StorageTable] (
                              [DataCode] NVARCHAR2(100), 
                              [Content1] NVARCHAR2(100) DEFAULT NULL, 
                              [Content2] NVARCHAR2(100) DEFAULT NULL, 
                              [Content3] NVARCHAR2(100) DEFAULT NULL,
                              [Content4] NVARCHAR2(100) DEFAULT NULL,                              
                              [Printed] BOOL(10));";
                dbHelper.Modify(sql);
            }
        }
        /// <summary>
        /// Bulk-inserts every row of dt and returns the count that MultiInsert reports. Each
        /// parameter's SourceColumn names the DataTable column that supplies its value. dt must
        /// therefore have columns named exactly DataCode, Content1 to Content4 and Printed.
        /// </summary>
        private static int MultiAdd(string file, DataTable dt)
        {
            DBHelperSQLite dbHelper = new DBHelperSQLite(file);
            String sql = @"INSERT INTO StorageTable(DataCode,Content1,Content2,Content3,Content4,Printed) 
                                 VALUES(@DataCode,@Content1,@Content2,@Content3,@Content4,@Printed)";
            List<SQLiteParameter> parameters = new List<SQLiteParameter> { };
            SQLiteParameter Parameter = new SQLiteParameter();
            Parameter.ParameterName = "DataCode"; Parameter.SourceColumn = "DataCode";
            parameters.Add(Parameter);
            Parameter = new SQLiteParameter();
            Parameter.ParameterName = "Content1"; Parameter.SourceColumn = "Content1";
            parameters.Add(Parameter);
            Parameter = new SQLiteParameter();
            Parameter.ParameterName = "Content2"; Parameter.SourceColumn = "Content2";
            parameters.Add(Parameter);
            Parameter = new SQLiteParameter();
            Parameter.ParameterName = "Content3"; Parameter.SourceColumn = "Content3";
            parameters.Add(Parameter);
            Parameter = new SQLiteParameter();
            Parameter.ParameterName = "Content4"; Parameter.SourceColumn = "Content4";
            parameters.Add(Parameter);
            Parameter = new SQLiteParameter();
            Parameter.ParameterName = "Printed"; Parameter.SourceColumn = "Printed";
            parameters.Add(Parameter);
            return dbHelper.MultiInsert(sql, parameters, dt);
        }
        /// <summary>
        /// True when at least one row has exactly this DataCode. ImportData uses this to spot a
        /// batch that was already imported into the same product file.
        /// </summary>
        private static bool QueryCodeExists(string file, string Code)
        {            
            DBHelperSQLite dbHelper = new DBHelperSQLite(file);
            String sql = "select * from StorageTable where DataCode=@DataCode";
            List<SQLiteParameter> parameters = new List<SQLiteParameter> { };
            parameters.Add(dbHelper.CreateValueParameter("@DataCode", Code));            
            return dbHelper.Select(sql, parameters).Tables[0].Rows.Count > 0;
        }

        /// <summary>
        /// Returns false when no product code comes back, when the batch is already stored, or when
        /// anything throws. A cancelled dialog and an empty file both fall through to the
        /// completion message and return true.
        /// </summary>
        public static bool ImportData(char separator = '/')
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    var filePath = openFileDialog.FileName;

                    // The file is decoded with Encoding.Default, so its text encoding has to match
                    // that setting.
                    var lines = File.ReadAllLines(filePath, Encoding.Default);
                    if (lines != null && lines.Length > 0)
                    {
                        // The batch is identified by the last separator-delimited field of the
                        // first line. With '/', the line A/B/C123 gives C123, and a line without
                        // the separator is used whole.
                        var headerItem = lines[0].Split(separator);
                        var lv2Code = headerItem[headerItem.Length-1];

                        string errDescription;
                        // The product code returned here becomes the database file name.
                        // errDescription is received but never shown; an empty result alone
                        // decides the failure.
                        var productCode = Traceability.DK.InterfaceDockingWelteno.GetProductCodeByBarcode(Program.ParSettings.WebserviceUrl, lv2Code, out errDescription);
                        if (string.IsNullOrEmpty(productCode))
                        {
                            MessageBoxTips.Show("选择的码包文件无法获取对应的产品代码." + lv2Code, "消 息");
                            return false;
                        }

                        // All batches of one product share a single file, so duplicate detection
                        // is per product and checks only the first line's code.
                        var storagePath = Path.Combine(folder, productCode);
                        Application.DoEvents();
                        // An existing file is searched for the header code to reject a re-import.
                        // A missing file gets a fresh table instead, so the first batch of a
                        // product is never checked.
                        if (File.Exists(storagePath))
                        {
                            if (QueryCodeExists(storagePath, lv2Code))
                            {                                
                                MessageBoxTips.Show("导入失败,该批数据已经导入！", "消 息");
                                return false;
                            }
                        }
                        else
                        {
                            CreateDataBase(storagePath);
                        }

                        // The insert runs under a loading dialog; the log line after it reports
                        // the number of lines in the file, not the count returned by MultiAdd.
                        LoadingForm.ShowDialog(() => {
                            // The columns match, by name and order, the parameters that MultiAdd
                            // binds.
                            DataTable dt = new DataTable();
                            dt.Columns.Add("DataCode", typeof(String));
                            dt.Columns.Add("Content1", typeof(String));
                            dt.Columns.Add("Content2", typeof(String));
                            dt.Columns.Add("Content3", typeof(String));
                            dt.Columns.Add("Content4", typeof(String));
                            dt.Columns.Add("Printed", typeof(Boolean));
                            // Every line becomes a row, including the first line used for the
                            // lookup, and each row keeps only the last separator-delimited field
                            // as DataCode.
                            for (int i = 0; i < lines.Length; i++)
                            {
                                var codeitem = lines[i].Split(separator);
                                // The content columns get empty strings, and the text False is
                                // converted into the Boolean Printed column, so every imported
                                // code starts out unprinted and is counted by Exist.
                                string[] item = new string[] { codeitem[codeitem.Length - 1], "", "", "", "", "False" };
                                dt.Rows.Add(item);
                            }
                            MultiAdd(storagePath, dt);
                        });                        
                        RecordDebug.RecordLog($"导入码包文件:{productCode};导入数量:{lines.Length}");
                    }
                }
                MessageBoxTips.Show("导入完成！", "消 息");
                return true;
            }
            catch (Exception err)
            {
                // Exceptions from the dialog, the lookup, file access or the insert all end here:
                // they are logged and shown, and the method returns false.
                RecordDebug.RecordLog("导入码包出现异常:" + err.Message);
                MessageBoxTips.Show("导入错误：" + err.Message, "消 息");
                return false;
            }
        }

        /// <summary>
        /// Removes the whole product database file. An absent file still counts as success; only a
        /// delete that throws returns false and shows the error.
        /// </summary>
        public static bool DeleteData(string fileName)
        {
            var storagePath = Path.Combine(folder, fileName);
            try
            {
                if (File.Exists(storagePath))
                {
                    File.Delete(storagePath);
                }
                return true;
            }
            catch (Exception err)
            {
                MessageBoxTips.Show("删除错误：" + err.Message, "消 息");
                return false;
            }
        }

        /// <summary>
        /// Returns whether the product's file exists. When it does, quantity is the number of rows
        /// with Printed 0: for example, 10 imported codes with 3 printed give 7. A missing file
        /// gives false and 0.
        /// </summary>
        public static bool Exist(string fileName, out int quantity)
        {
            var storagePath = Path.Combine(folder, fileName);
            if (File.Exists(storagePath))
            {
                DBHelperSQLite dbHelper = new DBHelperSQLite(storagePath);
                String sql = "select count(DataCode) from StorageTable where printed=0";
                DataTable dt = dbHelper.Select(sql).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    quantity = Convert.ToInt32(dt.Rows[0][0]);
                }
                else
                {
                    quantity = 0;
                }
                return true;
            }
            else
            {
                quantity = 0;
                return false;
            }
        }

        /// <summary>
        /// Returns the DataCode of every row with Printed 0. If an error occurs it is logged and
        /// shown, and the codes collected up to that point are returned, possibly none.
        /// </summary>
        public static string[] ReadData(string fileName)
        {
            List<string> codes = new List<string>();
            var storagePath = Path.Combine(folder, fileName);
            try
            {
                DBHelperSQLite dbHelper = new DBHelperSQLite(storagePath);
                String sql = "select * from StorageTable where printed=0";
                DataTable dt = dbHelper.Select(sql).Tables[0];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    codes.Add(dt.Rows[i]["DataCode"].ToString());
                    // Lets the window process pending messages once per row while a large batch is
                    // copied.
                    Application.DoEvents();
                }                                               
                RecordDebug.RecordLog($"打开码包文件:{fileName};可用数量:{codes.Count}");
            }
            catch (Exception e)
            {
                RecordDebug.RecordLog("打开码包文件:" + fileName + ";出现问题！");
                MessageBoxTips.Show(e.Message, "消 息");
            }
            return codes.ToArray();
        }

        /// <summary>
        /// Sets Printed to 1 on every row with this DataCode, which drops those rows from Exist's
        /// count and from ReadData's list. Returns whatever Modify returns.
        /// </summary>
        private static int SetCodePrinted(string filePath, string DataCode)
        {
            DBHelperSQLite dbHelper = new DBHelperSQLite(filePath);
            String sql = "UPDATE StorageTable SET Printed=@Printed WHERE DataCode=@DataCode";
            List<SQLiteParameter> parameters = new List<SQLiteParameter> { };
            parameters.Add(dbHelper.CreateValueParameter("@DataCode", DataCode));
            parameters.Add(dbHelper.CreateValueParameter("@Printed", 1));
            return dbHelper.Modify(sql, parameters);
        }
    }
}
