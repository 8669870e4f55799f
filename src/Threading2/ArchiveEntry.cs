namespace Threading2
{
	/// <summary>
	/// One entry of a package archive.
	/// </summary>
	internal class ArchiveEntry
	{
	}
}
