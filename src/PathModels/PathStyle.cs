namespace PathModels
{
	/// <summary>
	/// How a path of an external link is written: the marker that starts each part.
	/// </summary>
	internal enum PathStyle
	{
		None,
		AltStartupDirectory,
		DownDirectory,
		LibraryDirectory,
		SameVolume,
		StartupDirectory,
		UpDirectory,
		Volume,
		Web
	}
}
