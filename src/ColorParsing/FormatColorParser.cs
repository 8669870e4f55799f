/*
 * Reads one bracketed tag from a format pattern held as a char array and records what it finds as
 * state that callers read back through the getters. ParseColorTag is entered at a '[' and branches
 * on the character after it. The branches handle English color names, a numbered palette entry, a
 * '$' tag whose text before a '-' is written out as literal text, and several non-ASCII names.
 * Each path returns the index just past the tag, so the caller's scan can go on from there.
 * Literal output goes through AppendLiteral into the caller's StringBuilder.
 */
using System.Globalization;
using System.Text;
using System.Drawing;
namespace ColorParsing
{
	internal class FormatColorParser
	{
		private string text;
		/// <summary>
		/// Supplies the custom color table when its method_1 is non-null; ValueParserBase also
		/// reads it through GetPalette for date conversion.
		/// </summary>
		private NumberFormatCultures.NumberFormatCulture palette;
		/// <summary>
		/// Holds the color of the last matched tag and is never cleared here, so a later unmatched
		/// tag leaves the earlier color in place.
		/// </summary>
		private Color color;
		/// <summary>
		/// Low 16 bits of the hex digits after the last '-' of a '$' tag; it keeps its previous
		/// value when the digits are empty or fail to parse.
		/// </summary>
		private short hexValue;
		[System.Runtime.CompilerServices.SpecialName]
		internal string GetText()
		{
			return text;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetText(string value)
		{
			text = value;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal NumberFormatCultures.NumberFormatCulture GetPalette()
		{
			return palette;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetPalette(NumberFormatCultures.NumberFormatCulture value)
		{
			palette = value;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal Color GetColor()
		{
			return color;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal short GetHexValue()
		{
			return hexValue;
		}
		/// <summary>
		/// Offset points at the '[' (as every caller passes it). Sets color or hexValue as a side effect and returns the
		/// index after the closing ']'. An unrecognised tag is skipped up to its ']', or to Count
		/// if there is none.
		/// </summary>
		internal int ParseColorTag(char[] Data, int Offset, int Count, StringBuilder Sb, bool Special)
		{
			// The pre-increment steps over the '['. At least one character must follow it, because
			// this read is not checked against Count.
			switch (Data[++Offset])
			{
				case '$':
				{
					Offset++;
					bool flag = true;
					// num marks the start of the current segment, which is the text after the '$'
					// or after the latest '-'.
					int num = Offset;
					while (Offset < Count)
					{
						switch (Data[Offset])
						{
							case ']':
								break;
							// Every segment that ends at a '-' is written out as a literal, and
							// the next segment starts after the '-'. For example, "[$USD-409]"
							// appends "USD" and then parses "409" as hex.
							case '-':
								AppendLiteral(Sb, Data, num, Offset, Special);
								Offset++;
								num = Offset;
								flag = false;
								continue;
							default:
								Offset++;
								continue;
						}
						// With no '-', the whole text is a literal. Otherwise the last segment is
						// read as hex, so "409" gives 0x409 = 1033.
						if (flag)
							AppendLiteral(Sb, Data, num, Offset, Special);
						else if (num < Offset)
						{
							try
							{
								int num2 = int.Parse(new string(Data, num, Offset - num), NumberStyles.HexNumber);
								// The mask keeps the low 16 bits before the cast. For example,
								// "1FFFF" gives 0xFFFF, which stores as -1.
								hexValue = (short)(num2 & 65535);
							}
							catch
							{
							}
						}
						return Offset + 1;
					}
					// No ']' was found, so Offset already equals Count and the skip loop below
					// returns Count.
					break;
				}
				case 'B':
				case 'b':
				{
					// This guard covers the Blue path: after two increments, Offset + 2 is the
					// original Offset + 4. Black adds its own check because it reads one position
					// further.
					if (Offset + 4 >= Count)
						break;
					Offset++;
					if (Data[Offset] != 'l' && Data[Offset] != 'L')
						break;
					Offset++;
					switch (Data[Offset])
					{
						case 'A':
						case 'a':
							if (Offset + 3 >= Count || Data[Offset + 3] != ']' || Data[Offset + 1] != 'c' && Data[Offset + 1] != 'C' || Data[Offset + 2] != 'k' && Data[Offset + 2] != 'K')
								break;
							color = Color.Black;
							return Offset + 3 + 1;
						case 'U':
						case 'u':
							if (Data[Offset + 2] != ']' || Data[Offset + 1] != 'e' && Data[Offset + 1] != 'E')
								break;
							color = Color.Blue;
							return Offset + 2 + 1;
					}
					break;
				}
				case 'C':
				case 'c':
				{
					if (Offset + 4 >= Count)
						break;
					switch (Data[Offset + 1])
					{
						case 'Y':
						case 'y':
							if (Data[Offset + 4] != ']' || Data[Offset + 2] != 'a' && Data[Offset + 2] != 'A' || Data[Offset + 3] != 'n' && Data[Offset + 3] != 'N')
								break;
							color = Color.Cyan;
							return Offset + 4 + 1;
						case 'O':
						case 'o':
						{
							if (Offset + 6 >= Count || Data[Offset + 2] != 'l' && Data[Offset + 2] != 'L' || Data[Offset + 3] != 'o' && Data[Offset + 3] != 'O' || Data[Offset + 4] != 'r' && Data[Offset + 4] != 'R')
								break;
							// Offset now points at the first digit, as in "[Color12]".
							Offset += 5;
							// After Offset += 5, Offset+6 < Count guarantees the two digit reads
							// stay in range; the ']' read is checked against Count.
							if (Data[Offset] < '0' || Data[Offset] > '9')
								break;
							int num3 = Data[Offset] - 48;
							Offset++;
							if (Data[Offset] >= '0' && Data[Offset] <= '9')
							{
								num3 = num3 * 10 + (Data[Offset] - 48);
								Offset++;
							}
							// One or two digits are accepted, and the value must be from 1 to 56.
							// "[Color0]" and "[Color57]" fall through to the skip loop.
							if (Offset >= Count || Data[Offset] != ']' || num3 <= 0 || num3 >= 57)
								break;
							// A palette supplied by method_1 takes precedence over the built-in
							// Defaults.ColorPalette.
							if (palette.method_1() != null)
								color = palette.method_1().GetColor(num3);
							else
								color = Defaults.ColorPalette.GetPaletteColor(num3);
							return Offset + 1;
						}
					}
					break;
				}
				// For G, M, R, W and Y, only an uppercase first letter reaches these checks.
				// "[green]" lands in the default branch, fails there, and is skipped as
				// unrecognised.
				case 'G':
				{
					if (Offset + 5 >= Count || Data[Offset + 5] != ']' || Data[Offset + 1] != 'r' && Data[Offset + 1] != 'R' || Data[Offset + 2] != 'e' && Data[Offset + 2] != 'E' || Data[Offset + 3] != 'e' && Data[Offset + 3] != 'E' || Data[Offset + 4] != 'n' && Data[Offset + 4] != 'N')
						break;
					color = Color.Green;
					return Offset + 6;
				}
				case 'M':
				{
					if (Offset + 7 >= Count || Data[Offset + 7] != ']' || Data[Offset + 1] != 'a' && Data[Offset + 1] != 'A' || Data[Offset + 2] != 'g' && Data[Offset + 2] != 'G' || Data[Offset + 3] != 'e' && Data[Offset + 3] != 'E' || Data[Offset + 4] != 'n' && Data[Offset + 4] != 'N' || Data[Offset + 5] != 't' && Data[Offset + 5] != 'T' || Data[Offset + 6] != 'a' && Data[Offset + 6] != 'A')
						break;
					color = Color.Magenta;
					return Offset + 8;
				}
				case 'R':
				{
					if (Offset + 3 >= Count || Data[Offset + 3] != ']' || Data[Offset + 1] != 'e' && Data[Offset + 1] != 'E' || Data[Offset + 2] != 'd' && Data[Offset + 2] != 'D')
						break;
					color = Color.Red;
					return Offset + 4;
				}
				case 'W':
				{
					if (Offset + 5 >= Count || Data[Offset + 5] != ']' || Data[Offset + 1] != 'h' && Data[Offset + 1] != 'H' || Data[Offset + 2] != 'i' && Data[Offset + 2] != 'I' || Data[Offset + 3] != 't' && Data[Offset + 3] != 'T' || Data[Offset + 4] != 'e' && Data[Offset + 4] != 'E')
						break;
					color = Color.White;
					return Offset + 6;
				}
				case 'Y':
				{
					if (Offset + 6 >= Count || Data[Offset + 6] != ']' || Data[Offset + 1] != 'e' && Data[Offset + 1] != 'E' || Data[Offset + 2] != 'l' && Data[Offset + 2] != 'L' || Data[Offset + 3] != 'l' && Data[Offset + 3] != 'L' || Data[Offset + 4] != 'o' && Data[Offset + 4] != 'O' || Data[Offset + 5] != 'w' && Data[Offset + 5] != 'W')
						break;
					color = Color.Yellow;
					return Offset + 7;
				}
				default:
				{
					if (Offset + 2 >= Count)
						break;
					// Two-character non-ASCII names are closed by a ']' at Offset + 2.
					if (Data[Offset + 2] == ']')
					{
						// When the second character is the shared closing character, the first
						// character selects one of six colors. Any other pair must match the
						// single magenta spelling.
						if (Data[Offset + 1] == 33394)
						{
							switch (Data[Offset])
							{
								case '绿':
									color = Color.Green;
									return Offset + 1 + 1 + 1;
								case '红':
									color = Color.Red;
									return Offset + 1 + 1 + 1;
								case '白':
									color = Color.White;
									return Offset + 1 + 1 + 1;
								case '黑':
									color = Color.Black;
									return Offset + 1 + 1 + 1;
								case '黄':
									color = Color.Yellow;
									return Offset + 1 + 1 + 1;
								case '蓝':
									color = Color.Blue;
									return Offset + 1 + 1 + 1;
							}
							break;
						}
						else
						{
							if (Data[Offset] != '洋' || Data[Offset + 1] != '红')
								break;
							color = Color.Magenta;
							return Offset + 1 + 1 + 1;
						}
					}
					// The Chinese cyan tag has three characters and ends in the same character as the
					// two-character tags.
					if (Offset + 3 >= Count || Data[Offset + 3] != ']' || Data[Offset + 2] != 33394 || Data[Offset] != 34013 || Data[Offset + 1] != 32511)
						break;
					color = Color.Cyan;
					return Offset + 1 + 1 + 1 + 1;
				}
			}
			// Each branch that breaks out leaves Offset at a different point inside the tag, and
			// the scan for ']' resumes from there.
			while (Offset < Count)
			{
				if (Data[Offset] == ']')
				{
					return Offset + 1;
				}
				Offset++;
			}
			return Offset;
		}
		/// <summary>
		/// An empty range or a null Sb writes nothing. With Special set, the text goes through
		/// TextAppender.NP2L2d8Vc; otherwise it is wrapped in double quotes.
		/// </summary>
		private void AppendLiteral(StringBuilder Sb, char[] Data, int Offset, int End, bool Special)
		{
			if (Offset >= End || Sb == null)
				return;
			if (Special)
			{
				FormatPatternText.TextAppender.NP2L2d8Vc(Sb, Data, Offset, End);
				return;
			}
			Sb.Append('"');
			Sb.Append(Data, Offset, End - Offset);
			Sb.Append('"');
		}
		public FormatColorParser()
		{
			// Starts as Color.Empty, so no color is set until a tag matches.
			color = Color.Empty;
		}
	}
}
