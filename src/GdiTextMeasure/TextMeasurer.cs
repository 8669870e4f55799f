/*
 * Answers text and region measurement queries by forwarding each one to a single Graphics, so
 * every result follows that Graphics' resolution and settings. The parameterless constructor
 * creates a 1×1 bitmap only to obtain a Graphics when there is no drawing surface; the other
 * constructor wraps a caller's Graphics and owns no bitmap.
 */
namespace GdiTextMeasure
{
	internal class TextMeasurer : global::TextMeasuringContexts.GraphicsContextBase
	{
		private global::System.Drawing.Graphics graphics;

		private global::System.Drawing.Bitmap measureBitmap;

		internal TextMeasurer()
		{
			measureBitmap = new global::System.Drawing.Bitmap(1, 1);
			graphics = global::System.Drawing.Graphics.FromImage(measureBitmap);
		}

		internal TextMeasurer(global::System.Drawing.Graphics graphics)
		{
			this.graphics = graphics;
		}

		/// <summary>
		/// Bounds come back in the coordinate space of the wrapped Graphics.
		/// </summary>
		public global::System.Drawing.RectangleF GetRegionBounds(global::System.Drawing.Region region)
		{
			return region.GetBounds(graphics);
		}

		public override bool IsRegionEmpty(global::System.Drawing.Region region)
		{
			return region.IsEmpty(graphics);
		}

		public override float GetFontHeight(global::System.Drawing.Font font)
		{
			return font.GetHeight(graphics);
		}

		public global::System.Drawing.SizeF MeasureText(string text, global::System.Drawing.Font font)
		{
			return graphics.MeasureString(text, font);
		}

		public global::System.Drawing.SizeF MeasureTextInArea(string text, global::System.Drawing.Font font, global::System.Drawing.SizeF layoutArea)
		{
			return graphics.MeasureString(text, font, layoutArea);
		}

		public global::System.Drawing.SizeF MeasureTextAtPoint(string text, global::System.Drawing.Font font, global::System.Drawing.PointF origin, global::System.Drawing.StringFormat format)
		{
			return graphics.MeasureString(text, font, origin, format);
		}

		public global::System.Drawing.SizeF MeasureTextInAreaFormatted(string text, global::System.Drawing.Font font, global::System.Drawing.SizeF layoutArea, global::System.Drawing.StringFormat format)
		{
			return graphics.MeasureString(text, font, layoutArea, format);
		}

		public global::System.Drawing.SizeF MeasureTextWithLines(string text, global::System.Drawing.Font font, int width, global::System.Drawing.StringFormat format)
		{
			return graphics.MeasureString(text, font, width, format);
		}

		/// <summary>
		/// Disposes the Graphics in both cases, including one passed to the second constructor,
		/// then the private bitmap if there is one. Nulling each field makes a repeated call do
		/// nothing.
		/// </summary>
		public void Dispose()
		{
			if (graphics != null)
			{
				graphics.Dispose();
				graphics = null;
			}
			if (measureBitmap != null)
			{
				measureBitmap.Dispose();
				measureBitmap = null;
			}
		}
	}
}
