using System.Data;
using Aspose.Cells;

namespace DataSourceLoading
{
	/// <summary>
	/// Loads the data sources of a designer from its connection.
	/// </summary>
	internal static class DataSourceLoader
	{
		/// <summary>
		/// Reads, for each table that the designer's smart markers name ("Table.Field"), all rows
		/// of the table of that name through the database connection, into a table of that name.
		/// Null without a connection. A connection that was closed is closed again afterwards.
		/// </summary>
		internal static DataSet Load(WorkbookDesigner designer, object connection)
		{
			IDbConnection db = connection as IDbConnection;
			if (db == null)
			{
				return null;
			}
			DataSet dataSet = new DataSet();
			bool opened = false;
			try
			{
				foreach (string field in designer.GetSmartMarkers())
				{
					int dot = field.IndexOf('.');
					if (dot <= 0)
					{
						continue;
					}
					string table = field.Substring(0, dot);
					if (dataSet.Tables.Contains(table))
					{
						continue;
					}
					if (db.State != ConnectionState.Open)
					{
						db.Open();
						opened = true;
					}
					using (IDbCommand command = db.CreateCommand())
					{
						command.CommandText = "SELECT * FROM [" + table.Replace("]", "]]") + "]";
						using (IDataReader reader = command.ExecuteReader())
						{
							DataTable dataTable = new DataTable(table);
							dataTable.Load(reader);
							dataSet.Tables.Add(dataTable);
						}
					}
				}
			}
			finally
			{
				if (opened)
				{
					db.Close();
				}
			}
			return dataSet;
		}
	}
}
