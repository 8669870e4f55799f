namespace Aspose.Cells
{
	/// <summary>
	/// A table of data that smart markers read: column names, and rows read one after another.
	/// </summary>
	public interface ICellsDataTable
	{
		string[] Columns { get; }

		int Count { get; }

		void BeforeFirst();

		object this[int index] { get; }

		object this[string columnName] { get; }

		bool Next();
	}
}
