using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace Traceability
{
    /// <summary>
    /// SQLite helper bound to one database file. The constructor only keeps the path; the file is
    /// created by SQLite when the first statement opens it.
    /// </summary>
    public class DBHelperSQLite
    {
        private readonly string connectionString;

        public DBHelperSQLite(string path)
        {
            connectionString = "Data Source=" + path;
        }

        /// <summary>
        /// Parameter whose value is taken from the DataTable column sourceColumn on each row of
        /// MultiInsert.
        /// </summary>
        public SQLiteParameter CreateMapParameter(string name, string sourceColumn)
        {
            SQLiteParameter parameter = new SQLiteParameter();
            parameter.ParameterName = name;
            parameter.SourceColumn = sourceColumn;
            return parameter;
        }

        /// <summary>
        /// Parameter with a fixed value.
        /// </summary>
        public SQLiteParameter CreateValueParameter(string name, object value)
        {
            return new SQLiteParameter(name, value);
        }

        /// <summary>
        /// Runs a statement that changes data and returns the number of affected rows.
        /// </summary>
        public int Modify(string sql, List<SQLiteParameter> parameters = null)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                using (SQLiteCommand command = CreateCommand(connection, sql, parameters))
                {
                    return command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Runs a query and returns its rows as the first table of a DataSet.
        /// </summary>
        public DataSet Select(string sql, List<SQLiteParameter> parameters = null)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                using (SQLiteCommand command = CreateCommand(connection, sql, parameters))
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(command))
                {
                    DataSet ds = new DataSet();
                    adapter.Fill(ds);
                    return ds;
                }
            }
        }

        /// <summary>
        /// Runs the insert statement once for every added row of dt in one transaction, binding each
        /// parameter to its SourceColumn, and returns the number of inserted rows. Nothing is kept
        /// when a row fails.
        /// </summary>
        public int MultiInsert(string sql, List<SQLiteParameter> parameters, DataTable dt)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                using (SQLiteCommand command = CreateCommand(connection, sql, parameters))
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter())
                {
                    command.Transaction = transaction;
                    adapter.InsertCommand = command;
                    int count = adapter.Update(dt);
                    transaction.Commit();
                    return count;
                }
            }
        }

        private static SQLiteCommand CreateCommand(SQLiteConnection connection, string sql, List<SQLiteParameter> parameters)
        {
            SQLiteCommand command = new SQLiteCommand(sql, connection);
            if (parameters != null)
            {
                command.Parameters.AddRange(parameters.ToArray());
            }
            return command;
        }
    }
}
