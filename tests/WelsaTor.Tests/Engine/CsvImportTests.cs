using System.IO;
using System.Text;
using Aspose.Cells;
using Xunit;

namespace WelsaTor.Tests.Engine
{
    /// <summary>
    /// CSV import: text load options take a file to the text importer, into the first sheet from
    /// A1. Both line readers run only behind a hidden flag, which answers false: the import reads
    /// no line and the new sheet stays empty.
    /// </summary>
    public class CsvImportTests
    {
        const string Csv = "name,qty,price\r\n\"Smith, J\",3,1.5\r\n";

        [Fact]
        public void AnImportRunsBehindItsFlagAndLeavesTheSheetEmpty()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, Csv);
            Workbook workbook = new Workbook(path, new TxtLoadOptions());
            File.Delete(path);
            Assert.Equal(1, workbook.Worksheets.Count);
            Assert.Null(workbook.Worksheets[0].Cells.CheckCell(0, 0));

            MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(Csv));
            workbook = new Workbook(stream, new TxtLoadOptions { SeparatorString = ";;" });
            Assert.Equal(1, workbook.Worksheets.Count);
            Assert.Null(workbook.Worksheets[0].Cells.CheckCell(1, 1));
        }
    }
}
