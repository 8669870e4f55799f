/*
 * Formats numbers through NumberFormatterBase, rounding with the integer-digit setting and marking
 * the first decimal separator of the output as run 1. After parsing, it reports the decimal places
 * found to the builder's lRiZSsanM.
 */
using ColorParsing;
using NumberFormatters;
using PatternBuilding;

internal class DecimalPointFormatter : NumberFormatterBase
{
	internal DecimalPointFormatter(FormatColorParser parser, string format) : base(parser, format)
	{
		Runtime3.Bootstrap.Initialize();
	}

	protected override double Round(double value)
	{
		if (value == 0.0)
			return 0.0;
		return DecimalRounding.Rounding.NHyZhewxM(value, FormatSettings.GetIntegerDigits());
	}

	protected override char[] Transform(char[] chars, int[] starts, int[] lengths)
	{
		for (int i = 0; i < chars.Length; i++)
		{
			if (chars[i] == this.DecimalSeparator())
			{
				// Only the first separator is recorded; slot 1 of starts and lengths marks it as a
				// one-character run.
				starts[1] = i;
				lengths[1] = 1;
				break;
			}
		}
		return chars;
	}

	protected override void ParseInto(char[] chars, int start, int end, PatternBuilder builder)
	{
		// -1 stays as the value when no token sets decimal places, and it selects the first
		// lRiZSsanM call below.
		FormatSettings.SetDecimalPlaces(-1);
		while (start < end)
		{
			start = this.ParseToken(chars, start, end, builder);
		}
		if (FormatSettings.GetDecimalPlaces() < 0)
		{
			builder.lRiZSsanM(true, builder.TargetBuilder().Length);
			return;
		}
		builder.lRiZSsanM(false, FormatSettings.GetDecimalPlaces() + 1);
	}
}
