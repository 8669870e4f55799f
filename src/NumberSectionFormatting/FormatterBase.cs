using System;
using System.Text;
using ColorParsing;
using NumberFormatting.Options;
using NumberFormatting.Pattern;
using NumberFormatting.Symbols;
using FormatResultKinds;
using ValueParsing;

namespace NumberSectionFormatting
{
	/// <summary>
	/// Base of the numeric sections of a format: each rounds a value as the section shows it and
	/// writes the value into the result.
	/// </summary>
	internal abstract class FormatterBase : ValueParserBase
	{
		/// <summary>
		/// The settings that the pattern gives: decimal places to round to, decimal point and
		/// group positions, grouping flag and multiplier. Made before the base constructor parses
		/// the pattern.
		/// </summary>
		internal readonly FormatOptions FormatSettings = new FormatOptions();

		internal FormatterBase(FormatColorParser parser, string format) : base(parser, format)
		{
		}

		public override FormatKind GetResultKind()
		{
			return FormatKind.Number;
		}

		protected abstract double Round(double value);

		internal abstract void FormatValue(FormatContext context, double value, FormatResult result);

		/// <summary>
		/// Numbers and dates are written by the section; other values keep their text.
		/// </summary>
		public override FormatResult Evaluate(FormatContext context, TypeCode typeCode, object value)
		{
			FormatResult result = base.Evaluate(context, typeCode, value);
			if (result.GetKind() != FormatKind.None)
			{
				return result;
			}
			switch (typeCode)
			{
				case TypeCode.Int32:
					FormatValue(context, (int)value, result);
					break;
				case TypeCode.Double:
					FormatValue(context, (double)value, result);
					break;
				case TypeCode.DateTime:
					FormatValue(context, ToSerialNumber((DateTime)value), result);
					break;
				default:
					AppendValue(value, typeCode, result);
					break;
			}
			return result;
		}

		/// <summary>
		/// The value as the section shows it: scaled by the pattern's multiplier, rounded to its
		/// decimal places, and scaled back.
		/// </summary>
		internal double O2ONKxWjY(double value)
		{
			double multiplier = FormatSettings.GetMultiplier();
			if (multiplier == 1.0)
			{
				return Round(value);
			}
			return Round(value * multiplier) / multiplier;
		}

		/// <summary>
		/// Copies the pattern token by token, as it stands, and takes its settings from it: the
		/// count of digit placeholders after the decimal point (up to an exponent), grouping
		/// when a comma stands between digit placeholders, a multiplier of 100 for each percent
		/// sign and of 1/1000 for each comma that ends the digits.
		/// </summary>
		protected void UtCu8LIJ4(char[] data, int offset, int count, StringBuilder builder)
		{
			bool afterPoint = false;
			bool inExponent = false;
			bool digitSeen = false;
			int decimals = 0;
			double multiplier = 1.0;
			while (offset < count)
			{
				char c = data[offset];
				switch (c)
				{
					case '0':
					case '#':
					case '?':
						digitSeen = true;
						if (afterPoint && !inExponent)
						{
							decimals++;
						}
						break;
					case '.':
						afterPoint = true;
						break;
					case 'E':
					case 'e':
						inExponent = true;
						break;
					case '%':
						multiplier *= 100.0;
						break;
					case ',':
						if (digitSeen && !afterPoint && !inExponent)
						{
							if (offset + 1 < count && (data[offset + 1] == '0' || data[offset + 1] == '#' || data[offset + 1] == '?'))
							{
								FormatSettings.SetFlagBit4(true);
							}
							else
							{
								multiplier /= 1000.0;
							}
						}
						break;
				}
				offset = ParseEscapedToken(data, offset, count, builder);
			}
			FormatSettings.SetIntegerDigits(decimals);
			FormatSettings.SetMultiplier(multiplier);
		}

		/// <summary>
		/// Copies the whole pattern through ParseDefault; returns the end.
		/// </summary>
		protected int lRiZSsanM(char[] data, int offset, int count, StringBuilder builder)
		{
			while (offset < count)
			{
				offset = ParseDefault(data, offset, count, builder);
			}
			return offset;
		}

		/// <summary>
		/// Copies one literal token of the pattern; returns the index after it.
		/// </summary>
		protected virtual int ParseLiteral(char[] data, int offset, int count, StringBuilder builder)
		{
			return ParseDefault(data, offset, count, builder);
		}
	}
}
