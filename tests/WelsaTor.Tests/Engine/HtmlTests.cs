using System.IO;
using System.Text;
using Aspose.Cells;
using Xunit;

namespace WelsaTor.Tests.Engine
{
    /// <summary>
    /// HTML and MHTML. Workbook.Save has no HTML format, so the savers are called as the engine
    /// names them; nothing in the engine calls the MHTML writer or the HTML loader either.
    /// </summary>
    public class HtmlTests
    {
        static Workbook Fruit()
        {
            Workbook workbook = new Workbook();
            Cells cells = workbook.Worksheets[0].Cells;
            cells[0, 0].PutValue("Name");
            cells[0, 1].PutValue("Qty");
            cells[1, 0].PutValue("apple");
            cells[1, 1].PutValue(42);
            return workbook;
        }

        /// <summary>
        /// The export gathers its sheets only behind hidden flag 23168, so it writes the simple
        /// page (its markup is hidden strings: the lookups hand back their keys) with the
        /// encoding's charset, closes the stream, and holds none of the sheet's values.
        /// </summary>
        [Fact]
        public void SavingAsHtmlWritesTheSimplePageBehindTheSheetFlag()
        {
            MemoryStream stream = new MemoryStream();
            new HtmlSaving.HtmlSaver(Fruit(), stream, new HtmlSaveOptions()).Export(stream);
            string page = Encoding.UTF8.GetString(stream.ToArray()).TrimStart('\uFEFF');
            Assert.StartsWith("120834", page);
            Assert.Contains("utf-8", page);
            Assert.Contains("601396", page);
            Assert.EndsWith("121274121332", page);
            Assert.DoesNotContain("apple", page);
            Assert.False(stream.CanRead);
        }

        /// <summary>
        /// An archive whose headers carry the hidden keys that the parser looks up: the
        /// quoted-printable part is decoded into the output, each line and boundary on a line of
        /// its own, and the output is rewound. Writing to a file runs only behind flag 3400.
        /// </summary>
        [Fact]
        public void SavingAsMhtmlDecodesThePartsIntoTheArchive()
        {
            string source = "MIME-Version: 1.0\r\nX: y\r\nContent-Type: multipart/related; 120640B\r\n\r\n--B\r\n"
                + "120522: text/html\r\n120558: 120750\r\n120612: file:///page.htm\r\n\r\n"
                + "<td>apple</td><td x=3D\"1\">42</td>=\r\n<td>pear</td>\r\n--B--\r\n";
            MemoryStream output = new MemoryStream();
            HtmlExport.MhtmlExporter exporter = new HtmlExport.MhtmlExporter(new MemoryStream(), Encoding.UTF8);
            exporter.WriteMhtml(output, new MemoryStream(Encoding.UTF8.GetBytes(source)), Encoding.UTF8, "--B");
            Assert.Equal(0, output.Position);
            string archive = Encoding.UTF8.GetString(output.ToArray());
            Assert.Contains("\r\n<td>apple</td><td x=\"1\">42</td><td>pear</td>\r\n--B119670", archive);

            string path = Path.Combine(Path.GetTempPath(), "html-tests", "book.mht");
            exporter.SaveMhtmlFile(path, new MemoryStream(Encoding.UTF8.GetBytes(source)), Encoding.UTF8, "--B");
            Assert.False(File.Exists(path));
        }

        /// <summary>
        /// HTML load options take the page to the HTML reader, which reads it as UTF-8: its table
        /// rows and cells become the first sheet's rows and cells, numbers become numbers with
        /// the format they were written in; the caller's stream is closed.
        /// </summary>
        [Fact]
        public void OpeningHtmlPutsTheTableIntoTheSheet()
        {
            string html = "<html><body><table><tr><td>Name</td><td>Qty</td></tr><tr><td>\u00C4pfel</td><td>42</td><td>12%</td></tr></table></body></html>";
            MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(html));
            Workbook workbook = new Workbook(stream, new HTMLLoadOptions());
            Cells cells = workbook.Worksheets[0].Cells;
            Assert.Equal("Name", cells[0, 0].StringValue);
            Assert.Equal("\u00C4pfel", cells[1, 0].StringValue);
            Assert.Equal(42.0, cells[1, 1].Value);
            Assert.Equal(0.12, cells[1, 2].Value);
            Assert.Equal("0%", cells[1, 2].GetStyle().Custom);
            Assert.False(stream.CanRead);
        }
    }
}
