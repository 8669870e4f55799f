using System;
using System.Text;
using DateFormatting;
using DateFormatting.Literals;
using ColorParsing;
using NumberFormatting.Symbols;
using NumberFormatting.Pattern;
using WpcusBK2HOylGvsXDK0;
using FormatPatternText;
using LocaleDateGroups;

namespace DateFormatting.DayPeriod
{
	/// <summary>
	/// Date part for the day of the week, optionally reduced to its last character.
	/// </summary>
	internal class DayPeriodFormatter : LiteralSectionFormatter
	{
		/// <summary>
		/// The format of the day.
		/// </summary>
		private readonly DateFormatter _weekDayFormat;

		/// <summary>
		/// Should only take a single character.
		/// </summary>
		private readonly bool _onlyFirstCharacter;

		internal DayPeriodFormatter (FormatColorParser format,
			string prefix, string suffix, bool firstLetter) : base (format, prefix, suffix)
		{
			_weekDayFormat = new DateFormatter (format, firstLetter ? TextAppender.bnb() : TextAppender.bna(), false);

			// For the locale class 2052 the full weekday format keeps only its last character; the
			// format's own hex value is used, and the palette's value only when that is 0.
			if (!firstLetter &&
				LcidClassifier.T6luatGVD ((short)2052, format.GetHexValue() == 0 ? format.GetPalette().method_3() : format.GetHexValue()))
			{
				_onlyFirstCharacter = true;
			}
			else
				_onlyFirstCharacter = false;
		}

		/// <summary>
		/// Formats the specified style format.
		/// </summary>
		/// <param name="value">The value format information.</param>
		/// <param name="date">The date.</param>
		/// <param name="dateDouble">The date value from the cell.</param>
		/// <param name="builder">The builder to put the formatted value in.</param>
		protected override void AppendBody(FormatContext value, DateTime date, double dateDouble, StringBuilder builder)
		{
			FormatResult formatValue = _weekDayFormat.FormatDateTime(value, date, dateDouble, false);
			char[] v = formatValue.GetLiteralChars();

			// An empty weekday result writes nothing, not even a placeholder.
			if (v != null && v.Length >= 1)
			{
				if (_onlyFirstCharacter)
					builder.Append(v[v.Length - 1]);
				else
					builder.Append(v);
			}
		}
	}
}
