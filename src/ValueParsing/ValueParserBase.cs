/*
 * Base for parsers of one format section. The constructor hands the pattern text, or the shared
 * parser's text when none is given, to the subclass's ParseCharacters. Evaluate resets and returns
 * one reused FormatResult, returning strings accepted by g5yuDPmeE as literals and otherwise
 * attaching the shared FormatColorParser's color. The static helpers walk pattern tokens (quoted
 * text, bracketed tags, escapes and the two-character '_' and '*' forms) and copy, skip or rewrite
 * them.
 */
using System;
using FormatResultKinds;
namespace ValueParsing
{
	internal abstract class ValueParserBase : NumberFormatSections.AffixFormatter
	{
		public abstract FormatKind GetResultKind();
		protected abstract void ParseCharacters(char[] Data, int Offset, int Count);
		protected ColorParsing.FormatColorParser formatReader;
		protected NumberFormatting.Pattern.FormatResult resultBuilder;
		internal ValueParserBase(ColorParsing.FormatColorParser defined, string str)
		{
			resultBuilder = new NumberFormatting.Pattern.FormatResult();
			formatReader = defined;
			if (str == null)
				str = defined.GetText();
			char[] array = str.ToCharArray();
			// This is a virtual call from the base constructor, so the override runs before the
			// subclass constructor body. Only the subclass's field initializers have taken effect
			// at that point.
			ParseCharacters(array, 0, array.Length);
		}
		public virtual NumberFormatting.Pattern.FormatResult Evaluate(NumberFormatting.Symbols.FormatContext pair, object val)
		{
			// A null val throws NullReferenceException on GetType.
			return Evaluate(pair, Type.GetTypeCode(val.GetType()), val);
		}
		public virtual NumberFormatting.Pattern.FormatResult Evaluate(NumberFormatting.Symbols.FormatContext pair, TypeCode t, object val)
		{
			// The same resultBuilder instance comes back from every call, so the caller must
			// finish with one result before evaluating again.
			resultBuilder.Reset();
			switch (t)
			{
				case TypeCode.String:
				{
					string text = (string)val;
					if (DateSerialConversion.DateConversion.g5yuDPmeE(text))
					{
						resultBuilder.SetLiteral(FormatKind.RpIcbHKvXc6uoDOvxRl, text.ToString());
						return resultBuilder;
					}
					break;
				}
			}
			// The color is attached only when O2ONKxWjY returns false for it.
			if (!ColorChannelTests.ColorUtil.O2ONKxWjY(formatReader.GetColor()))
				resultBuilder.SetColor(formatReader.GetColor());
			return resultBuilder;
		}
		protected void AppendValue(object val, TypeCode t, NumberFormatting.Pattern.FormatResult pair)
		{
			switch (t)
			{
				case TypeCode.Boolean:
				{
					pair.SetLiteral(FormatKind.RpIcbHKvXc6uoDOvxRl, (bool)val ? Resources2.FeatureFlags.IUuZohKNx(162080) : Resources2.FeatureFlags.IUuZohKNx(162066));
					return;
				}
			}
			pair.SetLiteral(FormatKind.RpIcbHKvXc6uoDOvxRl, val.ToString());
		}
		protected DateTime ToDateTime(double val)
		{
			return DateSerialConversion.DateConversion.ht6N2UlnT(val, formatReader.GetPalette().WGWl4wXNl());
		}
		protected double ToSerialNumber(DateTime val)
		{
			return DateSerialConversion.DateConversion.DdjZACZMU(val, formatReader.GetPalette().WGWl4wXNl());
		}
		protected double T6luatGVD(DateTime val)
		{
			return ToSerialNumber(val);
		}
		/// <summary>
		/// Appends source's digits after dest's and offsets each appended shift count by n. For
		/// example, with 2 dest digits, 3 source digits and n = 5, positions 2 to 4 get the source
		/// shift counts plus 5. Nothing is done when source has no digits.
		/// </summary>
		protected void MergeRuns(NumberFormatting.Pattern.FormatResult dest, NumberFormatting.Pattern.FormatResult source, int n)
		{
			int num = source.GetDigitCount();
			if (num > 0)
			{
				int num2 = dest.GetDigitCount();
				int[] array = new int[num2 + num];
				if (num2 > 0)
					Array.Copy(dest.GetDigits(), array, num2);
				dest.SetDigits(array);
				Array.Copy(source.GetDigits(), 0, array, num2, num);
				for (int i = 0; i < num; i++)
					dest.SetShiftCount(num2 + i, n + source.GetShiftCount(i));
			}
		}
		/// <summary>
		/// Consumes one token and advances past it. Quoted text goes to the appender without its
		/// quotes, and a missing closing quote consumes to Count. '[' goes to ParseColorTag in
		/// Special mode. A trailing lone backslash is consumed with no output.
		/// </summary>
		protected virtual int ParseQuoted(char[] Data, int Offset, int Count, System.Text.StringBuilder Sb)
		{
			switch (Data[Offset])
			{
				case '"':
				{
					Offset++;
					int offset = Offset;
					while (Offset < Count && Data[Offset] != '"')
					{
						Offset++;
					}
					FormatPatternText.TextAppender.NP2L2d8Vc(Sb, Data, offset, Offset);
					return Offset < Count ? Offset + 1 : Offset;
				}
				case '[':
					Offset = formatReader.ParseColorTag(Data, Offset, Count, Sb, Special: true);
					break;
				case '\\':
					Offset++;
					if (Offset >= Count)
						break;
					FormatPatternText.TextAppender.YLEdeegA4(Sb, Data[Offset]);
					Offset++;
					break;
				default:
					FormatPatternText.TextAppender.YLEdeegA4(Sb, Data[Offset]);
					Offset++;
					break;
			}
			return Offset;
		}
		protected virtual int ParseDefault(char[] Data, int Offset, int Count, System.Text.StringBuilder Sb)
		{
			return ParseEscapedToken(Data, Offset, Count, Sb);
		}
		/// <summary>
		/// Copies one token verbatim, delimiters included. An unterminated quote or bracket copies
		/// the rest of the array.
		/// </summary>
		internal static int ParseEscapedToken(char[] Data, int Offset, int Count, System.Text.StringBuilder Sb)
		{
			switch (Data[Offset])
			{
				case '"':
					Sb.Append('"');
					Offset++;
					while (Offset < Count)
					{
						Sb.Append(Data[Offset]);
						if (Data[Offset] == '"')
						{
							Offset++;
							break;
						}
						Offset++;
					}
					break;
				case '[':
					Sb.Append('[');
					Offset++;
					for (; Offset < Count; Offset++)
					{
						Sb.Append(Data[Offset]);
						if (Data[Offset] == ']')
						{
							Offset++;
							break;
						}
					}
					break;
				case '\\':
					Sb.Append('\\');
					Offset++;
					if (Offset >= Count)
						break;
					Sb.Append(Data[Offset]);
					Offset++;
					break;
				// '_' and '*' take the following character as their operand, so the two characters
				// are copied together.
				case '_':
				case '*':
					Sb.Append(Data[Offset]);
					Offset++;
					if (Offset >= Count)
						break;
					Sb.Append(Data[Offset]);
					Offset++;
					break;
				default:
					Sb.Append(Data[Offset]);
					Offset++;
					break;
			}
			return Offset;
		}
		internal static int YLEdeegA4(char[] Data, int Offset, int Count) => SkipToken(Data, Offset, Count);

