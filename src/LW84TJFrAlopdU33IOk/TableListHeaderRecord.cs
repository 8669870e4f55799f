namespace LW84TJFrAlopdU33IOk
{
	/// <summary>
	/// The header record that comes before the table records of a sheet.
	/// </summary>
	internal class TableListHeaderRecord : Biff2.BiffRecord
	{
	}
}
