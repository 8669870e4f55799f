namespace WorkbookLoading
{
	/// <summary>
	/// The messages of the loader, read by name from a table that the sources do not hold: each
	/// hands back its own name.
	/// </summary>
	internal static class Resource
	{
		internal static string FileFormatMisMatch => "FileFormatMisMatch";
	}
}
