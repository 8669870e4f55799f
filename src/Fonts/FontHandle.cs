using System.Drawing;

namespace Fonts
{
	/// <summary>
	/// A font of the page renderer: its family, size and style, with its metrics.
	/// </summary>
	internal class FontHandle
	{
		private string familyName;

		private float size;

		private FontStyle style;

		private FontFaceMetrics.LoadedFont metrics;

		private FontHandle(string familyName, float size, FontStyle style)
		{
			this.familyName = familyName;
			this.size = size;
			this.style = style;
		}

		internal static FontHandle Create(string familyName, float size, FontStyle style)
		{
			return new FontHandle(familyName, size, style);
		}

		internal string GetFamilyName()
		{
			return familyName;
		}

		/// <summary>
		/// The size in points.
		/// </summary>
		internal float GetSize()
		{
			return size;
		}

		internal FontStyle GetStyle()
		{
			return style;
		}

		/// <summary>
		/// The metrics of the font file that serves the family and style.
		/// </summary>
		internal FontFaceMetrics.LoadedFont GetMetrics()
		{
			if (metrics == null)
			{
				metrics = FontCatalog.FontLoader.FindFont(familyName, style, false);
			}
			return metrics;
		}

		/// <summary>
		/// The ascent at the font's size, in pixels at 96 DPI (the unit text runs are measured in).
		/// </summary>
		internal float GetAscent()
		{
			FontFaceMetrics.LoadedFont measurer = GetMetrics();
			return measurer.ConvertUnits(measurer.Ascent(), size) * 1.3333f;
		}
	}
}
