/*
 * Formats numbers in scientific notation by turning the format into a .NET custom numeric pattern
 * and applying it with double.ToString and the culture from CultureHost.method_0(). While parsing,
 * ParseDefault records in exponentPosition where the point or exponent falls in the pattern. When
 * that spot is past the second character, ParseCharacters builds a second, compact pattern.
 * FormatValue reads pattern, compactPattern and exponentPosition, so parsing has to fill them
 * first.
 */
using System;
using System.Globalization;
using System.Text;
using ColorParsing;
using NumberSectionFormatting;
using NumberFormatCultures;
using NumberFormatting.Pattern;
using NumberFormatting.Symbols;
using FormatResultKinds;

internal class ScientificFormatter : FormatterBase
{
	internal ScientificFormatter(FormatColorParser parser, string format) : base(parser, format)
	{
		Runtime3.Bootstrap.Initialize();
		this.ApplySymbols(CultureHost.method_0());
	}

	protected override void ParseCharacters(char[] chars, int start, int end)
	{
		if (Resources2.FeatureFlags.iew(4520))
		{
			// -1 means neither a point nor an exponent has been seen yet; ParseDefault updates it.
			this.exponentPosition = -1;

			StringBuilder stringBuilder = new StringBuilder(end - start + 1);
			this.lRiZSsanM(chars, start, end, stringBuilder);

			this.pattern = stringBuilder.ToString();
			// With more than one placeholder before the point or exponent, a second pattern is
			// kept: the string from IUuZohKNx followed by the pattern's tail from its '.', or from
			// its 'E' when no decimal places are set.
			if (this.exponentPosition > 1)
			{
				if (FormatSettings.GetDecimalPlaces() > -1)
				{
					this.compactPattern = Resources2.FeatureFlags.IUuZohKNx(163898) + this.pattern.Substring(this.pattern.IndexOf('.'));
					return;
				}
				this.compactPattern = Resources2.FeatureFlags.IUuZohKNx(163904) + this.pattern.Substring(this.pattern.IndexOf('E'));
			}
		}
	}

	protected override int ParseDefault(char[] chars, int index, int end, StringBuilder builder)
	{
		if (!Resources2.FeatureFlags.iew(4524))
		{
			switch (chars[index])
			{
				case '.':
					if (this.exponentPosition == -1)
					{
						// A point seen before any exponent is stored as -(length) - 2, which is
						// always -2 or less, so it cannot be mistaken for -1 or a real index.
						this.exponentPosition = -builder.Length - 2;
					}
					return base.ParseDefault(chars, index, end, builder);
				case 'E':
				case 'e':
					if (this.exponentPosition >= 0)
					{
						return base.ParseDefault(chars, index, end, builder);
					}
					if (this.exponentPosition == -1)
					{
						this.exponentPosition = builder.Length;
					}
					else
					{
						// Decoding restores the output length at the point, e.g. in 00.0E+0 the
						// point at length 2 is stored as -4 and the exponent turns it back into 2.
						this.exponentPosition = -this.exponentPosition - 2;
					}
					break;
				default:
					return base.ParseDefault(chars, index, end, builder);
			}
		}
		// Each exponent letter accepted here is written as 'E', and one input character is
		// consumed.
		builder.Append('E');
		index++;
		return index;
	}

	protected override double Round(double value)
	{
		if (value == 0.0)
			return 0.0;
		return DecimalRounding.Rounding.NHyZhewxM(value, FormatSettings.GetIntegerDigits());
	}

	internal override void FormatValue(FormatContext context, double value, FormatResult result)
	{
		if (Resources2.FeatureFlags.iew(4528))
		{
			string text = null;
			if (this.exponentPosition > 1 && value != 0.0)
			{
				int magnitude = (int)Math.Log10(Math.Abs(value));
				// The compact pattern applies only when the magnitude of the decimal exponent is
				// no larger than exponentPosition.
				if (Math.Abs(magnitude) <= this.exponentPosition)
				{
					text = value.ToString(this.compactPattern, this.culture);
				}
			}
			if (text == null)
			{
				text = value.ToString(this.pattern, this.culture);
			}

			// When decimal places were requested but the text has no separator, one is inserted
			// before the 'E' if an exponent was recorded, or appended at the end otherwise.
			if (FormatSettings.GetDecimalPlaces() > -1 && text.IndexOf(this.decimalSeparator) < 0)
			{
				if (this.exponentPosition > -1)
				{
					int exponentIndex = text.IndexOf('E');
					text = text.Substring(0, exponentIndex) + this.decimalSeparator + text.Substring(exponentIndex);
				}
				else
				{
					text += this.decimalSeparator;
				}
			}
			result.SetLiteral(FormatKind.Number, text);
		}
	}

	private void ApplySymbols(NumberFormatCulture palette)
	{
		this.culture = palette.bmg();
		this.decimalSeparator = palette.method_4().method_2();
	}

	private CultureInfo culture;

	private string pattern;

	private int exponentPosition;

	private char decimalSeparator;

	private string compactPattern;
}
