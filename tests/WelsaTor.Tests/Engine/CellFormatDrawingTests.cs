using System;
using System.Drawing;
using Aspose.Cells;
using Xunit;

namespace WelsaTor.Tests.Engine
{
    /// <summary>
    /// Data bars, colour scales and icon sets drawn in cells. Nothing in the engine builds their
    /// renderers or hands them to the cell painter (CellPainter.DrawCellDrawings, itself without a
    /// caller, reads them from the cell under hidden keys), so each is built here as that caller
    /// would, and its output is drawn onto a bitmap as the page painter draws a page.
    /// </summary>
    public class CellFormatDrawingTests
    {
        // The page painter, drawing onto the given surface.
        private class Surface : SheetImageExport.ChartPainter
        {
            internal Surface(Graphics target)
            {
                graphics = target;
            }
        }

        private static readonly CellArea Area = new CellArea { StartRow = 0, EndRow = 3, StartColumn = 0, EndColumn = 0 };

        // A1:A4 = 10, 20, 30, 40 under one rule of the type.
        private static FormatCondition Rule(Workbook workbook, FormatConditionType type)
        {
            Worksheet sheet = workbook.Worksheets[0];
            for (int row = 0; row < 4; row++)
            {
                sheet.Cells[row, 0].PutValue((row + 1) * 10);
            }
            FormatConditionCollection rules = sheet.ConditionalFormattings[sheet.ConditionalFormattings.Add()];
            rules.Areas.Add(Area);
            FormatCondition rule = new FormatCondition(rules);
            rule.ConditionType = type;
            rules.AddCondition(rule);
            return rule;
        }

        // The cell's drawing in a 100 x 20 cell, as the pixels of its middle line.
        private static Color[] Draw(Drawings2.DrawingObject drawing)
        {
            using (Bitmap bitmap = new Bitmap(100, 20))
            using (Graphics target = Graphics.FromImage(bitmap))
            {
                target.Clear(Color.White);
                Rendering6.GraphicsContext context = drawing.vmethod_0(new RectangleF(0, 0, 100, 20), new double[] { 1, 1 }, TextAlignmentType.Bottom);
                Assert.NotNull(context);
                context.Accept(new Surface(target));
                Color[] line = new Color[100];
                for (int x = 0; x < 100; x++)
                {
                    line[x] = bitmap.GetPixel(x, 10);
                }
                return line;
            }
        }

        /// <summary>
        /// The bar spans the lowest cell's minimum length (10%) up to the highest cell's maximum
        /// (90%), in proportion between.
        /// </summary>
        [Fact]
        public void DataBarFillsAShareOfItsCellThatGrowsWithTheValue()
        {
            Workbook workbook = new Workbook();
            FormatCondition rule = Rule(workbook, FormatConditionType.DataBar);
            rule.SetDataBar(new DataBar(workbook, rule));
            rule.DataBar.Color = Color.Blue;
            Calculation2.EngineRouter calculator = new Calculation2.EngineRouter(workbook);
            double[] expected = { 10, 36.7, 63.3, 90 };
            for (int row = 0; row < 4; row++)
            {
                Color[] line = Draw(new DataBarRendering.DataBarRenderer(rule.DataBar, calculator, workbook.Worksheets[0].Cells[row, 0], Area));
                int width = Array.FindAll(line, c => c.ToArgb() != Color.White.ToArgb()).Length;
                Assert.InRange(width, expected[row] - 3, expected[row] + 1);
                Assert.Equal(255, line[0].B);
            }
        }

        /// <summary>
        /// The lowest and highest cells take the end colours, a cell between a blend; with a
        /// midpoint (the median) the cells blend towards its colour. Cells beyond numeric
        /// thresholds (15 and 35) took no fill; they take the end colours.
        /// </summary>
        [Theory]
        [InlineData(false, false)]
        [InlineData(true, false)]
        [InlineData(false, true)]
        [InlineData(true, true)]
        public void ColorScaleGivesTheEndCellsTheEndColours(bool threeColour, bool numberThresholds)
        {
            Workbook workbook = new Workbook();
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
            Calculation2.EngineRouter calculator = new Calculation2.EngineRouter(workbook);
            Color[] colours = new Color[4];
            for (int row = 0; row < 4; row++)
            {
                Color[] line = Draw(new ColorScaleRendering.ColorScaleRenderer(scale, calculator, workbook.Worksheets[0].Cells[row, 0], Area));
                Assert.Equal(line[0], line[99]);
                colours[row] = line[50];
            }
            Assert.Equal(Color.Red.ToArgb(), colours[0].ToArgb());
            Assert.Equal(Color.Lime.ToArgb(), colours[3].ToArgb());
            Assert.True(colours[1].R > colours[2].R && colours[1].G < colours[2].G);
            Assert.Equal(threeColour, colours[1].B > 0);
        }

        /// <summary>
        /// The icon set renderer reads its icon pictures from a resource of the assembly whose
        /// name is a hidden string: the lookup hands back its key, no resource has that name,
        /// and the archive reader stops on the missing stream.
        /// </summary>
        [Fact]
        public void IconSetStopsAtItsHiddenIconResource()
        {
            Workbook workbook = new Workbook();
            FormatCondition rule = Rule(workbook, FormatConditionType.IconSet);
            rule.SetIconSet(new IconSet(rule));
            rule.IconSet.Cfvos.Add(FormatConditionValueType.Percent, "0");
            rule.IconSet.Cfvos.Add(FormatConditionValueType.Percent, "50");
            Calculation2.EngineRouter calculator = new Calculation2.EngineRouter(workbook);
            Assert.Throws<NullReferenceException>(() => new IconSetRendering.IconSetRenderer(rule.IconSet, calculator, workbook.Worksheets[0].Cells[0, 0], Area));
        }
    }
}
