namespace el
{
	/// <summary>
	/// Writes the header record of a table.
	/// </summary>
	internal class TableHeaderWriter : Kvt7D05LfOiETBonIxH.RecordBase
	{
		internal TableHeaderWriter(Aspose.Cells.Tables.ListObject listObject)
		{
		}
	}
}
