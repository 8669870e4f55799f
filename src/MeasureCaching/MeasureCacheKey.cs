namespace MeasureCaching
{
	/// <summary>
	/// The key of a cached text measurement: the font, the text and, where given, the width.
	/// Two keys are equal when they hold the same font, text and width.
	/// </summary>
	internal class MeasureCacheKey
	{
		private readonly Aspose.Cells.Font font;

		private readonly string text;

		private readonly int width;

		internal MeasureCacheKey(Aspose.Cells.Font font, string text) : this(font, text, -1)
		{
		}

		internal MeasureCacheKey(Aspose.Cells.Font font, string text, int width)
		{
			this.font = font;
			this.text = text;
			this.width = width;
		}

		public override bool Equals(object obj)
		{
			MeasureCacheKey other = obj as MeasureCacheKey;
			return other != null && Equals(font, other.font) && text == other.text && width == other.width;
		}

		public override int GetHashCode()
		{
			return ((font == null ? 0 : font.GetHashCode()) * 31 + (text == null ? 0 : text.GetHashCode())) * 31 + width;
		}
	}
}
