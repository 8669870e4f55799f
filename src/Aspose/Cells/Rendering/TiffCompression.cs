namespace Aspose.Cells.Rendering
{
	/// <summary>
	/// The compression of a TIFF image.
	/// </summary>
	public enum TiffCompression
	{
		CompressionNone,
		CompressionRle,
		CompressionCCITT3,
		CompressionCCITT4,
		CompressionLZW
	}
}
