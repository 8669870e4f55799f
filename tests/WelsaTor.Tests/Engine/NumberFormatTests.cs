using System;
using System.Globalization;
using System.Threading;
using Aspose.Cells;
using Xunit;

namespace WelsaTor.Tests.Engine
{
    /// <summary>
    /// Cell.StringValue shows a number or date in its style's number format. Numeric patterns
    /// ("0.00", percentages) build their digit sections only behind hidden flags, so the tests
    /// take date and time formats, General and text.
    /// </summary>
    public class NumberFormatTests
    {
        static string Show(Cells cells, int row, object value, int number, string custom)
        {
            Cell cell = cells[row, 0];
            if (value is DateTime) cell.PutValue((DateTime)value); else if (value is double) cell.PutValue((double)value); else cell.PutValue((string)value);
            Style style = cell.GetStyle();
            if (custom != null) style.Custom = custom; else style.Number = number;
            cell.SetStyle(style);
            return cell.StringValue;
        }

        static void InCulture(CultureInfo culture, Action action)
        {
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = culture;
            try { action(); }
            finally { Thread.CurrentThread.CurrentCulture = old; }
        }

        [Fact]
        public void ANumberOrDateShowsInTheDateFormatOfItsStyle()
        {
            InCulture(CultureInfo.InvariantCulture, () =>
            {
                Cells cells = new Workbook().Worksheets[0].Cells;
                // 45000.75 is 15 March 2023, 18:00.
                Assert.Equal("3/15/2023", Show(cells, 0, 45000.75, 14, null));
                Assert.Equal("3/15/2023 18:00", Show(cells, 1, 45000.75, 22, null));
                Assert.Equal("2023-03-15 18:00:00", Show(cells, 2, 45000.75, 0, "yyyy-mm-dd hh:mm:ss"));
                Assert.Equal("Wednesday", Show(cells, 3, 45000.75, 0, "dddd"));
                Assert.Equal("29 February 2024 1:05 PM", Show(cells, 4, new DateTime(2024, 2, 29, 13, 5, 0), 0, "d mmmm yyyy h:mm AM/PM"));
            });
        }

        /// <summary>
        /// Quoted text, a locale tag's text and elapsed hours reach their sections: the tags and
        /// quotes are kept until the date runs are split out, and literal text is escaped in the
        /// date pattern.
        /// </summary>
        [Fact]
        public void QuotedTextLocaleTextAndElapsedTimeShowInADateFormat()
        {
            InCulture(CultureInfo.InvariantCulture, () =>
            {
                Cells cells = new Workbook().Worksheets[0].Cells;
                Assert.Equal("15 of March", Show(cells, 0, 45000.75, 0, "d \"of\" mmmm"));
                Assert.Equal("\u20AC2023", Show(cells, 1, 45000.75, 0, "[$\u20AC-407]yyyy"));
                Assert.Equal("36:00:00", Show(cells, 2, 1.5, 0, "[h]:mm:ss"));
                Assert.Equal("1080018:00:00", Show(cells, 3, 45000.75, 46, null));
            });
        }

        [Fact]
        public void GeneralAndTextFormatsLeaveTheValueAsItIs()
        {
            InCulture(CultureInfo.InvariantCulture, () =>
            {
                Cells cells = new Workbook().Worksheets[0].Cells;
                Assert.Equal("1234.5678", Show(cells, 0, 1234.5678, 0, null));
                Assert.Equal("1234.5678", Show(cells, 1, 1234.5678, 49, null));
                Assert.Equal("abc", Show(cells, 2, "abc", 14, null));
            });
        }

        /// <summary>
        /// A padding marker as the last character of a date format has no character after it: the
        /// date is still shown.
        /// </summary>
        [Fact]
        public void APaddingMarkerAtTheEndOfADateFormatStillShowsTheDate()
        {
            InCulture(CultureInfo.InvariantCulture, () =>
            {
                Cells cells = new Workbook().Worksheets[0].Cells;
                Assert.StartsWith("2023-03-15", Show(cells, 0, 45000.75, 0, "yyyy-mm-dd_"));
            });
        }

        /// <summary>
        /// A colour tag at the end of a format, its number of two digits and no closing bracket,
        /// is no colour: the format is read to its end.
        /// </summary>
        [Fact]
        public void AColourTagWithoutItsClosingBracketAtTheEndOfAFormatIsNoColour()
        {
            InCulture(CultureInfo.InvariantCulture, () =>
            {
                Cells cells = new Workbook().Worksheets[0].Cells;
                Assert.StartsWith("2023", Show(cells, 0, 45000.75, 0, "yyyy[Color10"));
            });
        }
    }
}
