using System;
using System.Collections;
using System.Globalization;
using ColorParsing;
using NumberFormatting.Pattern;
using NumberFormatting.Symbols;
using FormatResultKinds;
using TextPatternFormatting;
using ValueParsing;

namespace NumberFormatCultures
{
	/// <summary>
	/// The culture settings that number formats are read and written with.
	/// </summary>
	internal class NumberFormatCulture
	{
		private readonly CultureInfo culture;

		private readonly FormatSymbols.NumberFormatSymbols symbols;

		private readonly ColorSources.IColorSource colors;

		private readonly bool date1904;

		/// <summary>
		/// The most characters that a number in the General format takes.
		/// </summary>
		private readonly int generalWidth = 11;

		private ValueParserBase generalFormat;

		/// <param name="colors">The workbook's colours that [ColorN] tags name; null for the
		/// default colours.</param>
		/// <param name="date1904">Whether date serial numbers count from 1904.</param>
		internal NumberFormatCulture(CultureInfo culture, ColorSources.IColorSource colors, bool date1904)
		{
			this.culture = culture;
			this.colors = colors;
			this.date1904 = date1904;
			symbols = new FormatSymbols.NumberFormatSymbols(culture);
		}

		internal CultureInfo bmg()
		{
			return culture;
		}

		internal ColorSources.IColorSource method_1()
		{
			return colors;
		}

		/// <summary>
		/// The locale id of the culture.
		/// </summary>
		internal short method_3()
		{
			return (short)culture.LCID;
		}

		internal FormatSymbols.NumberFormatSymbols method_4()
		{
			return symbols;
		}

		internal bool WGWl4wXNl()
		{
			return date1904;
		}

		/// <summary>
		/// The section of the General format.
		/// </summary>
		internal ValueParserBase method_12()
		{
			if (generalFormat == null)
			{
				generalFormat = new DecimalFormatter(NewParser(""), "");
			}
			return generalFormat;
		}

		internal int method_13()
		{
			return generalWidth;
		}

		/// <summary>
		/// Formats the value by the format text: its first section for positive numbers (and for
		/// all when it has one), the second for negative ones, the third for zero (the conditional
		/// section chooses among them) and the fourth (or the one with '@') for text. A null or
		/// General format gives the General format.
		/// </summary>
		/// <param name="literalOnly">Whether a text section shows only its literal text.</param>
		internal FormatResult Format(string format, object value, bool literalOnly)
		{
			FormatContext context = new FormatContext();
			if (value == null)
			{
				value = "";
			}
			TypeCode typeCode = Type.GetTypeCode(value.GetType());
			string[] sections = SplitSections(format);
			string section = null;
			switch (typeCode)
			{
				case TypeCode.String:
				case TypeCode.Boolean:
					if (sections.Length > 3)
					{
						section = sections[3];
					}
					else
					{
						foreach (string text in sections)
						{
							if (text.IndexOf('@') >= 0)
							{
								section = text;
							}
						}
					}
					break;
				default:
					if (typeCode != TypeCode.DateTime)
					{
						typeCode = TypeCode.Double;
						value = Convert.ToDouble(value, CultureInfo.InvariantCulture);
						if (sections.Length > 1)
						{
							return ChooseSection(format, sections).Evaluate(context, typeCode, value);
						}
					}
					if (section == null && sections.Length > 0)
					{
						section = sections[0];
					}
					break;
			}
			ValueParserBase formatter = section == null ? method_12() : CreateSection(section);
			if (formatter is TextPatternSection)
			{
				return ((TextPatternSection)formatter).FormatValue(context, typeCode, value, literalOnly);
			}
			return formatter.Evaluate(context, typeCode, value);
		}

