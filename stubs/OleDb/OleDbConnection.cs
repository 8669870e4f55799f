// Stand-in for the OLE DB connection of System.Data.OleDb, whose Access (ACE) provider exists on
// Windows only. It opens the database file that the connection string names with SQLite through
// Mono.Data.Sqlite; the program ships that file as a SQLite database.
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal readonly SqliteConnection Inner;

        /// <summary>
        /// Takes the file from the connection string's Data Source, with Windows separators
        /// turned into this system's. The file must exist, as with Access.
        /// </summary>
        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            string file = ((string)builder["Data Source"]).Replace('\\', Path.DirectorySeparatorChar);
            Inner = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, FailIfMissing = true }.ConnectionString);
        }

        public ConnectionState State
        {
            get { return Inner.State; }
        }

        public void Open()
        {
            Inner.Open();
        }

        public void Close()
        {
            Inner.Close();
        }
    }
}
