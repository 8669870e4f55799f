using System;
using Aspose.Cells;

namespace YearFractions
{
    /// <summary>
    /// Date arithmetic and year fractions of the formula functions.
    /// </summary>
    internal static class FinanceFunctions
    {
        /// <summary>
        /// The days from start to end (serial numbers of the date system) counted in 30-day
        /// months of a 360-day year: by the US method by default, by the European one when
        /// european is set.
        /// </summary>
        internal static object exx(double start, double end, bool european, bool date1904)
        {
            DateTime first = CellsHelper.GetDateTimeFromDouble(start, date1904);
            DateTime last = CellsHelper.GetDateTimeFromDouble(end, date1904);
            int firstDay = first.Day;
            int lastDay = last.Day;
            int lastMonth = last.Month;
            int lastYear = last.Year;
            if (european)
            {
                firstDay = Math.Min(firstDay, 30);
                lastDay = Math.Min(lastDay, 30);
            }
            else
            {
                if (firstDay == DateTime.DaysInMonth(first.Year, first.Month))
                {
                    firstDay = 30;
                }
                if (lastDay == DateTime.DaysInMonth(last.Year, last.Month))
                {
                    if (firstDay < 30)
                    {
                        lastDay = 1;
                        lastMonth++;
                        if (lastMonth > 12)
                        {
                            lastMonth = 1;
                            lastYear++;
                        }
                    }
                    else
                    {
                        lastDay = 30;
                    }
                }
            }
            return 360.0 * (lastYear - first.Year) + 30.0 * (lastMonth - first.Month) + (lastDay - firstDay);
        }

        /// <summary>
        /// The 360-day count between two dates: the second evaluator calls it under this name in
        /// the branch where the first calls exx, whose handler is commented as that count.
        /// </summary>
        internal static object YearFraction(double start, double end, bool european, bool date1904)
        {
            return exx(start, end, european, date1904);
        }

        /// <summary>
        /// The date months after begin (before it for a negative count), on the same day of the
        /// month or the last day of a shorter month.
        /// </summary>
        internal static object RjTNJ67H4(DateTime begin, int months)
        {
            try
            {
                return begin.AddMonths(months);
            }
            catch (ArgumentOutOfRangeException)
            {
                return ErrorValues2.ErrorValue.Num;
            }
        }

        /// <summary>
        /// The date months after begin: the second evaluator's date-offset handler calls it in
        /// the branch where the first evaluator's month-shift handler calls RjTNJ67H4.
        /// </summary>
        internal static object AddToDate(DateTime begin, int months)
        {
            return RjTNJ67H4(begin, months);
        }
    }
}
