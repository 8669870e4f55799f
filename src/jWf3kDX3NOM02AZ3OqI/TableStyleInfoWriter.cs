namespace jWf3kDX3NOM02AZ3OqI
{
	/// <summary>
	/// Writes the style info record of a table.
	/// </summary>
	internal class TableStyleInfoWriter : Kvt7D05LfOiETBonIxH.RecordBase
	{
		internal TableStyleInfoWriter(Aspose.Cells.Tables.ListObject listObject)
		{
		}
	}
}
