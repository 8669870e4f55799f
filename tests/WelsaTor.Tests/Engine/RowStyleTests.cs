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

        /// <summary>
        /// Inserting cells at A1:C1 moves them down into a row that has a style of its own: the
        /// blank cells that come down from the missing row take the default style in every column
        /// of the range, the last one too.
        /// </summary>
        [Fact]
        public void InsertingARangeOverAStyledRowLeavesTheInsertedCellsUnstyled()
        {
            Cells cells = new Workbook().Worksheets[0].Cells;
            cells[1, 0].PutValue("a");
            Style style = cells[1, 0].GetStyle();
            style.Font.IsBold = true;
            cells.Rows[1].ApplyStyle(style, new StyleFlag { All = true });

            cells.InsertRange(new CellArea { StartRow = 0, EndRow = 0, StartColumn = 0, EndColumn = 2 }, 1, ShiftType.Down);

            Assert.Equal("a", cells[2, 0].Value);
            for (int column = 0; column <= 2; column++)
                Assert.False(cells[1, column].GetStyle().Font.IsBold, "column " + column);
        }
    }
}
