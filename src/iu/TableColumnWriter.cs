namespace iu
{
	/// <summary>
	/// Writes the record of one table column.
	/// </summary>
	internal class TableColumnWriter : Kvt7D05LfOiETBonIxH.RecordBase
	{
		internal TableColumnWriter(Aspose.Cells.Tables.ListColumn listColumn)
		{
		}
	}
}
