using System.Data;
using System.Data.SqlClient;

namespace Traceability
{
    /// <summary>
    /// SQL Server helper over one connection string, used by the MSSql bulk path of
    /// BulkDataHandle.
    /// </summary>
    public class DBHelperSQL
    {
        private readonly string connectionString;

        public DBHelperSQL(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// Copies every row of dt into tableName with SqlBulkCopy in one transaction. Columns are
        /// matched by name.
        /// </summary>
        public void MultiInsert(DataTable dt, string tableName)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                using (SqlTransaction transaction = connection.BeginTransaction())
                {
                    using (SqlBulkCopy bulkCopy = new SqlBulkCopy(connection, SqlBulkCopyOptions.Default, transaction))
                    {
                        bulkCopy.DestinationTableName = tableName;
                        bulkCopy.BatchSize = dt.Rows.Count;
                        foreach (DataColumn column in dt.Columns)
                        {
                            bulkCopy.ColumnMappings.Add(column.ColumnName, column.ColumnName);
                        }
                        bulkCopy.WriteToServer(dt);
                    }
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Runs a query and returns its rows as the first table of a DataSet.
        /// </summary>
        public DataSet Query(string sql)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand command = new SqlCommand(sql, connection))
            using (SqlDataAdapter adapter = new SqlDataAdapter(command))
            {
                DataSet ds = new DataSet();
                adapter.Fill(ds);
                return ds;
            }
        }
    }
}
