using System.Data;
using System.Data.SQLite;

namespace twisttester.DAL
{
    /// <summary>
    /// Runs one command on its own connection, opened for that call and closed after it.
    /// </summary>
    public class SqLiteHelper
    {
        /// <summary>
        /// Returns the number of rows affected.
        /// </summary>
        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params SQLiteParameter[] parameters)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            using (SQLiteCommand command = OpenCommand(connection, commandType, commandText, parameters))
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the first column of the first row, or null where there is no row.
        /// </summary>
        public static object ExecuteScalar(string connectionString, CommandType commandType, string commandText, params SQLiteParameter[] parameters)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            using (SQLiteCommand command = OpenCommand(connection, commandType, commandText, parameters))
            {
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Returns the rows in a DataSet filled by an SQLiteDataAdapter.
        /// </summary>
        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params SQLiteParameter[] parameters)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            using (SQLiteCommand command = OpenCommand(connection, commandType, commandText, parameters))
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(command))
            {
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                return dataSet;
            }
        }

        private static SQLiteCommand OpenCommand(SQLiteConnection connection, CommandType commandType, string commandText, SQLiteParameter[] parameters)
        {
            connection.Open();
            SQLiteCommand command = new SQLiteCommand(commandText, connection);
            command.CommandType = commandType;
            if (parameters != null)
            {
                command.Parameters.AddRange(parameters);
            }
            return command;
        }
    }
}
