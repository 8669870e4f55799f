using System;
using System.Text;
using ColorParsing;
using ValueParsing;
using NumberFormatting.Symbols;
using NumberFormatting.Pattern;
using FormatResultKinds;
using FormatPatternText;
using LocaleDateGroups;

namespace DateFormatting
{
	/// <summary>
	/// Base class for the date and time parts of a number format.
	/// </summary>
	internal abstract class PatternFormatter : ValueParserBase
	{
		/// <summary>
		/// Bit flags combined in m_flags; each value is a distinct power of two so they can be
		/// OR-ed together.
		/// </summary>
		internal const short YEAR_VALID = 1;
		internal const short MONTH_VALID = 2;
		internal const short DAY_VALID = 4;
		internal const short HOUR_VALID = 8;
		internal const short MINUTE_VALID = 16;
		internal const short SECOND_VALID = 32;
		internal const short MONTH_NAME_USED = 64;
		internal const short AM_PM_USED = 128;
		internal const short ERA_VALID = 256;

		/// <summary>
		/// Additional flags.
		/// </summary>
		private short m_flags;

		internal PatternFormatter (FormatColorParser format, string surround) :
			base (format, surround)
		{
		}

		/// <summary>
		/// Formats the value.
		/// </summary>
		/// <param name="value">The value</param>
		/// <param name="cellType">Type of the cell.</param>
		/// <param name="originalValue">The original value.</param>
		/// <returns>
		/// The formatted value part
		/// </returns>
		public override FormatResult Evaluate(FormatContext value, TypeCode cellType, object originalValue)
		{
			switch (cellType)
			{
				case TypeCode.Int32:
					// The cast assumes originalValue is boxed as the CLR type named by cellType; a
					// mismatch throws InvalidCastException.
					return Format(value, (int) originalValue);
				case TypeCode.Double:
					return Format (value, (double) originalValue);
				case TypeCode.DateTime:
					return Format(value, (DateTime)originalValue);
				default:
					FormatResult retVal = base.Evaluate(value, cellType, originalValue);
					// A result that base formatting already produced is returned as it is, and the
					// date formatting is skipped.
					if (retVal.GetKind() != FormatKind.None)
						return retVal;
					AppendValue(originalValue, cellType, retVal);
					return retVal;
			}
		}

		/// <summary>
		/// Formats a date using only this parts components.
		/// </summary>
		/// <param name="value">The value format information.</param>
		/// <param name="date">The date.</param>
		/// <param name="dateDouble">The date double.</param>
		/// <param name="isNumber">Whether the value was given as a number.</param>
		/// <returns>Returns the formatted date's information.</returns>
		internal virtual FormatResult FormatDateTime(FormatContext value, DateTime date, double dateDouble, bool isNumber)
		{
			FormatResult retVal = base.Evaluate(value, TypeCode.DateTime, date);
			if (retVal.GetKind() != FormatKind.None)
				return retVal;
			// A negative serial has no calendar date, so parts that clamp negatives replace the
			// output instead of formatting a date.
			if (dateDouble < 0 && ClampsNegativeDates())
			{
				retVal.SetSymbol(value.method_2());
				return retVal;
			}

			return retVal;
		}

		/// <summary>
		/// Format a date with this format.
		/// </summary>
		/// <param name="value">The value format information.</param>
		/// <param name="date">The date.</param>
		/// <returns>Returns the formatted data's information.</returns>
		private FormatResult Format (FormatContext value, DateTime date)
		{
			// Only elapsed-time parts get a derived serial; other parts pass 0 because they read
			// only the DateTime.
			return FormatDateTime(value, date, UsesElapsedTime() ? T6luatGVD(date) : 0, true);
		}

		private FormatResult Format (FormatContext value, double dValue)
		{
			// Serials above this bound are outside the date range this code converts, so the value
			// is formatted as a plain number and then replaced.
			if (dValue > 2958465.999994)
			{
				FormatResult retVal = base.Evaluate(value, TypeCode.Double, dValue);
				retVal.SetSymbol(value.method_2());
				return retVal;
			}
			else
			{
				// Negative serials, and every serial for parts that do not clamp, map to
				// DateTime.MinValue; elapsed parts work from the raw double.
				DateTime date = (ClampsNegativeDates() && !(dValue < 0)) ? ToDateTime (dValue) : DateTime.MinValue;

				return FormatDateTime(value, date, dValue, true);
			}
		}

