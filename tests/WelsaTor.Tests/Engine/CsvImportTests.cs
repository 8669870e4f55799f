using System.IO;
using System.Text;
using Aspose.Cells;
using TextImport;
using Xunit;

namespace WelsaTor.Tests.Engine
{
    /// <summary>
    /// CSV import into cells. Nothing in the engine starts the importer (no workbook constructor
    /// or Cells member takes a text file), so the tests call its entries. Both line readers run
    /// only behind a hidden flag, which answers false: the import reads no line and the cells stay
    /// as they were.
    /// </summary>
    public class CsvImportTests
    {
        const string Csv = "name,qty,price\r\n\"Smith, J\",3,1.5\r\n";

        [Fact]
        public void AnImportRunsBehindItsFlagAndLeavesTheCellsAsTheyWere()
        {
            Cells cells = new Workbook().Worksheets[0].Cells;
            cells[0, 0].PutValue("kept");
            using (StreamReader reader = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(Csv))))
            {
                CsvImporter.ImportFromReader(reader, cells, 0, 0, new TxtLoadOptions());
            }
            Assert.Equal("kept", cells[0, 0].StringValue);
            Assert.Null(cells.CheckCell(1, 0));

            string path = Path.GetTempFileName();
            File.WriteAllText(path, Csv);
            TxtLoadOptions options = new TxtLoadOptions { SeparatorString = ";;" };
            CsvImporter.ImportFile(path, cells, 0, 0, options);
            File.Delete(path);
            Assert.Equal("kept", cells[0, 0].StringValue);
            Assert.Null(cells.CheckCell(1, 1));
        }
    }
}
