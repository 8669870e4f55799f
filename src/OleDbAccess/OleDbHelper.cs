using System;
using System.Data;
using System.Data.OleDb;

namespace OleDbAccess 
{
    /// <summary>
    /// Holds one shared connection to the Access database in the data directory, and every method
    /// runs its commands on it.
    /// </summary>
    internal class OleDbHelper
    {
        public OleDbConnection Connection;
        public string ConnectionString;
        private string dataDirectory;

        /// <summary>
        /// Opens the connection at once, so construction throws if the database file or the ACE
        /// provider is unavailable.
        /// </summary>
        public OleDbHelper()
        {
            this.dataDirectory = AppConfig.AppState.DataPath;
            this.ConnectionString = "PROVIDER=Microsoft.ACE.OLEDB.12.0;Data Source=";
            string str = ConnectionString;
            ConnectionString = (str + this.dataDirectory) + @"\new-return-data-aqs(重扶第三次备份).accdb;Persist Security Info=False";

            this.Connection = new OleDbConnection(ConnectionString);
            this.Connection.Open();
        }

        public OleDbConnection GetConnection()
        {
            // Any state other than Open, including Broken, triggers Open, which may throw.
            if (this.Connection.State != ConnectionState.Open)
                this.Connection.Open();
            return this.Connection;
        }

        public void CloseConnection()
        {
            this.Connection.Close();
        }

        public DataTable QueryTable(string sql)
        {
            OleDbDataAdapter adapter = new OleDbDataAdapter();
            OleDbCommand oleDbCommand = new OleDbCommand(sql, this.Connection);
            adapter.SelectCommand = oleDbCommand;
            DataTable dataTable = new DataTable();
            // Fill opens a closed connection itself and closes it again afterwards, so queries
            // also work after CloseConnection.
            adapter.Fill(dataTable);
            return dataTable;
        }

        public DataSet QueryDataSet(string sql, string tableName)
        {
            OleDbDataAdapter adapter = new OleDbDataAdapter();
            OleDbCommand oleDbCommand = new OleDbCommand(sql, this.Connection);
            adapter.SelectCommand = oleDbCommand;
            DataSet dataSet = new DataSet();
            dataSet.Tables.Add(tableName);
            adapter.Fill(dataSet, tableName);
            return dataSet;
        }
        /// <summary>
        /// Fills the caller's DataSet in place and returns that same instance.
        /// </summary>
        public DataSet FillDataSet(string sql, string tableName, DataSet dataSet)
        {
            OleDbDataAdapter adapter = new OleDbDataAdapter();
            OleDbCommand oleDbCommand = new OleDbCommand(sql, this.Connection);
            adapter.SelectCommand = oleDbCommand;
            adapter.Fill(dataSet, tableName);
            return dataSet;
        }

        public OleDbDataAdapter CreateAdapter(string sql)
        {
            OleDbDataAdapter adapter = new OleDbDataAdapter();
            OleDbCommand oleDbCommand = new OleDbCommand(sql, this.Connection);
            adapter.SelectCommand = oleDbCommand;
            return adapter;
        }

        /// <summary>
        /// Errors are written to the console and reported only as false. With a closed connection
        /// this always returns false, because ExecuteNonQuery does not open it.
        /// </summary>
        public bool ExecuteNonQuery(string sql)
        {
            OleDbCommand oleDbCommand = new OleDbCommand(sql, this.Connection);
            try
            {
                oleDbCommand.ExecuteNonQuery();
                return true;
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
                return false;
            }
        }

        public int ExecuteScalarInt(string sql)
        {
            int result = 0;
            OleDbCommand oleDbCommand = new OleDbCommand(sql, this.Connection);
            try
            {
                // Any numeric result is converted to Int32. A null result (no row), DBNull or a
                // failed query falls to the catch, which passes the error on, so a failure is
                // never taken for a real zero.
                result = (int) Convert.ChangeType(oleDbCommand.ExecuteScalar(), typeof(int));
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
                throw;
            }
            return result;
        }

        public string ExecuteScalarString(string sql)
        {
            string result = "";
            OleDbCommand oleDbCommand = new OleDbCommand(sql, this.Connection);
            try
            {
                // No row gives null and throws, so it returns "0". DBNull becomes "" instead.
                result = oleDbCommand.ExecuteScalar().ToString();
            }
            catch (Exception exception)
            {
                System.Diagnostics.Debug.WriteLine(exception.Message);
                result = "0";
            }
            return result;
        }
    }
}