		/// <summary>
		/// Translates the pattern components and then its quoted runs.
		/// </summary>
		/// <param name="tokens">The tokens.</param>
		/// <param name="startIndex">The index to start from.</param>
		/// <param name="endIndex">The last index.</param>
		/// <param name="builder">The depository for the translated pattern.</param>
		protected void ProcessPattern (char[] tokens, int startIndex, int endIndex, StringBuilder builder)
		{
			// The builder may already hold text, so only the part appended after b1 is taken back
			// out, run through the quoted-text step and written again.
			int b1 = builder.Length;
			TranslateComponents (tokens, startIndex, endIndex, builder);
			tokens = builder.ToString().Substring(b1).ToCharArray();
			builder.Length = b1;
			startIndex = 0;
			endIndex = tokens.Length;
			while (startIndex < endIndex)
			{
				char token = tokens[startIndex];
				// Runs that TextAppender finds starting at 'A' or 'a' are copied through as they
				// are, so ParseQuoted never sees them.
				if (token == 'A' || token == 'a')
				{
					int idx = TextAppender.NHyZhewxM (tokens, startIndex, endIndex);
					if (idx > startIndex)
					{
						TextAppender.NP2L2d8Vc (builder, tokens, startIndex, idx);
						startIndex = idx;
						continue;
					}
				}
				startIndex = ParseQuoted (tokens, startIndex, endIndex, builder);
			}
		}

