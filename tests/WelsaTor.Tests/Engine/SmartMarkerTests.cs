using System.Data;
using Aspose.Cells;
using Xunit;

namespace WelsaTor.Tests.Engine
{
    public class SmartMarkerTests
    {
        /// <summary>
        /// Process() runs only behind a hidden flag, and the marker prefixes that
        /// Process(sheet, preserved) looks for are hidden strings: both leave the marker cell as
        /// it is and fill no rows.
        /// </summary>
        [Fact]
        public void ProcessingStaysBehindTheHiddenFlagAndMarkerPrefix()
        {
            var designer = new WorkbookDesigner();
            Cells cells = designer.Workbook.Worksheets[0].Cells;
            cells[0, 0].PutValue("&=Data.Name");
            var table = new DataTable("Data");
            table.Columns.Add("Name");
            table.Rows.Add("a");
            table.Rows.Add("b");
            designer.SetDataSource(table);

            designer.Process();
            designer.Process(0, false);

            Assert.Equal("&=Data.Name", cells[0, 0].StringValue);
            Assert.Equal("", cells[1, 0].StringValue);
        }
    }
}
