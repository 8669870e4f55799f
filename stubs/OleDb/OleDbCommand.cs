// Stand-in for the OLE DB command of System.Data.OleDb: it hands its SQL to SQLite on the
// connection's database (see OleDbConnection).
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbCommand
    {
        internal readonly SqliteCommand Inner;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            Inner = new SqliteCommand(cmdText, connection.Inner);
        }

        public int ExecuteNonQuery()
        {
            return Inner.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            return Inner.ExecuteScalar();
        }
    }
}
