namespace PartCompression
{
	/// <summary>
	/// The compression of a part's data.
	/// </summary>
	internal enum PartCompressionKind
	{
		None,
		Gzip,
		Deflate,
		Unknown
	}
}
