using System;
using System.Drawing;
using Aspose.Cells;
using Aspose.Cells.Rendering;
using PrintLayout;
using SheetImageExport;
using Xunit;

namespace WelsaTor.Tests.Engine
{
    /// <summary>
    /// Page layout, cell painting and text measuring. The tests run the layout and the renderer
    /// as the engine holds them (SaveTests save the pages through Workbook.Save).
    /// </summary>
    public class PageLayoutTests
    {
        // Rows of 12.75 pt and columns of 48 pt: text in column A, numbers in column B and beyond.
        static Workbook Sheet(int rows, int columns)
        {
            Workbook workbook = new Workbook();
            Cells cells = workbook.Worksheets[0].Cells;
            for (int row = 0; row < rows; row++)
            {
                for (int column = 0; column < columns; column++)
                {
                    cells[row, column].PutValue(column == 0 ? (object)("Row " + row) : row * 1.5);
                }
            }
            return workbook;
        }

        static PageEntry[] Layout(Workbook workbook)
        {
            SheetPrintLayout layout = new SheetPrintLayout(workbook);
            layout.Render(workbook.Worksheets[0], new ImageOrPrintOptions());
            return (PageEntry[])layout.RenderedPages.ToArray(typeof(PageEntry));
        }

        static string Rows(PageEntry page)
        {
            return page.kJAZvga2x.vlANoysA9 + "-" + page.kJAZvga2x.eio;
        }

        /// <summary>
        /// A4 less its 0.75 in top and bottom margins holds 57 rows: 120 rows take three pages,
        /// each placed on the paper at the page setup's margins.
        /// </summary>
        [Fact]
        public void RowsSplitIntoThePagesThatThePaperHolds()
        {
            Workbook workbook = Sheet(120, 2);
            workbook.Worksheets[0].PageSetup.PaperSize = PaperSizeType.PaperA4;
            PageEntry[] pages = Layout(workbook);

            Assert.Equal(new[] { "0-56", "57-113", "114-119" }, Array.ConvertAll(pages, Rows));
            Assert.Equal(8.27, pages[0].nFXPo5vXV, 2);
            Assert.Equal(11.69, pages[0].wljV9dU4X, 2);
            Assert.Equal(new RectangleF(0, 726.75f, 96, 726.75f), pages[1].L1efJIcMA);
            Assert.Equal(1, pages[2].kJAZvga2x.Fi973KKdM);
            Assert.Equal(1.905, pages[2].pkKrZHdkP, 3);
            Assert.Equal(1.778, pages[2].P86vuKo8i, 3);
        }

        /// <summary>
        /// Fitting to two pages tall shrinks the rows until they take two pages of 60 rows.
        /// </summary>
        [Fact]
        public void FittingToPagesTallScalesTheRowsDown()
        {
            Workbook workbook = Sheet(120, 2);
            PageSetup setup = workbook.Worksheets[0].PageSetup;
            setup.IsPercentScale = false;
            setup.FitToPagesTall = 2;
            PageEntry[] pages = Layout(workbook);

            Assert.Equal(new[] { "0-59", "60-119" }, Array.ConvertAll(pages, Rows));
            Assert.Equal(684.0 / 765.0, pages[1].LXTuCnwwu[1], 3);
        }

        /// <summary>
        /// Laid out as one page of the used range (as saving all pages does), the paper is the
        /// range plus the margins in inches: two 48 pt columns and 0.7 in each side give 2.733 in,
        /// ten 12.75 pt rows and 0.75 in top and bottom give 3.271 in.
        /// </summary>
        [Fact]
        public void OnePageOfTheUsedRangeAddsTheMarginsInInches()
        {
            Workbook workbook = Sheet(10, 2);
            SheetPrintLayout layout = new SheetPrintLayout(workbook);
            ImageOrPrintOptions options = new ImageOrPrintOptions();
            options.SetPrint(false);
            layout.Render(workbook.Worksheets[0], options);
            PageEntry page = (PageEntry)Assert.Single(layout.RenderedPages);

            Assert.Equal(2.733, page.nFXPo5vXV, 3);
            Assert.Equal(3.271, page.wljV9dU4X, 3);
        }

        /// <summary>
        /// Skipping blank pages keeps a page whose only content is a shape within one column.
        /// </summary>
        [Fact]
        public void IgnoringBlankPagesKeepsAPageHoldingAShapeOneColumnWide()
        {
            Workbook workbook = Sheet(10, 2);
            workbook.Worksheets[0].Shapes.AddAutoShape(Aspose.Cells.Drawing.AutoShapeType.Heart, 80, 0, 1, 0, 30, 30);
            SheetPrintLayout layout = new SheetPrintLayout(workbook);
            ImageOrPrintOptions options = new ImageOrPrintOptions();
            options.PrintingPage = PrintingPageType.IgnoreBlank;
            layout.Render(workbook.Worksheets[0], options);
            PageEntry[] pages = (PageEntry[])layout.RenderedPages.ToArray(typeof(PageEntry));

            Assert.Equal(new[] { "0-52", "53-81" }, Array.ConvertAll(pages, Rows));
        }