		/// <summary>
		/// Translates the c components.
		/// </summary>
		/// <param name="tokens">The tokens.</param>
		/// <param name="startIndex">The start index.</param>
		/// <param name="endIndex">The last character to examine.</param>
		/// <param name="builder">Where to put the translated surround.</param>
		protected void TranslateComponents (char[] tokens, int startIndex, int endIndex, StringBuilder builder)
		{
			// amPmStart marks where the most recent m/M run starts in the builder, so a following
			// 's' can change that run from month to minutes; it is reset to -1 when a day, hour,
			// year or month name makes the run final.
			int amPmStart = -1;
			// Holds the last hour, day, year or second token and decides whether the next one or
			// two m's mean minutes or months.
			char hours = ' ';
			bool changedAmPmTo = false;

			while (startIndex < endIndex)
			{
				switch (tokens[startIndex])
				{
					case 'C':
					case 'F':
					case 'I':
					case 'K':
					case 'L':
					case 'N':
					case 'O':
					case 'P':
					case 'Q':
					case 'Z':
					case 'c':
					case 'f':
					case 'i':
					case 'j':
					case 'k':
					case 'l':
						startIndex = ParseDefault (tokens, startIndex, endIndex, builder);
						continue;

					case '[':
						// An opening bracket followed by m or h marks elapsed minutes or hours;
						// the bracket text itself is handled by ParseDefault.
						if (startIndex + 1 < endIndex)
						{
							switch (tokens[startIndex + 1])
							{
								case 'M' :
								case 'm' :
									changedAmPmTo = true;
									SetFlag(MINUTE_VALID, true);
									break;

								case 'H' :
								case 'h' :
									hours = tokens[startIndex + 1];
									SetFlag(HOUR_VALID, true);
									break;
							}
						}
						startIndex = ParseDefault (tokens, startIndex, endIndex, builder);
						continue;

					case 'A':
					case 'a':
						builder.Append(tokens[startIndex]);
						break;

					case 'B':
					case 'b':
					{
						// The letter becomes a year only for the locale class checked here;
						// otherwise it is copied through.
						if (LcidClassifier.T6luatGVD(30, formatReader.GetPalette().method_3()))
						{
							builder.Append('y');
							SetFlag(YEAR_VALID, true);
						}
						else
							builder.Append(tokens[startIndex]);
						break;
					}

					case 'd':
					case 'D':
						if (amPmStart > -1)
							SetFlag (MONTH_VALID, true);
						amPmStart = -1;
						builder.Append('d');
						hours = 'd';
						SetFlag (DAY_VALID, true);
						break;

					case 'e':
					case 'E':
						builder.Append("yy");
						SetFlag (YEAR_VALID, true);
						// step behind the 'E'
						startIndex++;
						while ((startIndex < endIndex) && (tokens[startIndex] == 'e' || tokens[startIndex] == 'E'))
							startIndex++;
						continue;

					case 'g' :
					case 'G':
						if (LcidClassifier.T6luatGVD(16, formatReader.GetPalette().method_3()))
						{
							builder.Append('d');
							SetFlag (DAY_VALID, true);
						}
						else
						{
							SetFlag (ERA_VALID, true);
							builder.Append(tokens[startIndex]);
						}
						break;

					case 'h':
					case 'H':
						if (amPmStart > -1)
							SetFlag (MONTH_VALID, true);
						amPmStart = -1;
						hours = tokens[startIndex];
						builder.Append(tokens[startIndex]);
						SetFlag (HOUR_VALID, true);
						break;

					case 'J':
					{
						if (LcidClassifier.T6luatGVD(7, formatReader.GetPalette().method_3()))
						{
							builder.Append('y');
							SetFlag (YEAR_VALID, true);
						}
						else
							builder.Append(tokens[startIndex]);
						break;
					}

					case 'm':
					case 'M':
						// Catches "m/pm" preceded by 'a', which is the am/pm marker, so it is not
						// read as minutes or month; startIndex + 3 must be inside the range so all
						// four characters can be read.
						if (startIndex > 0 && startIndex + 3 < endIndex)
							if (tokens[startIndex+1] == '/')
								if (tokens[startIndex-1] == 'a' || tokens[startIndex-1] == 'A')
									if (tokens[startIndex+2] == 'p' || tokens[startIndex+2] == 'P')
										if (tokens[startIndex+3] == 'm' || tokens[startIndex+3] == 'M')
										{
											builder.Append(tokens, startIndex, 4);
											startIndex += 4;
											SetFlag(AM_PM_USED, true);
											continue;
										}

						amPmStart = startIndex;

						// Step over first 'm' or 'M'
						startIndex++;
						for (; startIndex < endIndex ; ++startIndex)
						{
							char token = tokens[startIndex];
							if (token != 'm' && token != 'M')
								break;
						}

						// For example "mmm" gives 3 and becomes an abbreviated month name, and
						// "mmmmm" gives 5 and becomes the month initial.
						int runLength = startIndex - amPmStart;
						switch (runLength)
						{
							case 1:  /* mi and m -> treat like mm */
							case 2:  /* mm */
								char m_fix = 'M';
								bool need_fix = false;
								switch (hours)
								{
									case 's' :
										// After seconds, only the first run is turned into
										// minutes; later runs keep m_fix but are not flagged.
										if (!changedAmPmTo)
										{
											m_fix = 'm';
											changedAmPmTo = true;
											SetFlag(MINUTE_VALID, true);
										}
										need_fix = true;
										break;

									case 'h' :
									case 'H' :
										m_fix = 'm';
										changedAmPmTo = true;
										need_fix = true;
										SetFlag(MINUTE_VALID, true);
										break;
								}
								// Fix minute or month value, depending on preceding context
								for (int i = 0 ; i < runLength ; i++)
									builder.Append (m_fix);
		
								if (need_fix)
									amPmStart = -1;
								else
									amPmStart = builder.Length - runLength;
		
								continue;
		
							case 3:  /* month name ( abreviated ) */
								amPmStart = -1;
								builder.Append("MMM");
								SetFlag (MONTH_VALID, true);
								SetFlag (MONTH_NAME_USED, true);
								continue;
							// The default label is placed before case 5, but C# matches by value,
							// so a run of 5 still goes to case 5 and only 4 or 6 and more reach
							// default.
							default:  /* >3 month name */
								amPmStart = -1;
								builder.Append("MMMM");
								SetFlag (MONTH_VALID, true);
								SetFlag (MONTH_NAME_USED, true);
								continue;
							case 5: /* month Initial */
								amPmStart = -1;
								builder.Append("MMMMM");
								SetFlag (MONTH_VALID, true);
								SetFlag (MONTH_NAME_USED, true);
								continue;
						}
		
					// Only reached through its own label; every branch of the run-length switch
					// above ends with continue.
					case 'T':
						if (LcidClassifier.T6luatGVD(7, formatReader.GetPalette().method_3()))
						{
							builder.Append('d');
							SetFlag (DAY_VALID, true);
						}
						else
							builder.Append(tokens[startIndex]);
						break;

					case 'ด':
						if (LcidClassifier.T6luatGVD(30, formatReader.GetPalette().method_3()))
						{
							builder.Append('M');
							SetFlag (MONTH_VALID, true);
						}
						else
							builder.Append(tokens[startIndex]);
						break;

					case 'y':
					case 'Y':
					{
						if (amPmStart > -1)
							SetFlag (MONTH_VALID, true);
						amPmStart = -1;
						builder.Append('y');
						hours = 'y';
						SetFlag (YEAR_VALID, true);
						break;
					}

					case 'r':
					case 'R':
					{
						// The 'r' run becomes "FF" only for the two locale classes checked here;
						// any other locale copies the single character and moves on by one.
						if (!LcidClassifier.T6luatGVD(17, formatReader.GetPalette().method_3()) &&
							!LcidClassifier.T6luatGVD(2052, formatReader.GetPalette().method_3()))
						{
							builder.Append(tokens[startIndex]);
							break;
						}
						builder.Append ("FF");
						SetFlag (YEAR_VALID, true);
						startIndex++;
						while ((startIndex < endIndex) && (tokens[startIndex] == 'r' || tokens[startIndex] == 'R'))
							startIndex++;
						continue;
					}

					case 's' :
					case 'S' :
						if (amPmStart > -1)
						{
							// this trick is needed to distinguish
							// between minutes and month.
							// since there is no way to do it otherwise,
							// ms is considered Minutes followed by Seconds
							for (int i = builder.Length; amPmStart < i; ++amPmStart)
							{
								if (builder[amPmStart] != 'M')
									break;
								builder[amPmStart] = 'm';
								SetFlag (MINUTE_VALID, true);
							}
							amPmStart = -1;
							changedAmPmTo = true;
						}

						hours = 's';
						builder.Append ('s');
						SetFlag (SECOND_VALID, true);
						break;

					//random other characters
					default :
						startIndex = ParseDefault (tokens, startIndex, endIndex, builder);
						continue;
				}
				startIndex++;
			}

			// A run still pending at the end was never confirmed as minutes, so it counts as a
			// month.
			if (amPmStart > -1)
				SetFlag(MONTH_VALID, true);
		}

