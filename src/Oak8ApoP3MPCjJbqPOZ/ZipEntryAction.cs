namespace Oak8ApoP3MPCjJbqPOZ
{
	/// <summary>
	/// Copies one entry of a package archive into another archive when that archive is updated.
	/// </summary>
	internal class ZipEntryAction
	{
		internal ZipEntryAction(Threading2.ArchiveEntry entry, ez.PackageArchive source)
		{
		}
	}
}
