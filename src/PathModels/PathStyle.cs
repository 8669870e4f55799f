namespace PathModels
{
	/// <summary>
	/// How a path of an external link is written. A value is also the marker char that
	/// LinkTarget writes for it and decodes again, so the numbers follow that decoder.
	/// </summary>
	internal enum PathStyle
	{
		None = 0,
		Volume = 1,
		SameVolume = 2,
		UpDirectory = 3,
		DownDirectory = 4,
		StartupDirectory = 6,
		LibraryDirectory = 7,
		AltStartupDirectory = 8,
		Web = 9
	}
}
