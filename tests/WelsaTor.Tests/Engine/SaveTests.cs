using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Text;
using Aspose.Cells;
using Xunit;

namespace WelsaTor.Tests.Engine
{
    /// <summary>
    /// Workbook.Save: by options, the options' format picks the writer; by path, the extension.
    /// </summary>
    public class SaveTests
    {
        static string TempPath(string extension)
        {
            return Path.GetTempFileName() + extension;
        }

        /// <summary>
        /// A first sheet whose cell B2 is hatched black. Pages are drawn only without cell text:
        /// text is measured by font names that are hidden strings, and no font is found.
        /// </summary>
        static Workbook Hatched()
        {
            Workbook workbook = new Workbook();
            Cell cell = workbook.Worksheets[0].Cells[1, 1];
            Style style = cell.GetStyle();
            style.Pattern = BackgroundType.DiagonalCrosshatch;
            style.ForegroundColor = Color.Black;
            cell.SetStyle(style);
            return workbook;
        }

        static int DarkPixels(Bitmap page)
        {
            int dark = 0;
            for (int y = 0; y < page.Height; y++)
            {
                for (int x = 0; x < page.Width; x++)
                {
                    if (page.GetPixel(x, y).R < 128) dark++;
                }
            }
            return dark;
        }

        /// <summary>
        /// The package saver writes its parts only behind a hidden flag (which answers false): the
        /// file or stream is left empty, whatever member of the xlsx family the path names.
        /// </summary>
        [Fact]
        public void SavingAsXlsxLeavesAnEmptyFileBehindTheFlag()
        {
            Workbook workbook = new Workbook();
            workbook.Worksheets[0].Cells[0, 0].PutValue(42);
            string path = TempPath(".xlsx");
            workbook.Save(path);
            Assert.Equal(0, new FileInfo(path).Length);
            string macroPath = TempPath(".xlsm");
            workbook.Save(macroPath, new OoxmlSaveOptions());
            Assert.Equal(0, new FileInfo(macroPath).Length);
            File.Delete(path);
            File.Delete(macroPath);
        }

        /// <summary>
        /// An .ods path goes to the ODS export. Its constructor adds the evaluation sheet; the
        /// export writes the stored entries and builds its model, then stops at the content part's
        /// namespace declarations, whose prefixes are hidden strings (the lookup hands back its
        /// key, which no declaration defines).
        /// </summary>
        [Fact]
        public void SavingAsOdsStopsAtTheHiddenNamespacePrefixes()
        {
            Workbook workbook = new Workbook();
            workbook.Worksheets[0].Cells[0, 0].PutValue(42);
            string path = TempPath(".ods");
            Assert.Throws<ArgumentException>(() => workbook.Save(path));
            Assert.Equal(2, workbook.Worksheets.Count);
            File.Delete(path);
        }

        /// <summary>
        /// The binary (.xls) saver prepares each sheet's cell records, putting string cells in the
        /// shared strings; the workbook stream and its compound file are made only behind a hidden
        /// flag (which answers false), so handing the compound file on to the output fails.
        /// </summary>
        [Fact]
        public void SavingAsXlsPreparesTheCellRecordsThenStopsBehindTheFlag()
        {
            Workbook workbook = new Workbook();
            workbook.Worksheets[0].Cells[0, 0].PutValue("hello");
            workbook.Worksheets[0].Cells[1, 0].PutValue(42);
            Assert.Throws<NullReferenceException>(() => workbook.Save(new MemoryStream(), new XlsSaveOptions()));
            Assert.Equal(1, workbook.Worksheets.SharedStrings.GetItemCount());
            string path = TempPath(".xls");
            Assert.Throws<NullReferenceException>(() => workbook.Save(path));
            File.Delete(path);
        }

        /// <summary>
        /// No writer of the engine saves DIF: the save is refused, by options and by extension.
        /// </summary>
        [Fact]
        public void SavingAsDifIsRefused()
        {
            Workbook workbook = new Workbook();
            Assert.Throws<CellsException>(() => workbook.Save(new MemoryStream(), new DifSaveOptions()));
            string path = TempPath(".dif");
            Assert.Throws<CellsException>(() => workbook.Save(path));
            File.Delete(path);
        }

        /// <summary>
        /// Sent to an HTTP response, the workbook goes inline or as an attachment, as its content
        /// disposition says.
        /// </summary>
        [Fact]
        public void SavingToAResponseSendsTheWorkbookInlineOrAsAnAttachment()
        {
            foreach (ContentDisposition disposition in new[] { ContentDisposition.Inline, ContentDisposition.Attachment })
            {
                System.Web.HttpResponse response = new System.Web.HttpResponse(new StringWriter());
                new Workbook().Save("book.html", disposition, FileFormatType.Default, response);
                Assert.Equal(disposition.ToString().ToLowerInvariant() + "; filename=book.html", response.Headers["Content-Disposition"]);
            }
        }

