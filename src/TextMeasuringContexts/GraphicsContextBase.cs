namespace TextMeasuringContexts
{
	/// <summary>
	/// Measures text, fonts and regions against the graphics that output is drawn to.
	/// </summary>
	internal abstract class GraphicsContextBase
	{
		/// <summary>
		/// Whether the region covers nothing on the graphics.
		/// </summary>
		public abstract bool IsRegionEmpty(System.Drawing.Region region);

		/// <summary>
		/// The line spacing of the font on the graphics.
		/// </summary>
		public abstract float GetFontHeight(System.Drawing.Font font);

		internal float GetLineHeight(System.Drawing.Font font)
		{
			return GetFontHeight(font);
		}
	}
}
