namespace PartCompression
{
	/// <summary>
	/// The compression of a part's data.
	/// </summary>
	internal enum LineColorValue
	{
		None,
		Gzip,
		Deflate,
		Unknown
	}
}
