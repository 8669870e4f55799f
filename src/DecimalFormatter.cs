/*
 * Renders numbers in a general format sized to the places available. Evaluate defers to the base
 * parser, then sends Int32, Double and DateTime values (the last converted by T6luatGVD) to
 * FormatNumber. FormatNumber strips the sign, evaluates optional prefix and suffix formatters,
 * asks the context how many places there are and calls BuildDigits. BuildDigits chooses fixed or
 * scientific form from the value's magnitude and that width, rounding half up by adding 0.5 and
 * truncating to long. Whenever a step cannot fit, the result becomes the symbol from
 * context.method_2().
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using ColorParsing;
using ValueParsing;
using NumberFormatCultures;
using NumberFormatting.Pattern;
using NumberFormatting.Symbols;
using FormatResultKinds;
using NumberFormatSections;

internal class DecimalFormatter : ValueParserBase
{
	static DecimalFormatter()
	{
		Runtime3.Bootstrap.Initialize();
		// Entry i for i from 1 to 15 is 10^i - 0.5, the least value whose rounding to an integer
		// needs i + 1 digits; BuildDigits indexes the table by width, so widths are expected to
		// stay within 0 to 16.
		RoundingThresholds = new double[]
		{
			0.95,
			9.5,
			99.5,
			999.5,
			9999.5,
			99999.5,
			999999.5,
			9999999.5,
			99999999.5,
			999999999.5,
			9999999999.5,
			99999999999.5,
			999999999999.5,
			9999999999999.5,
			99999999999999.5,
			999999999999999.5,
			1E+16
		};
	}

	internal DecimalFormatter(FormatColorParser parser, string format) : base(parser, format)
	{
		this.ApplySymbols(parser.GetPalette() ?? CultureHost.method_0());
	}

	protected override void ParseCharacters(char[] chars, int start, int end)
	{
	}

	public override FormatResult Evaluate(FormatContext context, TypeCode typeCode, object value)
	{
		FormatResult result = default;
		if (Resources2.FeatureFlags.iew(4508))
			return result;
		// Any base result whose kind is not None is returned as is; only kind None falls through,
		// and FormatNumber then fills that same result.
		result = base.Evaluate(context, typeCode, value);
		if (result.GetKind() != FormatKind.None)
			return result;
		switch (typeCode)
		{
			case TypeCode.Int32:
				this.FormatNumber(context, (int)value, result);
				break;
			case TypeCode.Double:
				this.FormatNumber(context, (double)value, result);
				break;
			case TypeCode.DateTime:
				this.FormatNumber(context, this.T6luatGVD((DateTime)value), result);
				break;
			default:
				this.AppendValue(value, typeCode, result);
				break;
		}
		return result;
	}

	private void FormatNumber(FormatContext context, double value, FormatResult result)
	{
		if (Resources2.FeatureFlags.iew(4512))
			return;
		bool negative;
		// Digits are built from the absolute value, and the sign is put back as a leading '-'
		// before any prefix.
		if (value < 0.0)
		{
			negative = true;
			value = -value;
		}
		else
		{
			negative = false;
		}
		FormatResult prefix = null;
		FormatResult suffix = null;
		if (this.hasAffixes)
		{
			if (negative && (this.negativeRejected || this.negativeInvalid))
			{
				result.SetSymbol(context.method_2());
				return;
			}
			if (this.prefixFormatter != null)
			{
				// Affixes are evaluated on the absolute value; an affix result that is a single
				// character turns the whole value into the method_2 symbol.
				prefix = this.prefixFormatter.Evaluate(context, TypeCode.Double, value);
				if (prefix.IsSingleChar())
				{
					result.SetSymbol(context.method_2());
					return;
				}
			}
			if (this.suffixFormatter != null)
			{
				suffix = this.suffixFormatter.Evaluate(context, TypeCode.Double, value);
				if (suffix.IsSingleChar())
				{
					result.SetSymbol(context.method_2());
					return;
				}
			}
		}
		int width;
		StringBuilder affixText;
		if (context.method_0() == null)
		{
			width = CultureHost.method_0().method_13();
		}
		else
		{
			affixText = null;
			if (this.hasAffixes)
			{
				affixText = new StringBuilder();
				if (prefix != null)
				{
					affixText.Append(prefix.Format(0, false));
				}
				if (suffix != null)
				{
					affixText.Append(suffix.Format(0, false));
				}
			}
			// The places left shrink by the rendered affix text and, through the negative flag, by
			// the sign; fewer than one place means nothing fits.
			width = context.method_0().CountDigitPlaces((affixText == null) ? null : affixText.ToString(), negative);
		}
		if (width < 1)
		{
			result.SetSymbol(context.method_2());
			return;
		}
		string text = null;
		if (value == 0.0)
		{
			text = Resources2.FeatureFlags.IUuZohKNx(163874);
		}
		else
		{
			text = this.BuildDigits(context, value, width);
			if (text == null)
			{
				result.SetSymbol(context.method_2());
				return;
			}
		}
		char[] chars = text.ToCharArray();
		if (this.hasAffixes)
		{
			// The output is laid out as sign, prefix literal, digits, then suffix literal;
			// MergeRuns receives each affix's offset in that array before its characters are
			// copied in.
			char[] combined = new char[(negative ? 1 : 0) + ((prefix == null || prefix.GetLiteralChars() == null) ? 0 : prefix.GetLiteralChars().Length) + chars.Length + ((suffix == null || suffix.GetLiteralChars() == null) ? 0 : suffix.GetLiteralChars().Length)];
			int position = 0;
			if (negative)
			{
				combined[0] = '-';
				position = 1;
			}
			if (prefix != null)
			{
				this.MergeRuns(result, prefix, position);
				char[] prefixChars = prefix.GetLiteralChars();
				if (prefixChars != null)
				{
					Array.Copy(prefixChars, 0, combined, position, prefixChars.Length);
					position += prefixChars.Length;
				}
			}
			Array.Copy(chars, 0, combined, position, chars.Length);
			position += chars.Length;
			if (suffix != null)
			{
				this.MergeRuns(result, suffix, position);
				char[] suffixChars = suffix.GetLiteralChars();
				if (suffixChars != null)
				{
					Array.Copy(suffixChars, 0, combined, position, suffixChars.Length);
					position += suffixChars.Length;
				}
			}
			chars = combined;
		}
		else if (negative)
		{
			char[] signed = new char[chars.Length + 1];
			signed[0] = '-';
			Array.Copy(chars, 0, signed, 1, chars.Length);
			chars = signed;
		}
		result.SetLiteral(FormatKind.Number, chars);
	}

	private string BuildDigits(FormatContext context, double value, int width)
	{
		if (Resources2.FeatureFlags.iew(4516))
			return null;
		if (value == 0.0)
			return Resources2.FeatureFlags.IUuZohKNx(163880);
		// Values that round to five or more integer digits need at least five places in either
		// form, so a smaller width returns null.
		if (value >= 9999.5)
		{
			if (width < 5)
			{
				return null;
			}
			StringBuilder builder = new StringBuilder(width);
			int magnitude = (int)Math.Log10(value);
			// Too many integer digits for the width switches to mantissa and exponent, e.g.
			// 123456789 at width 8 keeps 8 - 6 = 2 fraction digits: 123456789 / 10^6 rounds to 123
			// and is written 1.23, the exponent text and +08.
			if (value >= DecimalFormatter.RoundingThresholds[width])
			{
				// Six cells, or seven when the exponent has three digits, go to the leading digit,
				// the separator and the exponent; the remaining cells hold fraction digits.
				width -= ((magnitude <= 99) ? 6 : 7);
				if (width > 0)
				{
					value /= Math.Pow(10.0, (double)(magnitude - width));
				}
				else
				{
					value /= Math.Pow(10.0, (double)magnitude);
				}
				builder.Append((long)(value + 0.5));
				// One digit more than expected means rounding carried, e.g. 9.996 rounding to
				// 1000, so the exponent grows by one and trimming drops the extra zero.
				if (builder.Length > ((width > 0) ? (width + 1) : 1))
				{
					magnitude++;
				}
				this.TrimTrailingZeros(builder, 0);
				this.AppendExponent(builder, magnitude);
			}
			else
			{
				// Fixed form scales the value so the rounded integer holds width - 1 digits,
				// leaving one cell for the separator, e.g. 12345.678 at width 8 becomes 1234568
				// and then 12345.68.
				if (width > magnitude + 2)
				{
					value *= Math.Pow(10.0, (double)(width - (magnitude + 2)));
				}
				builder.Append((long)(value + 0.5));
				if (builder.Length > ((width >= magnitude + 2) ? (width - 1) : width))
				{
					magnitude++;
				}
				this.TrimTrailingZeros(builder, magnitude);
				if (builder.Length > magnitude + 1)
				{
					builder.Insert(magnitude + 1, this.decimalSeparator);
				}
			}
			return builder.ToString();
		}
		if (value < 1.0)
		{
			// zeros counts the zeros shown before the first significant digit, including the one
			// before the separator: 0.05 has floor(log10) = -2, so zeros is 2, giving 0.0 and then
			// 5.
			int zeros = -(int)Math.Floor(Math.Log10(value));
			// With no room for a significant digit after the zeros, the value goes to scientific
			// form, or to a fixed string when the width is under five.
			if (zeros >= width - 1)
			{
				if (width < 5)
				{
					return Resources2.FeatureFlags.IUuZohKNx(163886);
				}
				StringBuilder scientific = new StringBuilder(width);
				width -= ((zeros <= 99) ? 6 : 7);
				if (width > 0)
				{
					value *= Math.Pow(10.0, (double)(width + zeros));
				}
				else
				{
					value *= Math.Pow(10.0, (double)zeros);
				}
				scientific.Append((long)(value + 0.5));
				if (scientific.Length > ((width > 0) ? (width + 1) : 1))
				{
					// A carry makes the value one power of ten larger, so the negative exponent
					// shrinks by one.
					zeros--;
				}
				this.TrimTrailingZeros(scientific, 0);
				this.AppendExponent(scientific, -zeros);
				return scientific.ToString();
			}
			StringBuilder stringBuilder = new StringBuilder(width);
			// With four or more leading zeros, the digits are scaled to width - 5 significant
			// places, and fixed form is kept only if it still fits.
			if (width >= 5 && zeros >= 4 && width != 6)
			{
				if (zeros == 4)
				{
					// For values from 0.0001 up to 0.001, rounding to width - 2 decimals can carry
					// up to 0.001; a longer result is written as 0.00 plus its first digit, e.g.
					// 0.000996 at width 7 rounds to 100 and yields 0.001.
					long rounded = (long)(value * Math.Pow(10.0, (double)(width - 2)) + 0.5);
					string roundedText = rounded.ToString();
					if (roundedText.Length > width - 5)
					{
						this.AppendLeadingZeros(stringBuilder, 3);
						stringBuilder.Append(roundedText[0]);
						return stringBuilder.ToString();
					}
				}
				if (width > 6)
				{
					value *= Math.Pow(10.0, (double)(width + zeros - 6));
				}
				else
				{
					value *= Math.Pow(10.0, (double)zeros);
				}
				stringBuilder.Append((long)(value + 0.5));
				bool carried = false;
				if (stringBuilder.Length > width - 5)
				{
					zeros--;
					carried = true;
				}
				this.TrimTrailingZeros(stringBuilder, 0);
				// Fixed form is used when the digits fit after the zeros, e.g. 0.00012345 at width
				// 10 keeps 12345 and becomes 0.00012345.
				if (!carried && stringBuilder.Length < width - zeros)
				{
					string text = stringBuilder.ToString();
					stringBuilder.Length = 0;
					this.AppendLeadingZeros(stringBuilder, zeros);
					stringBuilder.Append(text);
					return stringBuilder.ToString();
				}
				this.AppendExponent(stringBuilder, -zeros);
				return stringBuilder.ToString();
			}
			// Plain fixed form sizes the rounded integer to fill the width after the zeros; a
			// carry removes one leading zero, or the leading 0 and separator when zeros is 1, e.g.
			// 0.96 at width 3 rounds to 10 and trims to 1.
			this.AppendLeadingZeros(stringBuilder, zeros);
			int start = stringBuilder.Length;
			stringBuilder.Append((long)(value * Math.Pow(10.0, (double)(width - 2)) + 0.5));
			if (stringBuilder.Length - start > width - 1 - zeros)
			{
				if (zeros > 1)
				{
					stringBuilder.Remove(start - 1, 1);
					start -= 2;
				}
				else
				{
					stringBuilder.Remove(0, 2);
					start = 0;
				}
			}
			this.TrimTrailingZeros(stringBuilder, start);
			return stringBuilder.ToString();
		}
		// A value from 1 up to 9999.5 that needs more integer digits than the width cannot be
		// shown, e.g. 123.4 at width 2.
		if (value >= DecimalFormatter.RoundingThresholds[width])
		{
			return null;
		}
		int integerDigits;
		// integerDigits is one less than the number of integer digits, so the separator goes at
		// integerDigits + 1, e.g. 3.14159 at width 5 is scaled by 10^3, rounds to 3142 and becomes
		// 3.142.
		if (value >= 1000.0)
		{
			integerDigits = 3;
		}
		else if (value >= 100.0)
		{
			integerDigits = 2;
		}
		else if (value >= 10.0)
		{
			integerDigits = 1;
		}
		else
		{
			integerDigits = 0;
		}
		if (width > integerDigits + 2)
		{
			value *= Math.Pow(10.0, (double)(width - integerDigits - 2));
		}
		StringBuilder digits = new StringBuilder(width);
		digits.Append((long)(value + 0.5));
		// A carry such as 9.9996 at width 5 rounding to 10000 adds an integer digit, so trimming
		// stops later and the result is 10.
		if (digits.Length > ((width >= integerDigits + 2) ? (width - 1) : width))
		{
			integerDigits++;
		}
		this.TrimTrailingZeros(digits, integerDigits);
		if (digits.Length > integerDigits + 1)
		{
			digits.Insert(integerDigits + 1, this.decimalSeparator);
		}
		return digits.ToString();
	}

	/// <summary>
	/// Drops trailing '0' characters but never at or below minimumIndex, so the integer digits of
	/// fixed form survive.
	/// </summary>
	private void TrimTrailingZeros(StringBuilder builder, int minimumIndex)
	{
		int last = builder.Length - 1;
		while (last > minimumIndex && builder[last] == '0')
		{
			last--;
		}
		builder.Length = last + 1;
	}

	/// <summary>
	/// Writes 0, the separator and count - 1 more zeros, so count equals the number of zeros shown
	/// before the first significant digit.
	/// </summary>
	private void AppendLeadingZeros(StringBuilder builder, int count)
	{
		builder.Append('0');
		builder.Append(this.decimalSeparator);
		for (int i = 1; i < count; i++)
		{
			builder.Append('0');
		}
	}

	/// <summary>
	/// Puts the separator after the first digit only when more digits follow, then writes the text
	/// from IUuZohKNx(163892), an explicit sign and at least two exponent digits, e.g. -5 gives
	/// -05.
	/// </summary>
	private void AppendExponent(StringBuilder builder, int exponent)
	{
		if (builder.Length > 1)
		{
			builder.Insert(1, this.decimalSeparator);
		}
		builder.Append(Resources2.FeatureFlags.IUuZohKNx(163892));
		if (exponent >= 0)
		{
			builder.Append('+');
		}
		else
		{
			builder.Append('-');
			exponent = -exponent;
		}
		if (exponent < 10)
		{
			builder.Append('0');
		}
		builder.Append(exponent);
	}

	[SpecialName]
	public override FormatKind GetResultKind()
	{
		return FormatKind.General;
	}

	private void ApplySymbols(NumberFormatCulture palette)
	{
		this.decimalSeparator = palette.method_4().method_2();
	}

	private AffixFormatter prefixFormatter;

	private AffixFormatter suffixFormatter;

	/// <summary>
	/// Set by ApplySymbols from the palette and used for every separator BuildDigits inserts.
	/// </summary>
	private char decimalSeparator;

	private bool negativeRejected;

	private bool negativeInvalid;

	private bool hasAffixes;

	private static readonly double[] RoundingThresholds;
}
