namespace ez
{
	/// <summary>
	/// A package (zip archive) that a workbook is read from: its entries, found by name.
	/// </summary>
	internal class PackageArchive
	{
	}
}