		/// <summary>
		/// Uses the same token boundaries as ParseEscapedToken but advances without copying
		/// anything.
		/// </summary>
		internal static int SkipToken(char[] Data, int Offset, int Count)
		{
			switch (Data[Offset])
			{
				case '"':
					do
					{
						Offset++;
					}
					while (Offset < Count && Data[Offset] != '"');
					Offset++;
					break;
				case '[':
					while (true)
					{
						Offset++;
						if (Offset >= Count || Data[Offset] == ']')
							break;
					}
					Offset++;
					break;
				case '_':
				case '\\':
				case '*':
					Offset++;
					if (Offset < Count)
						Offset++;
					break;
				default:
					Offset++;
					break;
			}
			return Offset;
		}
		/// <summary>
		/// Rewrites every cOrig in place, except inside quotes and except where it is the operand
		/// of '_', '\' or '*'. Bracketed text is not skipped. For example, with '.' and ',',
		/// "0.0_." becomes "0,0_." and the method returns true.
		/// </summary>
		internal static bool ReplaceUnquoted(char[] Data, int Offset, int Count, char cOrig, char cDest)
		{
			bool result = false;
			while (Offset < Count)
			{
				switch (Data[Offset])
				{
					case '"':
					{
						do
						{
							Offset++;
						}
						while (Offset < Count && Data[Offset] != '"');
						Offset++;
						break;
					}
					case '_':
					case '\\':
					case '*':
					{
						Offset++;
						if (Offset < Count)
							Offset++;
						break;
					}
					default:
						if (Data[Offset] == cOrig)
						{
							result = true;
							Data[Offset] = cDest;
						}
						Offset++;
						break;
				}
			}
			return result;
		}
	}
}
