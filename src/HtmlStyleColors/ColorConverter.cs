using System;
using System.Drawing;
using System.Globalization;
using Aspose.Cells;

namespace HtmlStyleColors
{
	/// <summary>
	/// Reads colours, underlines and fill patterns from the style text of an imported HTML element.
	/// </summary>
	internal class ColorConverter
	{
		/// <summary>
		/// What bwu answers for a number written with a fraction or an exponent.
		/// </summary>
		internal const int yghjPNYhV = 1;

		/// <summary>
		/// What bwu answers for a whole number.
		/// </summary>
		internal const int WholeNumber = 0;

		// The fill pattern names of the style text and the patterns that they stand for.
		private static readonly string[] PatternNames =
		{
			"none", "solid", "gray-50", "gray-75", "gray-25", "horz-stripe", "vert-stripe", "reverse-dark-down",
			"diag-stripe", "diag-cross", "thick-diag-cross", "thin-horz-stripe", "thin-vert-stripe",
			"thin-reverse-diag-stripe", "thin-diag-stripe", "thin-horz-cross", "thin-diag-cross", "gray-125", "gray-0625"
		};

		private static readonly BackgroundType[] PatternTypes =
		{
			BackgroundType.None, BackgroundType.Solid, BackgroundType.Gray50, BackgroundType.Gray75, BackgroundType.Gray25,
			BackgroundType.HorizontalStripe, BackgroundType.VerticalStripe, BackgroundType.ReverseDiagonalStripe,
			BackgroundType.DiagonalStripe, BackgroundType.DiagonalCrosshatch, BackgroundType.ThickDiagonalCrosshatch,
			BackgroundType.ThinHorizontalStripe, BackgroundType.ThinVerticalStripe, BackgroundType.ThinReverseDiagonalStripe,
			BackgroundType.ThinDiagonalStripe, BackgroundType.ThinHorizontalCrosshatch, BackgroundType.ThinDiagonalCrosshatch,
			BackgroundType.Gray12, BackgroundType.Gray6
		};

		/// <summary>
		/// A colour of the style text: "#RGB", "#RRGGBB", "rgb(r,g,b)", "[r,g,b]" or a colour
		/// name; Color.Empty (automatic) for "auto" and for text that is no colour.
		/// </summary>
		internal static Color dycngAB8d(string text)
		{
			if (text == null)
				return Color.Empty;
			string value = text.Trim();
			if (value.Length == 0 || string.Equals(value, "auto", StringComparison.OrdinalIgnoreCase))
				return Color.Empty;
			string lower = value.ToLowerInvariant();
			if (lower.StartsWith("rgb(") && lower.EndsWith(")"))
				return FromComponents(value.Substring(4, value.Length - 5));
			if (lower.StartsWith("[") && lower.EndsWith("]"))
				return FromComponents(value.Substring(1, value.Length - 2));
			try
			{
				Color color = ColorTranslator.FromHtml(value);
				return color.IsEmpty ? color : Color.FromArgb(255, color);
			}
			catch (Exception)
			{
				return Color.Empty;
			}
		}

		private static Color FromComponents(string text)
		{
			string[] parts = text.Split(',');
			if (parts.Length < 3)
				return Color.Empty;
			int[] rgb = new int[3];
			for (int i = 0; i < 3; i++)
			{
				double number;
				string part = parts[i].Trim();
				bool percent = part.EndsWith("%");
				if (!double.TryParse(percent ? part.TrimEnd('%') : part, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
					return Color.Empty;
				rgb[i] = (int)Math.Round(Math.Max(0, Math.Min(255, percent ? number * 255 / 100 : number)));
			}
			return Color.FromArgb(255, rgb[0], rgb[1], rgb[2]);
		}

		/// <summary>
		/// The underline of a text-decoration value.
		/// </summary>
		internal static FontUnderlineType AVLODwHv4(string text)
		{
			if (text == null || text.IndexOf("underline", StringComparison.OrdinalIgnoreCase) < 0)
				return FontUnderlineType.None;
			return text.IndexOf("double", StringComparison.OrdinalIgnoreCase) >= 0 ? FontUnderlineType.Double : FontUnderlineType.Single;
		}

		/// <summary>
		/// The kind of a number text: yghjPNYhV when it has a fraction or an exponent or is too
		/// large for an int, else WholeNumber.
		/// </summary>
		internal static int bwu(string text)
		{
			int whole;
			if (text.IndexOfAny(new char[] { '.', 'e', 'E' }) >= 0 || !int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out whole))
				return yghjPNYhV;
			return WholeNumber;
		}

		/// <summary>
		/// Reads a fill pattern value such as "red gray-50" or "auto none" into its pattern and
		/// its pattern colour (Color.Empty for automatic).
		/// </summary>
		private static BackgroundType ReadPattern(string text, out Color patternColor)
		{
			BackgroundType pattern = BackgroundType.None;
			patternColor = Color.Empty;
			foreach (string part in text.Trim().Split(' '))
			{
				if (part.Length == 0)
					continue;
				int index = Array.IndexOf(PatternNames, part.ToLowerInvariant());
				if (index >= 0)
					pattern = PatternTypes[index];
				else
					patternColor = dycngAB8d(part);
			}
			return pattern;
		}

		/// <summary>
		/// Sets the fill of a style from a pattern value alone.
		/// </summary>
		internal static void MVx6IxqYA(string text, Style style)
		{
			Color patternColor;
			BackgroundType pattern = ReadPattern(text, out patternColor);
			style.Pattern = pattern;
			if (pattern != BackgroundType.None && !patternColor.IsEmpty)
				style.ForegroundColor = patternColor;
		}

		/// <summary>
		/// Sets the fill of a style from a pattern value and the background colour: the pattern is
		/// drawn in its own colour over the background; without a pattern the background is a
		/// solid fill.
		/// </summary>
		internal static void QM0wZBEgM(string text, Style style, Color background)
		{
			Color patternColor;
			BackgroundType pattern = ReadPattern(text, out patternColor);
			if (pattern == BackgroundType.None || pattern == BackgroundType.Solid)
			{
				style.Pattern = BackgroundType.Solid;
				style.ForegroundColor = background;
				return;
			}
			style.Pattern = pattern;
			if (!patternColor.IsEmpty)
				style.ForegroundColor = patternColor;
			style.BackgroundColor = background;
		}
	}
}
