using System;
using System.Text;
using DateFormatting;
using DateFormatting.Literals;
using ColorParsing;
using NumberFormatting.Symbols;

namespace DateFormatting.Elapsed
{
	/// <summary>
	/// Writes the whole count of elapsed units for the serial, which can go past 24 hours and can
	/// be negative.
	/// </summary>
	internal class ElapsedTimeFormatter : LiteralSectionFormatter
	{
		/// <summary>
		/// The units multiplier.
		/// </summary>
		private readonly double m_unitsMultiplier;

		/// <summary>
		/// The minimum number of digits.
		/// </summary>
		private readonly int m_numDigits;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="format">The parser of the format this part belongs to.</param>
		/// <param name="prefix">The prefix.</param>
		/// <param name="suffix">The suffix.</param>
		/// <param name="unitType">Type of the unit.</param>
		/// <param name="digits">The number of digits.</param>
		internal ElapsedTimeFormatter(FormatColorParser format,
			string prefix, string suffix, int unitType, int digits ) : base(format, prefix, suffix)
		{
			m_numDigits = digits;
			switch (unitType)
			{
				// unitType 0 means hours, 1 minutes and 2 seconds; any other value multiplies by
				// 1, that is days.
				default :
					m_unitsMultiplier = 1d;
					break;
				case 0 :
					m_unitsMultiplier = 24d;
					break;
				case 1 :
					m_unitsMultiplier = 1440d;
					break;
				case 2 :
					m_unitsMultiplier = 86400d;
					break;
			}
		}

		public override bool UsesElapsedTime()
		{
			return true;
		}

		public override bool ClampsNegativeDates()
		{
			return false;
		}

		/// <summary>
		/// Appends the number of elapsed units.
		/// </summary>
		/// <param name="value">The format context.</param>
		/// <param name="date">The date.</param>
		/// <param name="dateDouble">The raw date value.</param>
		/// <param name="builder">The <see cref="StringBuilder"/> to write to.</param>
		protected override void AppendBody(FormatContext value, DateTime date, double dateDouble, StringBuilder builder)
		{
			// Append left-hand side
			int iVal;
			// Only seconds (86400) take this path; it rounds half away from zero, so -1.5 s gives
			// -2.
			if (m_unitsMultiplier > 72000d)
			{
				if (dateDouble < 0)
					iVal = (int) (dateDouble * m_unitsMultiplier - 0.5);
				else
					iVal = (int) (dateDouble * m_unitsMultiplier + 0.5);
			}
			else
				iVal = (int)(Math.Round(dateDouble * 24 * 3600 *1000)/ (1000 * 24 * 3600) * m_unitsMultiplier);

			int abs = Math.Abs(iVal);
			string val = abs.ToString();

			// The sign is written before the zero padding, so -5 with two digits gives "-05".
			if (iVal < 0)
				builder.Append('-');

			// Pad zeroes
			for (int i = val.Length ;  i < m_numDigits ; ++i)
				builder.Append('0');
			builder.Append(val);
		}
	}
}