		/// <summary>
		/// Determines whether a specified flag is set.
		/// </summary>
		/// <param name="flag">The flag.</param>
		/// <returns>
		/// 	<c>true</c> if the specified flag is set; otherwise, <c>false</c>.
		/// </returns>
		internal bool HasFlag(short flag)
		{
			return ((m_flags & flag) != 0);
		}
		
		/// <summary>
		/// Sets an additional flag to value.
		/// </summary>
		/// <param name="flag">The flag.</param>
		/// <param name="value">if set to <c>true</c> (resp. <c>false</c>) the flag will be set (reset).</param>
		protected void SetFlag (short flag, bool value)
		{
			if (value)
				m_flags |= flag;
			else
				m_flags &= ((short) ~flag);
		}

		protected override int ParseDefault(char[] tokens, int start, int endIndex, StringBuilder builder)
		{
			int idx = TextAppender.NHyZhewxM (tokens, start, endIndex);
			if (idx  > start)
			{
				for (; start < idx ; start++)
				{
					// Each character of the run is escaped with a backslash so the output pattern
					// treats it as literal text.
					builder.Append('\\');
					builder.Append(tokens [start]);
				}
				return start;
			}
			return base.ParseDefault(tokens, start, endIndex, builder);
		}

		/// <summary>
		/// Appends a quoted run, or the culture's text for a slash, to the builder.
		/// </summary>
		/// <param name="tokens">The tokens.</param>
		/// <param name="start">The start index.</param>
		/// <param name="endIndex">The last index to begin the tokenizing at.</param>
		/// <param name="builder">The builder to add the symbol to.</param>
		protected override int ParseQuoted(char[] tokens, int start, int endIndex, StringBuilder builder)
		{
			int run = TextAppender.NHyZhewxM (tokens, start, endIndex);
			if (run > start)
			{
				builder.Append(tokens, start, run - start);
				return run;
			}

			char token = tokens[start];
			if (token == '/')
			{
				// A slash is replaced with the culture's own separator text, not copied as '/'.
				builder.Append(formatReader.GetPalette().method_4().method_5());
				start++;
			}
			else
				start = base.ParseQuoted(tokens, start, endIndex, builder);
			return start;
		}

		public virtual bool UsesElapsedTime() { return false; }

		public virtual bool ClampsNegativeDates() { return true; }

		public override FormatKind GetResultKind() { return FormatKind.Date; }
	}
}
