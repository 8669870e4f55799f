namespace au7XFZFnVdbT5CsDhCe
{
	/// <summary>
	/// The header or the footer margin of a sheet's page setup.
	/// </summary>
	internal class PageMarginRecord : Biff2.BiffRecord
	{
		internal PageMarginRecord(bool isHeader)
		{
		}
	}
}
