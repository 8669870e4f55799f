namespace SgJ9OoFo4x2TuQ93XA6
{
	/// <summary>
	/// The page setup record of a sheet: paper, scale, orientation and print options.
	/// </summary>
	internal class PageSetupRecord : Biff2.BiffRecord
	{
	}
}
