// Stand-in for the OLE DB data adapter of System.Data.OleDb: it fills tables through SQLite's
// adapter, which opens a closed connection for the fill and closes it again.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbDataAdapter
    {
        public OleDbCommand SelectCommand { get; set; }

        public int Fill(DataTable dataTable)
        {
            return new SqliteDataAdapter(SelectCommand.Inner).Fill(dataTable);
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            return new SqliteDataAdapter(SelectCommand.Inner).Fill(dataSet, srcTable);
        }
    }
}
