/*
 * Each GetDataSetEx call opens its own connection, loads every result row into an in-memory
 * DataTable and returns it wrapped, so the rows stay readable after the connection closes.
 */
namespace OESLibrary
{
    using System.Data;
    using System.Data.SQLite;

    /// <summary>
    /// Runs SQL on the SQLite database that ConfigInfo.ConnectionString names.
    /// </summary>
    public class DbSQL
    {
        public static DataSetEx GetDataSetEx(string sql)
        {
            using (SQLiteConnection connection = new SQLiteConnection(ConfigInfo.ConnectionString))
            using (SQLiteCommand command = new SQLiteCommand(sql, connection))
            {
                connection.Open();
                DataTable table = new DataTable();
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    // Loading happens while the reader is still open; the using blocks then close
                    // reader and connection.
                    table.Load(reader);
                }
                return new DataSetEx(table);
            }
        }
    }
}
