namespace qluZ62lnbK5POUj5qin
{
	/// <summary>
	/// The record of a sheet's standard column width.
	/// </summary>
	internal class ColumnDefaultsRecord : Biff2.BiffRecord
	{
		internal ColumnDefaultsRecord(double width, double characterWidth)
		{
		}
	}
}
