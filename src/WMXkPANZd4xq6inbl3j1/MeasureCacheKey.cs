namespace WMXkPANZd4xq6inbl3j1
{
	/// <summary>
	/// The key of a cached text measurement: the font, the text and, where given, the width.
	/// </summary>
	internal class MeasureCacheKey
	{
		internal MeasureCacheKey(Aspose.Cells.Font font, string text)
		{
		}

		internal MeasureCacheKey(Aspose.Cells.Font font, string text, int width)
		{
		}
	}
}
