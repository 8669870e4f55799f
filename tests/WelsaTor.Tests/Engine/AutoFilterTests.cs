using Aspose.Cells;
using Xunit;

namespace WelsaTor.Tests.Engine
{
    public class AutoFilterTests
    {
        /// <summary>
        /// A top-two filter keeps the rows of the two highest values (both rows of a value that
        /// two rows hold) and hides the others; a bottom filter keeps the lowest.
        /// </summary>
        [Fact]
        public void TopFilterHidesTheRowsBelowTheTopValues()
        {
            Worksheet sheet = new Workbook().Worksheets[0];
            double[] values = { 5, 1, 3, 5, 4 };
            sheet.Cells[0, 0].PutValue("n");
            for (int i = 0; i < values.Length; i++)
            {
                sheet.Cells[i + 1, 0].PutValue(values[i]);
            }
            sheet.AutoFilter.Range = "A1:A6";

            sheet.AutoFilter.FilterTop10(0, true, false, 2);
            sheet.AutoFilter.Refresh();
            Assert.Equal(new[] { false, true, true, false, false }, Hidden(sheet.Cells));

            sheet.AutoFilter.FilterTop10(0, false, false, 1);
            sheet.AutoFilter.Refresh();
            Assert.Equal(new[] { true, false, true, true, true }, Hidden(sheet.Cells));
        }

        private static bool[] Hidden(Cells cells)
        {
            bool[] hidden = new bool[5];
            for (int i = 0; i < hidden.Length; i++)
            {
                hidden[i] = cells.Rows[i + 1].IsHidden;
            }
            return hidden;
        }
    }
}
