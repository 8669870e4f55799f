/*
 * Formats numbers in scientific notation. ParseInto reads the pattern, takes the significant-digit
 * count from the integer-digit setting, records where 'E' falls in the target builder in the
 * group-size slot, and decides whether a '+' will be inserted. Transform then finds the decimal
 * separator and exponent in a pattern and fills the cpos and cpat slots. Round rounds a mantissa
 * rather than the whole value. ParseInto writes insertPlusSign and Transform reads it, so the
 * parse must run first.
 */
using System;
using System.Text;
using ColorParsing;
using NumberFormatters;
using PatternBuilding;

namespace NumberFormatting.Exponent;

	internal class ExponentFormatter : NumberFormatterBase
	{
		private int exponentOffset;

		private int significantDigits;

		private bool insertPlusSign;

		internal ExponentFormatter(FormatColorParser subpat, string expressionPat)
			: base(subpat, expressionPat)
		{
		}

		/// <summary>
		/// Rounds the mantissa, not the value. For -1234.5 the sign is removed, num is 3 and num2
		/// is 1000, so 1.2345 is rounded to significantDigits, then multiplied by 1000 and negated.
		/// </summary>
		protected override double Round(double x)
		{
			// Log10 of zero is negative infinity, so zero returns here.
			if (x == 0.0)
			{
				return 0.0;
			}
			bool flag = false;
			if (x < 0.0)
			{
				flag = true;
				x = 0.0 - x;
			}
			int num = (int)Math.Floor(Math.Log10(x));
			double num2 = Math.Pow(10.0, num);
			x /= num2;
			// A tiny bias lifts a mantissa that binary storage left just under a rounding halfway
			// point.
			x += 5E-15;
			x = DecimalRounding.Rounding.NHyZhewxM(x, significantDigits);
			x *= num2;
			if (!flag)
			{
				return x;
			}
			return 0.0 - x;
		}

		protected override char[] Transform(char[] pat, int[] cpos, int[] cpat)
		{
			// Slot 1 is the decimal separator and slot 2 the exponent; -1 means no separator has
			// been seen, and only separators before the first 'e' or 'E' count. With '.' as
			// separator, "0.00E00" gives cpos[1]=1, cpat[1]=1 and cpos[2]=4. With insertPlusSign
			// set, it returns "0.00E+00" with cpat[2]=2 and cpos[3]=8.
			cpos[1] = -1;
			int num;
			for (num = 0; num < pat.Length; num++)
			{
				if (pat[num] == DecimalSeparator())
				{
					cpos[1] = num;
					cpat[1] = 1;
					continue;
				}
				if (pat[num] == 'e')
				{
					break;
				}
				if (pat[num] == 'E')
				{
					break;
				}
			}
			if (num >= pat.Length)
			{
				if (cpos[1] < 0)
				{
					cpos[1] = pat.Length;
					cpat[1] = 0;
				}
				cpos[2] = pat.Length;
				cpat[2] = 0;
				return pat;
			}
			if (cpos[1] < 0)
			{
				cpos[1] = num;
				cpat[1] = 0;
			}
			cpos[2] = num;
			// An 'E' as the last character leaves cpat[2] as it was.
			if (num + 1 < pat.Length)
			{
				if (pat[num + 1] == '-')
				{
					cpat[2] = 2;
				}
				else if (pat[num + 1] == '+')
				{
					cpat[2] = 2;
				}
				else if (insertPlusSign)
				{
					char[] array = new char[pat.Length + 1];
					Array.Copy(pat, 0, array, 0, num + 1);
					array[num + 1] = '+';
					Array.Copy(pat, num + 1, array, num + 2, pat.Length - num - 1);
					pat = array;
					cpat[2] = 2;
					cpos[3] = pat.Length;
				}
				else
				{
					cpat[2] = 1;
				}
			}
			return pat;
		}

		protected override void ParseInto(char[] pat, int start, int limit, PatternBuilder parts)
		{
			// Reset on each parse; a '-' right after 'E' clears it, so such patterns get no
			// inserted '+'.
			insertPlusSign = true;
			significantDigits = FormatSettings.GetIntegerDigits();
			FormatSettings.SetDecimalPlaces(-1);
			FormatSettings.SetGroupSize(-1);
			while (start < limit)
			{
				char current = pat[start];
				if (current != 'E' && current != 'e')
				{
					start = ParseToken(pat, start, limit, parts);
					continue;
				}
				// Only the first 'E' starts the exponent, because the group-size slot holds its
				// position afterwards; any later 'E' is copied to the source text.
				if (FormatSettings.GetGroupSize() < 0)
				{
					if (FormatSettings.GetDecimalPlaces() < 0)
					{
						exponentOffset = parts.TargetBuilder().Length;
						parts.lRiZSsanM(true, exponentOffset);
						parts.lRiZSsanM(true, exponentOffset);
					}
					else
					{
						exponentOffset = FormatSettings.GetDecimalPlaces();
						parts.lRiZSsanM(false, FormatSettings.GetDecimalPlaces() + 1);
					}
					FormatSettings.SetGroupSize(parts.TargetBuilder().Length);
					StringBuilder obj = parts.TargetBuilder();
					obj.Append('E');
					bool flag = false;
					bool flag2 = true;
					start++;
					while (start < limit)
					{
						switch (pat[start])
						{
						case '0':
							parts.FlushSegment();
							// Once a '0' is seen, any later '#' in the exponent is written as '0'.
							flag = true;
							parts.TargetBuilder().Append('0');
							break;
						case '#':
							parts.FlushSegment();
							parts.TargetBuilder().Append((!flag) ? '#' : '0');
							break;
						case '?':
							parts.AddMarker(false);
							parts.FlushSegment();
							parts.TargetBuilder().Append((!flag) ? '#' : '0');
							break;
						case '-':
							// Only the first sign after 'E' is consumed; a second one is parsed as
							// an ordinary token.
							if (flag2)
							{
								flag2 = false;
								insertPlusSign = false;
							}
							else
							{
								start = ParseToken(pat, start, limit, parts);
								continue;
							}
							break;
						case '+':
							if (flag2)
							{
								flag2 = false;
							}
							else
							{
								start = ParseToken(pat, start, limit, parts);
								continue;
							}
							break;
						case '.':
							parts.SourceBuilder().Append(DecimalSeparator());
							start++;
							// Everything after a '.' in the exponent is consumed here: '#' is
							// dropped and the rest is parsed as literal text.
							while (start < limit)
							{
								if (pat[start] == '#')
								{
									start++;
								}
								else
								{
									start = ParseLiteral(pat, start, limit, parts.SourceBuilder());
								}
							}
							continue;
						default:
							start = ParseToken(pat, start, limit, parts);
							continue;
						}
						start++;
					}
				}
				else
				{
					parts.SourceBuilder().Append(pat[start]);
					start++;
				}
			}
			parts.lRiZSsanM(true, parts.TargetBuilder().Length);
			// Drops optional '#' digits after the 'E' position, walking backwards so removals
			// don't shift unvisited indexes.
			for (int i = parts.TargetBuilder().Length - 1; i > FormatSettings.GetGroupSize(); i--)
			{
				if (parts.TargetBuilder()[i] == '#')
				{
					parts.TargetBuilder().Remove(i, 1);
				}
			}
			// If the exponent lost all its digits, one '0' is added, so "E##" becomes "E0".
			if (FormatSettings.GetGroupSize() + 1 == parts.TargetBuilder().Length)
			{
				parts.TargetBuilder().Append('0');
			}
		}
	}
