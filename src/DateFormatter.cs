/*
 * Formats dates by turning a number-format string into a .NET custom date pattern once, at
 * construction, and applying it with DateTime.ToString and a culture. The culture comes from the
 * parser's palette, or the current culture when there is none. FormatDateTime lets the base class
 * format first and uses that pattern only when the base returns a result of kind None. When
 * rounding to the second, half a second is added before formatting.
 */
using System;
using System.Globalization;
using System.Text;
using ColorParsing;
using DateFormatting;
using NumberFormatting.Pattern;
using NumberFormatting.Symbols;
using FormatResultKinds;

internal class DateFormatter : PatternFormatter
{
	static DateFormatter()
	{
		Runtime3.Bootstrap.Initialize();
		// Stays 500 ms below DateTime.MaxValue so the AddMilliseconds(500) in FormatDateTime
		// cannot go past the largest DateTime, which AddMilliseconds rejects with an exception.
		DateFormatter.MaxRoundableDate = DateTime.MaxValue.AddMilliseconds(-500.0);
	}

	/// <param name="processWhole">Whether the format is translated whole (components and
	/// quoted runs) or only its quoted runs.</param>
	internal DateFormatter(FormatColorParser parser, string format, bool processWhole) : base(parser, format)
	{
		this.culture = parser.GetPalette() != null ? parser.GetPalette().bmg() : CultureInfo.CurrentCulture;
		this.pattern = this.ConvertPattern(format, processWhole);
	}

	protected override void ParseCharacters(char[] chars, int start, int end)
	{
	}

	private string ConvertPattern(string format, bool processWhole)
	{
		char[] chars = format.ToCharArray();
		StringBuilder stringBuilder = new StringBuilder(chars.Length);
		if (processWhole)
		{
			this.ProcessPattern(chars, 0, chars.Length, stringBuilder);
		}
		else
		{
			int i = 0;
			while (i < chars.Length)
			{
				// ParseQuoted returns the index after what it consumed, so each call must move i
				// forward or the loop never ends.
				i = this.ParseQuoted(chars, i, chars.Length, stringBuilder);
			}
		}
		return stringBuilder.ToString();
	}

	internal override FormatResult FormatDateTime(FormatContext context, DateTime date, double serial, bool roundToSecond)
	{
		FormatResult result = default;
		if (Resources2.FeatureFlags.iew(4536))
			return result;
		if (roundToSecond)
		{
			// Dates too late to round are formatted unrounded by the base; if that yields nothing,
			// the result becomes the symbol from the context's method_2.
			if (date.CompareTo(DateFormatter.MaxRoundableDate) > 0)
			{
				result = base.FormatDateTime(context, date, serial, roundToSecond);
				if (result.GetKind() == FormatKind.None)
					result.SetSymbol(context.method_2());
				return result;
			}
			// Adding half a second before a pattern that drops fractions rounds half up, e.g.
			// 10:00:00.600 becomes 10:00:01.100 and prints as 10:00:01.
			date = date.AddMilliseconds(500.0);
		}
		FormatResult formatted = base.FormatDateTime(context, date, serial, roundToSecond);
		if (formatted.GetKind() != FormatKind.None)
			return formatted;
		formatted.SetLiteral(FormatKind.Date, date.ToString(this.pattern, this.culture));
		return formatted;
	}

	private static readonly DateTime MaxRoundableDate;

	private CultureInfo culture;

	private string pattern;
}