        /// <summary>
        /// Fifteen columns take two bands of columns; over-then-down order prints both bands of
        /// the first rows before going down.
        /// </summary>
        [Fact]
        public void WideSheetsSplitIntoColumnBandsInThePrintOrder()
        {
            Workbook workbook = Sheet(60, 15);
            workbook.Worksheets[0].PageSetup.Order = PrintOrderType.OverThenDown;
            PageEntry[] pages = Layout(workbook);

            Assert.Equal(4, pages.Length);
            Assert.Equal(new[] { 0, 10, 0, 10 }, Array.ConvertAll(pages, page => page.kJAZvga2x.wHdZDarrJ));
            Assert.Equal(new[] { "0-52", "0-52", "53-59", "53-59" }, Array.ConvertAll(pages, Rows));
            Assert.Equal(480f, pages[1].L1efJIcMA.X);
        }

        /// <summary>
        /// A hatched column is painted on the first page's bitmap inside the cells that the layout
        /// places behind the margins (0.7 in left, 0.75 in top, 96 px a inch) and nowhere else.
        /// The text of a cell is measured through the engine's font catalogue, whose scan first
        /// loads its fallback font archive, a hidden resource: the page's content is not built.
        /// </summary>
        [Fact]
        public void CellsArePaintedWhereThePageLaysThemOut()
        {
            Workbook workbook = new Workbook();
            Worksheet sheet = workbook.Worksheets[0];
            for (int row = 0; row < 120; row++)
            {
                Style style = sheet.Cells[row, 1].GetStyle();
                style.Pattern = BackgroundType.DiagonalCrosshatch;
                style.ForegroundColor = Color.Black;
                sheet.Cells[row, 1].SetStyle(style);
            }
            SheetImageRenderer renderer = new SheetImageRenderer(workbook);
            ImageOrPrintOptions options = new ImageOrPrintOptions();
            renderer.CollectSheetPages(sheet, options);
            Assert.Equal(3, renderer.pages.Count);

            Bitmap page = renderer.RenderPageBitmap(0, options);
            Rectangle cells = Rectangle.FromLTRB(66, 70, 134, 976);
            int inside = 0, outside = 0;
            for (int y = 0; y < page.Height; y++)
            {
                for (int x = 0; x < page.Width; x++)
                {
                    if (page.GetPixel(x, y).R < 128)
                    {
                        if (cells.Contains(x, y)) inside++; else outside++;
                    }
                }
            }
            Assert.True(inside > cells.Width * cells.Height / 4);
            Assert.Equal(0, outside);

            sheet.Cells[0, 1].PutValue(12.5);
            renderer.CollectSheetPages(sheet, options);
            Assert.Throws<NullReferenceException>(() => ((PageItem)renderer.pages[0]).GetContent());
        }

        /// <summary>
        /// Text measured on a drawing surface grows with the text; in a narrow box it wraps into
        /// more lines, and at 90 degrees its sides swap.
        /// </summary>
        [Fact]
        public void MeasuredTextGrowsWithTheText()
        {
            using (Bitmap bitmap = new Bitmap(10, 10))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (System.Drawing.Font font = new System.Drawing.Font(FontFamily.GenericSansSerif, 11f))
            {
                RenderTargets.RenderContext context = new RenderTargets.RenderContext(graphics);
                Size shortText = TextMeasurement.TextMeasurer.MeasureText(context, "abc", font);
                Size longText = TextMeasurement.TextMeasurer.MeasureText(context, "abc abc abc", font);
                Assert.True(longText.Width > 2 * shortText.Width);
                Assert.Equal(shortText.Height, longText.Height);

                Size wrapped = TextMeasurement.TextMeasurer.MeasureText(context, "abc abc abc", 0, font, new SizeF(shortText.Width + 10, 500), TextAlignments.TextAlignment.Left, TextAlignments.TextAlignment.Top);
                Assert.True(wrapped.Height >= 3 * shortText.Height - 3);
                Assert.True(wrapped.Width < longText.Width);

                Size turned = TextMeasurement.TextMeasurer.MeasureText(context, "abc abc abc", 90, font, new SizeF(500, 500), TextAlignments.TextAlignment.Left, TextAlignments.TextAlignment.Top);
                Assert.Equal(new Size(longText.Height, longText.Width), turned);
            }
        }
    }
}
