using System.Text;

namespace FormatPatternText
{
	/// <summary>
	/// Appends format characters to a builder and finds the runs of a format pattern.
	/// </summary>
	internal static class TextAppender
	{
		/// <summary>
		/// The pattern of the abbreviated name of the day of the week.
		/// </summary>
		internal static string bna()
		{
			return "ddd";
		}

		/// <summary>
		/// The pattern of the full name of the day of the week.
		/// </summary>
		internal static string bnb()
		{
			return "dddd";
		}

		/// <summary>
		/// The end of the AM/PM marker ("AM/PM" or "A/P", any case) that starts at start, or start
		/// when none does.
		/// </summary>
		internal static int NHyZhewxM(char[] tokens, int start, int end)
		{
			if (start >= end || (tokens[start] != 'A' && tokens[start] != 'a'))
			{
				return start;
			}
			if (start + 4 < end && IsLetter(tokens[start + 1], 'm') && tokens[start + 2] == '/' && IsLetter(tokens[start + 3], 'p') && IsLetter(tokens[start + 4], 'm'))
			{
				return start + 5;
			}
			if (start + 2 < end && tokens[start + 1] == '/' && IsLetter(tokens[start + 2], 'p'))
			{
				return start + 3;
			}
			return start;
		}

		private static bool IsLetter(char c, char lower)
		{
			return char.ToLowerInvariant(c) == lower;
		}

		/// <summary>
		/// Appends the literal text from start up to end (a quoted run, a locale tag's text) to a
		/// date pattern, each character escaped so that the pattern shows it as it is.
		/// </summary>
		internal static void NP2L2d8Vc(StringBuilder builder, char[] data, int start, int end)
		{
			for (; start < end; start++)
			{
				builder.Append('\\').Append(data[start]);
			}
		}

		internal static void YLEdeegA4(StringBuilder builder, char c)
		{
			builder.Append(c);
		}
	}
}
