using System;
using System.IO;
using System.Text;
using Aspose.Cells;
using Xunit;

namespace WelsaTor.Tests.Engine
{
    /// <summary>
    /// HTML and MHTML. The writers are started through Workbook.Save, the HTML loader through
    /// the constructor with HTML load options.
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
        /// encoding's charset, leaves the caller's stream open, and holds none of the sheet's
        /// values. A path ending in .html gets the same page.
        /// </summary>
        [Fact]
        public void SavingAsHtmlWritesTheSimplePageBehindTheSheetFlag()
        {
            MemoryStream stream = new MemoryStream();
            Fruit().Save(stream, new HtmlSaveOptions());
            string page = Encoding.UTF8.GetString(stream.ToArray()).TrimStart('\uFEFF');
            Assert.StartsWith("120834", page);
            Assert.Contains("utf-8", page);
            Assert.Contains("601396", page);
            Assert.EndsWith("121274121332", page);
            Assert.DoesNotContain("apple", page);
            Assert.True(stream.CanRead);

            string path = Path.GetTempFileName() + ".html";
            Fruit().Save(path);
            Assert.Equal(page, File.ReadAllText(path).TrimStart('\uFEFF'));
            File.Delete(path);
        }

        /// <summary>
        /// A path ending in .mht goes to the MHTML path: the archive's writer begins the archive
        /// and the HTML writer writes the page into it. Behind flag 23168 that is the simple page,
        /// which leaves the writer it is given open, so the archive is written to the file with
        /// its header and closing boundary (its part headers are hidden strings).
        /// </summary>
        [Fact]
        public void SavingAsMhtmlWritesTheArchiveAroundTheSimplePage()
        {
            string path = Path.GetTempFileName() + ".mht";
            Fruit().Save(path);
            string archive = File.ReadAllText(path);
            Assert.StartsWith("118952", archive);
            Assert.EndsWith("119670", archive.TrimEnd());
            File.Delete(path);
        }

        /// <summary>
        /// The archive's writer passes on an error in writing: an output stream that cannot be
        /// written is refused with an exception, not left empty as if the archive were written.
        /// </summary>
        [Fact]
        public void WritingTheArchiveToAStreamThatCannotBeWrittenFails()
        {
            HtmlExport.MhtmlExporter archive = new HtmlExport.MhtmlExporter(new MemoryStream(), Encoding.UTF8);
            MemoryStream readOnly = new MemoryStream(new byte[16], false);
            Assert.Throws<ArgumentException>(() => archive.WriteMhtml(readOnly, new MemoryStream(), Encoding.UTF8, "--b"));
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
