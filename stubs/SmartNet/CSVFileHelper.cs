// Stand-in for SmartNet.CSVFileHelper (the maker's CSV export): writes a DataTable as CSV with a header line.
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace SmartNet
{
    public static class CSVFileHelper
    {
        public static void DtConvertToCsv(DataTable dt, string fileName)
        {
            string folder = Path.GetDirectoryName(fileName);
            if (!string.IsNullOrEmpty(folder))
            {
                Directory.CreateDirectory(folder);
            }
            using (StreamWriter writer = new StreamWriter(fileName, false, new UTF8Encoding(true)))
            {
                writer.WriteLine(string.Join(",", dt.Columns.Cast<DataColumn>().Select(c => Field(c.ColumnName))));
                foreach (DataRow row in dt.Rows)
                {
                    writer.WriteLine(string.Join(",", row.ItemArray.Select(v => Field(v?.ToString() ?? ""))));
                }
            }
        }

        private static string Field(string value)
        {
            if (value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0)
            {
                return "\"" + value.Replace("\"", "\"\"") + "\"";
            }
            return value;
        }
    }
}