		/// <summary>
		/// The sections of a number: two for numbers from 0 up and below 0, three for numbers
		/// above, below and at 0; a number below 0 is formatted without its sign.
		/// </summary>
		private ConditionalFormatting.ConditionalSection ChooseSection(string format, string[] sections)
		{
			int count = Math.Min(sections.Length, 3);
			NumberFormatSections.AffixFormatter[] formatters = new NumberFormatSections.AffixFormatter[count];
			for (int i = 0; i < count; i++)
			{
				formatters[i] = CreateSection(sections[i]);
			}
			CriteriaEvaluation.CriteriaComparer[] criteria = new CriteriaEvaluation.CriteriaComparer[]
			{
				new CriteriaEvaluation.CriteriaComparer(count == 2 ? Aspose.Cells.OperatorType.GreaterOrEqual : Aspose.Cells.OperatorType.GreaterThan, 0),
				new CriteriaEvaluation.CriteriaComparer(Aspose.Cells.OperatorType.LessThan, 0),
				new CriteriaEvaluation.CriteriaComparer(Aspose.Cells.OperatorType.Equal, 0)
			};
			return new ConditionalFormatting.ConditionalSection(NewParser(format), formatters, criteria, null);
		}

		private FormatColorParser NewParser(string text)
		{
			FormatColorParser parser = new FormatColorParser();
			parser.SetText(text);
			parser.SetPalette(this);
			return parser;
		}

		/// <summary>
		/// The sections of the format, split at the semicolons outside quotes and brackets.
		/// </summary>
		private static string[] SplitSections(string format)
		{
			ArrayList sections = new ArrayList();
			if (format != null && format.Length > 0)
			{
				char[] chars = format.ToCharArray();
				int start = 0;
				int index = 0;
				while (index < chars.Length)
				{
					if (chars[index] == ';')
					{
						sections.Add(format.Substring(start, index - start));
						start = index + 1;
						index++;
						continue;
					}
					index = ValueParserBase.SkipToken(chars, index, chars.Length);
				}
				sections.Add(format.Substring(start, Math.Min(index, chars.Length) - start));
			}
			return (string[])sections.ToArray(typeof(string));
		}

		/// <summary>
		/// The section formatter for the kind of pattern: General, text, date and time, fraction,
		/// exponent, decimal or whole number.
		/// </summary>
		private ValueParserBase CreateSection(string section)
		{
			char[] chars = section.ToCharArray();
			bool digits = false, date = false, fraction = false, exponent = false, point = false, text = false;
			int index = 0;
			while (index < chars.Length)
			{
				char c = chars[index];
				switch (char.ToLowerInvariant(c))
				{
					case '0':
					case '#':
					case '?':
						digits = true;
						break;
					case 'y':
					case 'd':
					case 'h':
					case 's':
					case 'm':
						date = true;
						break;
					case 'a':
						date |= FormatPatternText.TextAppender.NHyZhewxM(chars, index, chars.Length) > index;
						break;
					case 'g':
						if (string.Compare(section, index, "General", 0, 7, StringComparison.OrdinalIgnoreCase) == 0)
						{
							return method_12();
						}
						break;
					case '/':
						fraction = true;
						break;
					case 'e':
						exponent = true;
						break;
					case '.':
						point = true;
						break;
					case '@':
						text = true;
						break;
					case '[':
						if (index + 1 < chars.Length && "hms".IndexOf(char.ToLowerInvariant(chars[index + 1])) >= 0)
						{
							date = true;
						}
						break;
				}
				index = ValueParserBase.SkipToken(chars, index, chars.Length);
			}
			FormatColorParser parser = NewParser(section);
			if (text || (!digits && !date))
			{
				return new TextPatternSection(parser, section);
			}
			if (date)
			{
				return new Spreadsheet.DateFormatting.DateTimeFormat(parser, section);
			}
			if (fraction)
			{
				return new Spreadsheet.NumberFormatting.FractionFormat(parser, section);
			}
			if (exponent)
			{
				return new NumberFormatting.Exponent.ExponentFormatter(parser, section);
			}
			if (point)
			{
				return new DecimalPointFormatter(parser, section);
			}
			return new Rounding.RoundingFormatter(parser, section);
		}
	}
}
