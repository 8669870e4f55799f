/*
 * Turns an axis value, given as a double or a DateTime, into the number the axis stores. When the
 * time unit asks for it, the value is counted in months or years from the base year (1900 or
 * 1904).
 */
using System;

internal class TimeUnitConverter : BiffRecordBase.BiffRecord
{
	internal double ToAxisValue(object value, bool isDateAxis, Aspose.Cells.Charts.TimeUnit unit, bool date1904)
	{
		double result = 0.0;
		if (isDateAxis)
		{
			if (value is double)
			{
				result = this.FromNumber((double)value, unit, date1904);
			}
			else
			{
				// Any value that is not a double is cast to DateTime, so other types throw.
				result = this.FromDate((DateTime)value, unit, date1904);
			}
		}
		else if (value is double)
		{
			result = (double)value;
		}
		else
		{
			result = Aspose.Cells.CellsHelper.GetDoubleFromDateTime((DateTime)value, date1904);
		}
		return result;
	}

	internal double FromDate(DateTime date, Aspose.Cells.Charts.TimeUnit unit, bool date1904)
	{
		switch (unit)
		{
		default:
			return Aspose.Cells.CellsHelper.GetDoubleFromDateTime(date, date1904);
		case Aspose.Cells.Charts.TimeUnit.Months:
			// Months count from January of the base year: March 2020 in the 1900 system gives
			// 120*12+3-1 = 1442.
			return (double)((date.Year - (date1904 ? 1904 : 1900)) * 12 + date.Month - 1);
		case Aspose.Cells.Charts.TimeUnit.Years:
			return (double)(date.Year - (date1904 ? 1904 : 1900));
		}
	}

	internal double FromNumber(double value, Aspose.Cells.Charts.TimeUnit unit, bool date1904)
	{
		switch (unit)
		{
		default:
			return value;
		case Aspose.Cells.Charts.TimeUnit.Months:
		{
			// A serial number is turned back into a date first, then counted as in FromDate.
			DateTime dateTimeFromDouble = Aspose.Cells.CellsHelper.GetDateTimeFromDouble(value, date1904);
			return (double)((dateTimeFromDouble.Year - (date1904 ? 1904 : 1900)) * 12 + dateTimeFromDouble.Month - 1);
		}
		case Aspose.Cells.Charts.TimeUnit.Years:
			return (double)(Aspose.Cells.CellsHelper.GetDateTimeFromDouble(value, date1904).Year - (date1904 ? 1904 : 1900));
		}
	}
}
