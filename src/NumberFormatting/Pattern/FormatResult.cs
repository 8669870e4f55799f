/*
 * Holds one formatted piece: a kind, literal characters, a color, and optional packed digit
 * entries that Format merges into the literal. Each entry keeps a marker in bit 31, an insertion
 * index into the literal in bits 16 to 30, and a character in the low 16 bits. MakeFlag builds
 * entries and the accessors unpack them. Without entries, Format returns just the literal.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using FormatResultKinds;

namespace NumberFormatting.Pattern;

	internal class FormatResult
	{
		private static readonly char[] EmptyChars;

		private static readonly int[] DefaultDigits;

		private char[] literal;

		private int[] digits;

		private FormatKind kind;

		private Color color;

		private bool singleChar;

		internal void Reset()
		{
			kind = FormatKind.None;
			literal = null;
			digits = null;
			color = Color.Empty;
			singleChar = false;
		}

		internal void SetLiteral(FormatKind tType, string tRawText)
		{
			kind = tType;
			literal = tRawText.ToCharArray();
		}

		internal void SetLiteral(FormatKind tType, char[] tRawText)
		{
			kind = tType;
			literal = tRawText;
		}

		internal void SetDigitKind()
		{
			kind = FormatKind.Digit;
			literal = EmptyChars;
		}

		/// <summary>
		/// Makes this the fallback result that fills the cell with the symbol.
		/// </summary>
		internal void SetSymbol(char tLit)
		{
			singleChar = true;
			SetDigitKind();
			if (tLit == '#')
			{
				digits = DefaultDigits;
			}
			else
			{
				// '#' reuses the shared default array; any other symbol gets its own one-entry
				// array.
				digits = new int[1] { MakeFlag(init: true, 0, tLit) };
			}
		}

		[SpecialName]
		public bool IsSingleChar()
		{
			return singleChar;
		}

		[SpecialName]
		public FormatKind GetKind()
		{
			return kind;
		}

		[SpecialName]
		public char[] GetLiteralChars()
		{
			return literal;
		}

		[SpecialName]
		public string GetLiteralString()
		{
			if (literal == null)
			{
				return "";
			}
			return new string(literal);
		}

		/// <summary>
		/// Walks the entries from last to first, copying the literal slice after each entry's index
		/// and then its character. Literal "ab" with one unmarked 'x' at index 1 gives "axb", or "a
		/// b" with spaceAsDigit.
		/// </summary>
		public string Format(int minSpaces, bool spaceAsDigit)
		{
			if (digits == null)
			{
				return GetLiteralString();
			}
			if (minSpaces < 0)
			{
				minSpaces = 0;
			}
			int num = 0;
			for (int num2 = 0; num2 < digits.Length; num2++)
			{
				if (HasMarker(num2))
				{
					num++;
				}
			}
			// Marked entries drop out of the length, and minSpaces takes their place.
			char[] pat = new char[literal.Length + ((num > 0) ? (digits.Length - num + minSpaces) : digits.Length)];
			int i = pat.Length;
			int num3 = literal.Length;
			// With no room requested, every marked entry is skipped.
			if (minSpaces < 1)
			{
				num = 0;
			}
			for (int num4 = digits.Length - 1; num4 > -1; num4--)
			{
				bool flag = false;
				if (HasMarker(num4))
				{
					if (num < 1)
					{
						continue;
					}
					// Only the last marked entry expands into minSpaces copies of its character;
					// earlier ones are skipped. After SetSymbol('*'), Format(3, false) gives
					// "***".
					num = 0;
					flag = true;
				}
				int num5 = GetShiftCount(num4);
				int num6 = num3 - num5;
				if (num6 > 0)
				{
					Array.Copy(literal, num5, pat, i - num6, num6);
				}
				num3 = num5;
				i -= num6;
				if (flag)
				{
					char c = GetCharAt(num4);
					for (int j = 0; j < minSpaces; j++)
					{
						pat[--i] = c;
					}
				}
				else
				{
					pat[--i] = ((!spaceAsDigit) ? GetCharAt(num4) : ' ');
				}
			}
			// Literal text before the first entry's index fills the front.
			if (num3 > 0)
			{
				Array.Copy(literal, 0, pat, 0, num3);
			}
			return new string(pat);
		}

		internal void SetColor(Color value)
		{
			color = value;
		}

		[SpecialName]
		public Color GetColor()
		{
			return color;
		}

		internal void SetDigits(int[] value)
		{
			digits = value;
		}

		[SpecialName]
		internal int[] GetDigits()
		{
			return digits;
		}

		[SpecialName]
		public int GetDigitCount()
		{
			if (digits != null)
			{
				return digits.Length;
			}
			return 0;
		}

		public bool HasMarker(int i)
		{
			return (digits[i] & 0x80000000u) != 0;
		}

		public int GetShiftCount(int i)
		{
			return (digits[i] & 0x7FFF0000) >> 16;
		}

		internal void SetShiftCount(int i, int position)
		{
			// Clears bits 16 to 30, keeping the marker and the character.
			digits[i] &= -2147418113;
			digits[i] |= position << 16;
		}

		public char GetCharAt(int i)
		{
			return (char)(digits[i] & 0xFFFF);
		}

		internal static int MakeFlag(bool init, int position, char ch)
		{
			int num = (init ? int.MinValue : 0);
			num |= position << 16;
			return num | ch;
		}

		// The names that the formatters call.

		internal string ToText(int minSpaces, bool spaceAsDigit) => Format(minSpaces, spaceAsDigit);

		public FormatResult()
		{
			color = Color.Empty;
		}

		static FormatResult()
		{
			EmptyChars = new char[0];
			DefaultDigits = new int[1] { MakeFlag(init: true, 0, '#') };
		}
	}
