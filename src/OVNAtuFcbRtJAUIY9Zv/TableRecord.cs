namespace OVNAtuFcbRtJAUIY9Zv
{
	/// <summary>
	/// The record of one table of a sheet.
	/// </summary>
	internal class TableRecord : Biff2.BiffRecord
	{
	}
}
