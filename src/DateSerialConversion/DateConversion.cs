using System;

namespace DateSerialConversion
{
	/// <summary>
	/// Converts between dates and the serial numbers of a workbook's date system, and tells whether a text is a date.
	/// </summary>
	internal static class DateConversion
	{
		/// <summary>
		/// The date of a serial number (1904 date system when date1904).
		/// </summary>
		internal static DateTime ht6N2UlnT(double serial, bool date1904)
		{
			return Aspose.Cells.CellsHelper.GetDateTimeFromDouble(serial, date1904);
		}

		/// <summary>
		/// The serial number of a date (1904 date system when date1904).
		/// </summary>
		internal static double DdjZACZMU(DateTime date, bool date1904)
		{
			return Aspose.Cells.CellsHelper.GetDoubleFromDateTime(date, date1904);
		}

		/// <summary>
		/// Whether the text reads as a date (in the current culture).
		/// </summary>
		internal static bool g5yuDPmeE(string text)
		{
			DateTime date;
			return text != null && text.Trim().Length != 0 && DateTime.TryParse(text, out date);
		}
	}
}
