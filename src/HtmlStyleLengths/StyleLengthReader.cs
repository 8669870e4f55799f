using System;
using System.Globalization;

namespace HtmlStyleLengths
{
	/// <summary>
	/// Reads lengths and font settings from the style text of an imported HTML element.
	/// </summary>
	internal class StyleLengthReader
	{
		/// <summary>
		/// Splits a length such as "12.5pt" into its number and its unit in lower case; false
		/// when the text does not start with a number.
		/// </summary>
		private static bool SplitLength(string text, out double number, out string unit)
		{
			number = 0;
			unit = "";
			if (text == null)
				return false;
			text = text.Trim();
			int end = 0;
			while (end < text.Length && (char.IsDigit(text[end]) || text[end] == '.' || (end == 0 && (text[end] == '-' || text[end] == '+'))))
				end++;
			if (end == 0 || !double.TryParse(text.Substring(0, end), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
				return false;
			unit = text.Substring(end).Trim().ToLowerInvariant();
			return true;
		}

		/// <summary>
		/// A length of the style text in whole pixels (96 to the inch); a bare number is taken as
		/// pixels, text that is no length as 0.
		/// </summary>
		internal static int ToPixels(string text)
		{
			double number;
			string unit;
			if (!SplitLength(text, out number, out unit))
				return 0;
			switch (unit)
			{
				case "pt": number = number * 96 / 72; break;
				case "pc": number = number * 16; break;
				case "in": number = number * 96; break;
				case "cm": number = number * 96 / 2.54; break;
				case "mm": number = number * 96 / 25.4; break;
				case "em": number = number * 16; break;
			}
			return (int)Math.Round(number);
		}

		/// <summary>
		/// A font size of the style text in points: lengths in any unit and the size keywords;
		/// 12 (the medium size) for text that is neither.
		/// </summary>
		internal static double ToFontSize(string text)
		{
			double number;
			string unit;
			if (SplitLength(text, out number, out unit))
			{
				switch (unit)
				{
					case "px": return number * 72 / 96;
					case "pc": return number * 12;
					case "in": return number * 72;
					case "cm": return number * 72 / 2.54;
					case "mm": return number * 72 / 25.4;
					case "em": return number * 12;
					default: return number;
				}
			}
			switch (text == null ? "" : text.Trim().ToLowerInvariant())
			{
				case "xx-small": return 7;
				case "x-small": return 7.5;
				case "small": return 10;
				case "large": return 13.5;
				case "x-large": return 18;
				case "xx-large": return 24;
				default: return 12;
			}
		}

		/// <summary>
		/// Sets the font's name to the first family of a font-family list.
		/// </summary>
		internal static void SetFontName(string families, Aspose.Cells.Font font)
		{
			if (families == null)
				return;
			string name = families.Split(',')[0].Trim().Trim('"', '\'').Trim();
			if (name.Length > 0)
				font.Name = name;
		}

		/// <summary>
		/// A font weight of the style text: 700 for bold, 400 for normal, a number as given
		/// (100 to 1000).
		/// </summary>
		internal static ushort ToFontWeight(string text)
		{
			string value = text == null ? "" : text.Trim().ToLowerInvariant();
			if (value == "bold" || value == "bolder")
				return 700;
			int weight;
			if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out weight))
				return (ushort)Math.Max(100, Math.Min(1000, weight));
			return 400;
		}
	}
}