        /// <summary>
        /// A TIFF holds every page of the workbook. Its first page (Letter at 96 dpi) is written,
        /// then Mono's GDI+ does not implement appending a frame, which the TIFF writer does to
        /// end the file. A workbook without pages gets one blank A4 page.
        /// </summary>
        [Fact]
        public void SavingAsTiffWritesThePagesUntilGdiPlusAppendsAFrame()
        {
            MemoryStream stream = new MemoryStream();
            Assert.Throws<NotImplementedException>(() => Hatched().Save(stream, new ImageSaveOptions()));
            using (Bitmap page = new Bitmap(new MemoryStream(stream.ToArray())))
            {
                Assert.Equal(new Size(817, 1057), page.Size);
                Assert.InRange(DarkPixels(page), 100, 64 * 17);
            }

            string path = TempPath(".tiff");
            new Workbook().Save(path);
            using (Bitmap blank = new Bitmap(new MemoryStream(File.ReadAllBytes(path))))
            {
                Assert.True(blank.RawFormat.Equals(ImageFormat.Tiff));
                Assert.Equal(new Size(793, 1122), blank.Size);
            }
            File.Delete(path);
        }

        /// <summary>
        /// Image options with another image format than TIFF give the first page in that format.
        /// </summary>
        [Fact]
        public void SavingAsPngWritesTheFirstPage()
        {
            using (Bitmap page = CellFormatDrawingTests.Page(Hatched()))
            {
                Assert.True(page.RawFormat.Equals(ImageFormat.Png));
                Assert.Equal(new Size(817, 1057), page.Size);
                Assert.InRange(DarkPixels(page), 100, 64 * 17);
            }
        }

        /// <summary>
        /// An SVG image holds the first page of its sheet, the size of its paper, showing the
        /// drawn page as an embedded picture.
        /// </summary>
        [Fact]
        public void SavingAsSvgWritesTheFirstPageOfTheSheet()
        {
            MemoryStream stream = new MemoryStream();
            Hatched().Save(stream, new SvgSaveOptions());
            string svg = Encoding.UTF8.GetString(stream.ToArray());
            Assert.Contains("<svg ", svg);
            Assert.Contains("width=\"612pt\" height=\"792pt\"", svg);
            Assert.Contains("xlink:href=\"data:image/png;base64,", svg);

            string path = TempPath(".svg");
            Hatched().Save(path);
            Assert.Equal(svg, File.ReadAllText(path));
            File.Delete(path);
        }

        /// <summary>
        /// An XPS document holds a fixed page for each page, with the picture of the drawn page;
        /// a workbook without pages gets one blank page.
        /// </summary>
        [Fact]
        public void SavingAsXpsWritesAFixedPageForEachPage()
        {
            MemoryStream stream = new MemoryStream();
            Hatched().Save(stream, new ImageSaveOptions(SaveFormat.XPS));
            using (ZipArchive xps = new ZipArchive(new MemoryStream(stream.ToArray())))
            {
                Assert.NotNull(xps.GetEntry("Documents/1/Pages/1.fpage"));
                Assert.Null(xps.GetEntry("Documents/1/Pages/2.fpage"));
                Assert.NotNull(xps.GetEntry("Documents/1/Resources/Images/1.png"));
            }

            string path = TempPath(".xps");
            new Workbook().Save(path);
            using (ZipArchive xps = ZipFile.OpenRead(path))
            {
                Assert.NotNull(xps.GetEntry("Documents/1/Pages/1.fpage"));
                Assert.Null(xps.GetEntry("Documents/1/Resources/Images/1.png"));
            }
            File.Delete(path);
        }

        /// <summary>
        /// The PDF export takes its settings from the PDF options that the save gives the
        /// workbook: each page is written with the picture of the drawn page; a workbook without
        /// pages gets one blank page.
        /// </summary>
        [Fact]
        public void SavingAsPdfWritesThePages()
        {
            MemoryStream stream = new MemoryStream();
            Hatched().Save(stream, new PdfSaveOptions());
            string pdf = Encoding.ASCII.GetString(stream.ToArray());
            Assert.StartsWith("%PDF-", pdf);
            Assert.Contains("/Subtype /Image", pdf);

            string path = TempPath(".pdf");
            new Workbook().Save(path);
            string blank = File.ReadAllText(path, Encoding.ASCII);
            Assert.Contains("/MediaBox [0 0 612 792]", blank);
            Assert.DoesNotContain("/Subtype /Image", blank);
            File.Delete(path);
        }

        /// <summary>
        /// A header font code whose closing quote is missing takes the rest of the text as the
        /// font name: the ODS export builds its model past it and stops where an empty sheet does.
        /// </summary>
        [Fact]
        public void SavingAsOdsReadsAHeaderFontNameWithoutItsClosingQuote()
        {
            Workbook workbook = new Workbook();
            workbook.Worksheets[0].PageSetup.SetHeader(1, "&\"Arial");
            string path = TempPath(".ods");
            Assert.Throws<ArgumentException>(() => workbook.Save(path));
            File.Delete(path);
        }
    }
}
