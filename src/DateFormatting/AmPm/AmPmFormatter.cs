using System;
using System.Text;
using DateFormatting;
using DateFormatting.Literals;
using ColorParsing;
using NumberFormatting.Symbols;

namespace DateFormatting.AmPm
{
	/// <summary>
	/// This class models the am/pm, A/P type formats format sections.
	/// </summary>
	internal class AmPmFormatter : LiteralSectionFormatter
	{
		/// <summary>
		/// The morning prefix.
		/// </summary>
		private string m_amPrefix;

		/// <summary>
		/// The evening prefix.
		/// </summary>
		private string m_pmPrefix;

		/// <summary>
		/// Initialize a new instance of the <see cref="AmPmFormatter"/> class.
		/// </summary>
		/// <param name="format">The parser of the format this part belongs to.</param>
		/// <param name="prefix">The prefix.</param>
		/// <param name="suffix">The suffix.</param>
		/// <param name="ampm">The morning text.</param>
		/// <param name="letter">The evening text.</param>
		internal AmPmFormatter (FormatColorParser format,
			string prefix, string suffix, string ampm, string letter) : base (format, prefix, suffix)
		{
			m_amPrefix = ampm;
			m_pmPrefix = letter;
		}

		/// <summary>
		/// Appends the morning or evening text for the hour of the date.
		/// </summary>
		/// <param name="value">The format value</param>
		/// <param name="date">The date.</param>
		/// <param name="dateDouble">The raw date value from the cell.</param>
		/// <param name="builder">The builder to put the value in.</param>
		protected override void AppendBody(FormatContext value, DateTime date, double dateDouble, StringBuilder builder)
		{
			// Hours 0 to 11 take the morning text and 12 to 23 the evening text, so midnight is
			// morning and noon is evening.
			if (date.Hour < 12)
				builder.Append(m_amPrefix);
			else
				builder.Append(m_pmPrefix);
		}
	}
}
