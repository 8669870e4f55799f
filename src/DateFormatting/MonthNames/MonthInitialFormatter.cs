using System;
using System.Text;
using DateFormatting;
using DateFormatting.Literals;
using ColorParsing;
using NumberFormatting.Symbols;
using NumberFormatting.Pattern;
using WpcusBK2HOylGvsXDK0;

namespace DateFormatting.MonthNames
{
	/// <summary>
	/// Date part indicating a single character month symbol.
	/// </summary>
	internal class MonthInitialFormatter : LiteralSectionFormatter
	{
		/// <summary>
		/// The month format.
		/// </summary>
		private readonly DateFormatter _monthFormat;

		/// <summary>
		/// Initializes a new instance of the <see cref="MonthInitialFormatter"/> class.
		/// </summary>
		/// <param name="format">The parser of the format this part belongs to.</param>
		/// <param name="prefix">The prefix.</param>
		/// <param name="suffix">The suffix.</param>
		internal MonthInitialFormatter (FormatColorParser format,
			string prefix, string suffix) : base (format, prefix, suffix)
		{
			// Initials come from this month format; the result's first character is used.
			_monthFormat = new DateFormatter (format, Resources2.FeatureFlags.IUuZohKNx(164094), false);
		}

		/// <summary>
		/// Formats the specified style format.
		/// </summary>
		/// <param name="value">The style format.</param>
		/// <param name="date">The date.</param>
		/// <param name="dateDouble">The date double.</param>
		/// <param name="builder">The builder to add the format string to.</param>
		protected override void AppendBody(FormatContext value, DateTime date, double dateDouble, StringBuilder builder)
		{
			FormatResult formatValue = _monthFormat.FormatDateTime(value, date, dateDouble, false);
			char[] v = formatValue.GetLiteralChars();
			// The built-in English initials below are used only when the month format gives no
			// characters.
			if ( v != null && v.Length > 0 )
				builder.Append(v[0]);
			else
			{
				// Must be initial
				switch (date.Month)
				{
					case 2 :
						builder.Append('F');
						break;
					case 3 :
					case 5 :
						builder.Append('M');
						break;
					case 1 :
					case 6 :
					case 7 :
						builder.Append('J');
						break;
					case 4 :
					case 8 :
						builder.Append('A');
						break;
					case 9 :
						builder.Append('S');
						break;
					case 10 :
						builder.Append('O');
						break;
					case 11 :
						builder.Append('N');
						break;
					case 12 :
						builder.Append('D');
						break;
				}
			}
		}
	}
}
