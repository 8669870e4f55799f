namespace KcrKgHFX5TBZXyjN0ep
{
	/// <summary>
	/// A record of the columns of a table.
	/// </summary>
	internal class TableColumnRecord : Biff2.BiffRecord
	{
	}
}
