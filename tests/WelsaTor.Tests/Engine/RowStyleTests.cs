using Aspose.Cells;
using Xunit;

namespace WelsaTor.Tests.Engine
{
    public class RowStyleTests
    {
        /// <summary>
        /// Row.ApplyStyle gives the row and each of its cells the style; only a whole style can be
        /// applied, so a partial flag throws.
        /// </summary>
        [Fact]
        public void ApplyingAStyleToARowStylesTheRowAndItsCells()
        {
            Cells cells = new Workbook().Worksheets[0].Cells;
            cells[0, 0].PutValue("a");
            cells[0, 3].PutValue(1);
            Style style = cells[0, 0].GetStyle();
            style.Font.IsBold = true;
            Row row = cells.Rows[0];

            row.ApplyStyle(style, new StyleFlag { All = true });

            Assert.True(row.Style.Font.IsBold);
            Assert.True(cells[0, 0].GetStyle().Font.IsBold);
            Assert.True(cells[0, 3].GetStyle().Font.IsBold);
            Assert.False(cells[1, 0].GetStyle().Font.IsBold);
            Assert.Throws<CellsException>(() => row.ApplyStyle(style, new StyleFlag()));
        }
    }
}
