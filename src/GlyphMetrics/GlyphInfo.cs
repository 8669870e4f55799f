namespace GlyphMetrics
{
	/// <summary>
	/// One glyph of a font: its index and its advance width.
	/// </summary>
	internal class GlyphInfo
	{
		private int glyphIndex;

		private int advanceWidth;

		private short leftSideBearing;

		internal GlyphInfo(int glyphIndex, int advanceWidth, short leftSideBearing)
		{
			this.glyphIndex = glyphIndex;
			this.advanceWidth = advanceWidth;
			this.leftSideBearing = leftSideBearing;
		}

		internal int GlyphIndex()
		{
			return glyphIndex;
		}

		/// <summary>
		/// The advance width in font units.
		/// </summary>
		internal int AdvanceWidth()
		{
			return advanceWidth;
		}

		/// <summary>
		/// Writes the glyph's horizontal metric: the advance width, then the left side bearing.
		/// </summary>
		internal void WriteTo(FontFileWriting.FontBinaryWriter writer)
		{
			writer.WriteUInt16((ushort)advanceWidth);
			writer.WriteInt16(leftSideBearing);
		}
	}
}
