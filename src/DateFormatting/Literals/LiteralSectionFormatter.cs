using System;
using System.Text;
using ColorParsing;
using DateFormatting;
using NumberFormatting.Symbols;
using NumberFormatting.Pattern;
using FormatResultKinds;

namespace DateFormatting.Literals
{
	/// <summary>
	/// Base class for all verbatim format parts containing the actual
	/// formatting logic.
	/// </summary>
	internal abstract class LiteralSectionFormatter : PatternFormatter
	{
		/// <summary>
		/// The prefix.
		/// </summary>
		private string m_prefix;

		/// <summary>
		/// The suffix.
		/// </summary>
		private string m_suffix;

		/// <summary>
		/// Initializes a new instance of the <see cref="LiteralSectionFormatter"/> class.
		/// </summary>
		/// <param name="format">The parser of the format this part belongs to.</param>
		/// <param name="prefix">The prefix.</param>
		/// <param name="suffix">The suffix.</param>
		internal LiteralSectionFormatter (FormatColorParser format, string prefix, string suffix) : base (format, "")
		{
			m_prefix = prefix;
			m_suffix = suffix;
		}

		/// <summary>
		/// Formats the specified style format.
		/// </summary>
		/// <param name="value">The style format.</param>
		/// <param name="date">The date.</param>
		/// <param name="dateDbl">The date double.</param>
		/// <param name="isNumber">Was the data a number?</param>
		/// <returns>The format result</returns>
		internal override FormatResult FormatDateTime(FormatContext value, DateTime date, double dateDbl, bool isNumber)
		{
			// Passes false for isNumber; a result that base formatting already produced wins, and
			// AppendTo is skipped.
			FormatResult retVal = base.FormatDateTime(value, date, dateDbl, false);
			if (retVal.GetKind() != FormatKind.None) return retVal;

			StringBuilder builder = new StringBuilder();

			// Format
			AppendTo (value, date, dateDbl, builder);
			retVal.SetLiteral(FormatKind.Date, builder.ToString());

			return retVal;
		}

		/// <summary>
		/// Literal sections take no pattern characters.
		/// </summary>
		/// <param name="tokens">The tokens.</param>
		/// <param name="startIndex">The start index of the token.</param>
		/// <param name="endIndex">The index.</param>
		protected override void ParseCharacters(char[] tokens, int startIndex, int endIndex)
		{
		}

		/// <summary>
		/// Sets the prefix.
		/// </summary>
		/// <param name="value">The prefix value.</param>
		internal void SetPrefix (string value)
		{
			m_prefix = value;
		}

		/// <summary>
		/// Sets the suffix.
		/// </summary>
		/// <param name="value">The suffix value.</param>
		internal void SetSuffix (string value)
		{
			m_suffix = value;
		}

		/// <summary>
		/// Formats the value into the builder.
		/// </summary>
		/// <param name="value">The value to format.</param>
		/// <param name="date">The date.</param>
		/// <param name="dateDbl">The date double.</param>
		/// <param name="builder">The builder to put the value into.</param>
		public void AppendTo (FormatContext value, DateTime date, double dateDbl, StringBuilder builder)
		{
			// A null prefix or suffix is skipped, so null and empty give the same output.
			if (m_prefix != null)
				builder.Append(m_prefix);

			AppendBody (value, date, dateDbl, builder);

			if (m_suffix != null)
				builder.Append(m_suffix);
		}

		protected abstract void AppendBody (FormatContext value, DateTime date, double dateDouble, StringBuilder builder);
	}
}
