using System.Collections.Generic;
using System.Drawing;
using Aspose.Cells;
using Aspose.Cells.Rendering;
using Xunit;

namespace WelsaTor.Tests.Engine
{
    /// <summary>
    /// Data bars, colour scales and icon sets drawn in their cells on a page saved as an image:
    /// the page puts each cell's drawings in the cell's table and the cell painter draws them.
    /// </summary>
    public class CellFormatDrawingTests
    {
        private static readonly CellArea Area = new CellArea { StartRow = 0, EndRow = 3, StartColumn = 0, EndColumn = 0 };

        // A1:A4 = 10, 20, 30, 40, each cell 200 x 20 pixels.
        private static Workbook Book()
        {
            Workbook workbook = new Workbook();
            Cells cells = workbook.Worksheets[0].Cells;
            cells.SetColumnWidthPixel(0, 200);
            for (int row = 0; row < 4; row++)
            {
                cells[row, 0].PutValue((row + 1) * 10);
                cells.SetRowHeightPixel(row, 20);
            }
            return workbook;
        }

        // A rule of the type over A1:A4. The public surface adds no rule, so it is added as the
        // file readers add theirs.
        private static FormatCondition Rule(Workbook workbook, FormatConditionType type)
        {
            ConditionalFormattingCollection formats = workbook.Worksheets[0].ConditionalFormattings;
            FormatConditionCollection rules = formats[formats.Add()];
            rules.Areas.Add(Area);
            FormatCondition rule = new FormatCondition(rules);
            rule.ConditionType = type;
            rules.AddCondition(rule);
            return rule;
        }

        // A data bar over A1:A4 that hides the cells' values: text on a page is not tried, as
        // cell fonts are named by a hidden string and not found.
        private static void DataBar(Workbook workbook, Color color)
        {
            FormatCondition rule = Rule(workbook, FormatConditionType.DataBar);
            rule.SetDataBar(new DataBar(workbook, rule));
            rule.DataBar.Color = color;
            rule.DataBar.ShowValue = false;
        }

        // The book's first page, saved as a PNG image.
        internal static Bitmap Page(Workbook workbook)
        {
            ImageSaveOptions options = new ImageSaveOptions();
            options.ImageOrPrintOptions.ImageFormat = System.Drawing.Imaging.ImageFormat.Png;
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            workbook.Save(stream, options);
            stream.Position = 0;
            return new Bitmap(stream);
        }

        /// <summary>
        /// The bar spans the lowest cell's minimum length (10% of the cell) up to the highest
        /// cell's maximum (90%), in proportion between.
        /// </summary>
        [Fact]
        public void PageImageShowsADataBarInTheShareOfItsCellThatItsValueGives()
        {
            Workbook workbook = Book();
            DataBar(workbook, Color.Blue);
            using (Bitmap page = Page(workbook))
            {
                List<int> bars = ChartImageTests.Runs(page, false, c => c.ToArgb() != Color.White.ToArgb());
                Assert.Equal(4, bars.Count);
                double[] shares = { 0.1, 0.367, 0.633, 0.9 };
                for (int row = 0; row < 4; row++)
                    Assert.InRange(bars[row], shares[row] * 200 - 4, shares[row] * 200 + 2);
            }
        }

        /// <summary>
        /// The lowest and highest cells take the end colours, a cell between a blend; with a
        /// midpoint (the median) the cells blend towards its colour. Cells beyond numeric
        /// thresholds (15 and 35) took no fill; they take the end colours. The colour fills the
        /// cell below a data bar, which hides the values.
        /// </summary>
        [Theory]
        [InlineData(false, false)]
        [InlineData(true, false)]
        [InlineData(false, true)]
        [InlineData(true, true)]
        public void PageImageGivesAColourScalesEndCellsTheEndColours(bool threeColour, bool numberThresholds)
        {
            Workbook workbook = Book();
            FormatCondition rule = Rule(workbook, FormatConditionType.ColorScale);
            ColorScale scale = new ColorScale(workbook, rule);
            rule.SetColorScale(scale);
            scale.MinColor = Color.Red;
            scale.MaxColor = Color.Lime;
            if (threeColour)
            {
                scale.MidCfvoValue = new ConditionalFormattingValue(rule, FormatConditionValueType.Percentile, "50");
                scale.MidColor = Color.Blue;
            }
            if (numberThresholds)
            {
                scale.MinCfvoValue = new ConditionalFormattingValue(rule, FormatConditionValueType.Number, "15");
                scale.MaxCfvoValue = new ConditionalFormattingValue(rule, FormatConditionValueType.Number, "35");
            }
            DataBar(workbook, Color.Black);
            using (Bitmap page = Page(workbook))
            {
                // The colour of each cell's right end, beyond its bar, top to bottom.
                List<Color> colours = new List<Color>();
                for (int y = 0; y < page.Height; y++)
                    for (int x = page.Width - 1; x >= 0; x--)
                    {
                        Color c = page.GetPixel(x, y);
                        if (c.ToArgb() == Color.White.ToArgb())
                            continue;
                        if (colours.Count == 0 || colours[colours.Count - 1] != c)
                            colours.Add(c);
                        break;
                    }
                Assert.Equal(4, colours.Count);
                Assert.Equal(Color.Red.ToArgb(), colours[0].ToArgb());
                Assert.Equal(Color.Lime.ToArgb(), colours[3].ToArgb());
                Assert.True(colours[1].R > colours[2].R && colours[1].G < colours[2].G);
                Assert.Equal(threeColour, colours[1].B > 0);
            }
        }

        /// <summary>
        /// The icon set renderer reads its icon pictures from a resource of the assembly whose
        /// name is a hidden string: the lookup hands back its key, no resource has that name,
        /// and the page stops on the missing stream (its values hidden by a data bar, the page
        /// draws without it).
        /// </summary>
        [Fact]
        public void PageWithAnIconSetStopsAtItsHiddenIconResource()
        {
            Workbook workbook = Book();
            DataBar(workbook, Color.Blue);
            FormatCondition rule = Rule(workbook, FormatConditionType.IconSet);
            rule.SetIconSet(new IconSet(rule));
            rule.IconSet.Cfvos.Add(FormatConditionValueType.Percent, "0");
            rule.IconSet.Cfvos.Add(FormatConditionValueType.Percent, "50");
            Assert.Throws<CellsException>(() => Page(workbook));
        }
    }
}
