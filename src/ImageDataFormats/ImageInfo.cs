namespace ImageDataFormats
{
	/// <summary>
	/// The format of image data.
	/// </summary>
	internal enum ImageInfo
	{
		Jpeg,
		Png,
		Wmf,
		Emf,
		Bmp,
		Icon,
		Wmz,
		Gif,
		Tiff
	}
}
