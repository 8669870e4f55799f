namespace ArchiveEntryCopying
{
	/// <summary>
	/// Copies one entry of a package archive into another archive when that archive is updated.
	/// </summary>
	internal class ZipEntryAction
	{
		private PackageArchiveEntries.ArchiveEntry entry;

		private PackageArchives.PackageArchive source;

		internal ZipEntryAction(PackageArchiveEntries.ArchiveEntry entry, PackageArchives.PackageArchive source)
		{
			this.entry = entry;
			this.source = source;
		}

		/// <summary>
		/// The data of the entry in its source archive.
		/// </summary>
		internal System.IO.Stream OpenData()
		{
			return this.source.OpenEntry(this.entry);
		}
	}
}
