using System.Collections.Generic;
using Aspose.Cells;
using Xunit;

namespace WelsaTor.Tests.Engine
{
    public class EnumerationTests
    {
        /// <summary>
        /// A sheet's cells, a range's cells and the rows are walked row by row, left to right,
        /// over the cells that are stored; a range gives only those inside it.
        /// </summary>
        [Fact]
        public void CellsRangesAndRowsAreWalkedInOrder()
        {
            Cells cells = new Workbook().Worksheets[0].Cells;
            cells[3, 3].PutValue("D4");
            cells[0, 2].PutValue("C1");
            cells[2, 1].PutValue("B3");
            cells[0, 0].PutValue("A1");

            Assert.Equal(new[] { "A1", "C1", "B3", "D4" }, Names(cells));
            Assert.Equal(new[] { "C1", "B3" }, Names(cells.CreateRange("B1:C3")));
            List<int> rows = new List<int>();
            foreach (Row row in cells.Rows)
            {
                rows.Add(row.Index);
            }
            Assert.Equal(new[] { 0, 2, 3 }, rows);
        }

        private static List<string> Names(System.Collections.IEnumerable cells)
        {
            List<string> names = new List<string>();
            foreach (Cell cell in cells)
            {
                names.Add(cell.StringValue);
            }
            return names;
        }
    }
}
