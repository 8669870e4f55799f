/*
 * Writes the fractional-seconds part of a date: the decimal separator, then the date's
 * milliseconds, cut to tenths or hundredths for one or two digits and left-padded with zeros to
 * the digit count. The base class wraps this output in the prefix and suffix.
 */
using System;
using System.Text;
using DateFormatting;
using DateFormatting.Literals;
using ColorParsing;
using NumberFormatting.Symbols;

namespace DateFormatting.Fractions
{
	internal class FractionalSecondsFormatter : LiteralSectionFormatter
	{
		/// <summary>
		/// The maximum number of characters to use as sub-second precision.
		/// </summary>
		private readonly int NumberSubSecondCharacters;

		internal FractionalSecondsFormatter (FormatColorParser format,
			string prefix, string suffix, int digits)
			: base (format, prefix, suffix)
		{
			NumberSubSecondCharacters = digits;
		}

		protected override void AppendBody(FormatContext value, DateTime date, double dateDouble, StringBuilder builder)
		{
			int msVal = date.Millisecond;
			switch (NumberSubSecondCharacters)
			{
				// Truncate to deci- and centi-seconds
				case 1:
					// Division truncates rather than rounds: 987 ms gives 9 for one digit and 98
					// for two.
					msVal = (int)(msVal / 100f);
					break;
				case 2:
					msVal = (int)(msVal / 10f);
					break;
			}

			builder.Append (formatReader.GetPalette().bmg().NumberFormat.NumberDecimalSeparator);
			// Three or more digits keep whole milliseconds, so 5 ms with three digits becomes
			// "005".
			string millisecs = msVal.ToString();
			// Pad zeroes
			for (int i = millisecs.Length ;  i < NumberSubSecondCharacters ; ++i)
				builder.Append('0');
			builder.Append(millisecs);
		}
	}
}
