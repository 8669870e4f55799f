using System.Collections.Generic;
using System.Drawing;
using Aspose.Cells;
using Aspose.Cells.Charts;
using Xunit;

namespace WelsaTor.Tests.Engine
{
    /// <summary>
    /// A chart made in code, its series added from a range of the sheet, drawn to a bitmap.
    /// </summary>
    public class ChartImageTests
    {
        [Fact]
        public void AColumnChartMadeInCodeDrawsItsColumnsToScale()
        {
            Workbook workbook = new Workbook();
            Worksheet sheet = workbook.Worksheets[0];
            // Two rows, 1 3 2 and 1 1 1, give a series each.
            for (int column = 0; column < 3; column++)
            {
                sheet.Cells[0, column].PutValue(new[] { 1.0, 3.0, 2.0 }[column]);
                sheet.Cells[1, column].PutValue(1.0);
            }
            Chart chart = sheet.Charts[sheet.Charts.Add(ChartType.Column, 5, 0, 20, 8)];
            Assert.Equal(0, chart.NSeries.Add("Sheet1!$A$1:$C$2", false));
            Assert.Equal(2, chart.NSeries.Count);
            // A new workbook has no theme, so automatic colours stay empty: the first row's fill
            // is given, the second row's columns stay white.
            chart.NSeries[0].Area.ForegroundColor = Color.Blue;
            // The automatic value scale runs past a hidden flag (no tick interval), so it is given.
            chart.ValueAxis.MinValue = 0.0;
            chart.ValueAxis.MaxValue = 4.0;
            chart.ValueAxis.MajorUnit = 1.0;
            chart.ValueAxis.MinorUnit = 0.2;

            using (Bitmap image = chart.ToImage())
            {
                Assert.Equal(chart.ChartObject.Width, image.Width);
                Assert.Equal(chart.ChartObject.Height, image.Height);
                // The height of each run of blue pixel columns, left to right.
                List<int> heights = Runs(image, true, c => c.ToArgb() == Color.Blue.ToArgb());
                Assert.Equal(3, heights.Count);
                Assert.InRange(heights[1], heights[0] * 3 - 4, heights[0] * 3 + 4);
                Assert.InRange(heights[2], heights[0] * 2 - 4, heights[0] * 2 + 4);
            }
        }
        [Fact]
        public void ABarChartDrawsItsBarsToScaleFromTheBottomUp()
        {
            using (Bitmap image = MakeChart(ChartType.Bar).ToImage())
            {
                // The widths of the runs of blue pixel rows, top to bottom: the values 2, 3, 1.
                List<int> widths = Runs(image, false, c => c.ToArgb() == Color.Blue.ToArgb());
                Assert.Equal(3, widths.Count);
                Assert.InRange(widths[0], widths[2] * 2 - 4, widths[2] * 2 + 4);
                Assert.InRange(widths[1], widths[2] * 3 - 4, widths[2] * 3 + 4);
            }
        }

        [Fact]
        public void ALineChartDrawsItsLineThroughItsPointsHeights()
        {
            Chart chart = MakeChart(ChartType.Line);
            chart.NSeries[0].Border.Color = Color.Blue;
            chart.NSeries[0].Border.IsAuto = false;
            using (Bitmap image = chart.ToImage())
            {
                // The line's height at its two ends (values 1 and 2) and at its top (value 3).
                List<int> xs = new List<int>();
                int top = image.Height;
                for (int x = 0; x < image.Width; x++)
                    for (int y = 0; y < image.Height; y++)
                        if (image.GetPixel(x, y).ToArgb() == Color.Blue.ToArgb())
                        {
                            xs.Add(x);
                            top = System.Math.Min(top, y);
                        }
                Assert.NotEmpty(xs);
                float first = MeanY(image, xs[0], Color.Blue);
                float last = MeanY(image, xs[xs.Count - 1], Color.Blue);
                Assert.InRange(first - top, (first - last) * 2 - 4, (first - last) * 2 + 4);
                Assert.True(first - last > 20);
            }
        }

        [Fact]
        public void AClusteredColumn3DChartDrawsItsColumns()
        {
            using (Bitmap image = MakeChart(ChartType.Column3DClustered).ToImage())
            {
                // The columns' faces are blue shaded by their side; the walls are black on white.
                List<int> heights = Runs(image, true, c => c.R == 0 && c.G == 0 && c.B > 0);
                Assert.Equal(3, heights.Count);
                Assert.True(heights[1] > heights[2] && heights[2] > heights[0]);
            }
        }

        [Fact]
        public void AStackedLineChartDrawsItsSecondLineOnTopOfTheFirst()
        {
            Chart chart = AddRedSeries(MakeChart(ChartType.LineStacked));
            chart.NSeries[0].Border.Color = Color.Blue;
            chart.NSeries[0].Border.IsAuto = false;
            using (Bitmap image = chart.ToImage())
            {
                // The red line (1, 1, 1) stands one unit above the blue one (1, 3, 2) at its start.
                List<int> xs = new List<int>();
                for (int x = 0; x < image.Width; x++)
                    if (MeanY(image, x, Color.Blue) > 0 && MeanY(image, x, Color.Red) > 0)
                        xs.Add(x);
                Assert.NotEmpty(xs);
                float blueFirst = MeanY(image, xs[0], Color.Blue);
                float unit = blueFirst - MeanY(image, xs[xs.Count - 1], Color.Blue);
                Assert.True(unit > 10);
                Assert.InRange(blueFirst - MeanY(image, xs[0], Color.Red), unit - 4, unit + 4);
            }
        }

        [Fact]
        public void AStackedBarChartDrawsItsSecondBarsOnTheEndsOfTheFirst()
        {
            using (Bitmap image = AddRedSeries(MakeChart(ChartType.BarStacked)).ToImage())
            {
                // Top to bottom the blue bars are 2, 3 and 1 units long, each red one 1 unit.
                List<int> blue = Runs(image, false, c => c.ToArgb() == Color.Blue.ToArgb());
                List<int> red = Runs(image, false, c => c.ToArgb() == Color.Red.ToArgb());
                Assert.Equal(3, blue.Count);
                Assert.Equal(3, red.Count);
                Assert.InRange(blue[0], blue[2] * 2 - 4, blue[2] * 2 + 4);
                Assert.InRange(blue[1], blue[2] * 3 - 4, blue[2] * 3 + 4);
                Assert.All(red, w => Assert.InRange(w, blue[2] - 4, blue[2] + 4));
                // In every row that holds both, the red bar starts where the blue one ends.
                for (int y = 0; y < image.Height; y++)
                {
                    int blueEnd = -1, redStart = -1;
                    for (int x = 0; x < image.Width; x++)
                    {
                        int argb = image.GetPixel(x, y).ToArgb();
                        if (argb == Color.Blue.ToArgb())
                            blueEnd = x;
                        else if (argb == Color.Red.ToArgb() && redStart < 0)
                            redStart = x;
                    }
                    if (blueEnd >= 0 && redStart >= 0)
                        Assert.InRange(redStart - blueEnd, 1, 4);
                }
            }
        }

        [Fact]
        public void AStackedColumnChartDrawsItsSecondColumnsOnTopOfTheFirst()
        {
            using (Bitmap image = AddRedSeries(MakeChart(ChartType.ColumnStacked)).ToImage())
            {
                // Left to right the blue columns are 1, 3 and 2 units high, each red one 1 unit.
                List<int> blue = Runs(image, true, c => c.ToArgb() == Color.Blue.ToArgb());
                List<int> red = Runs(image, true, c => c.ToArgb() == Color.Red.ToArgb());
                Assert.Equal(3, blue.Count);
                Assert.Equal(3, red.Count);
                Assert.InRange(blue[1], blue[0] * 3 - 4, blue[0] * 3 + 4);
                Assert.InRange(blue[2], blue[0] * 2 - 4, blue[0] * 2 + 4);
                Assert.All(red, h => Assert.InRange(h, blue[0] - 4, blue[0] + 4));
                // In every pixel column through both, the red column ends where the blue one starts.
                for (int x = 0; x < image.Width; x++)
                {
                    int blueTop = -1, redBottom = -1, blueCount = 0;
                    for (int y = 0; y < image.Height; y++)
                    {
                        int argb = image.GetPixel(x, y).ToArgb();
                        if (argb == Color.Blue.ToArgb() && blueCount++ == 0)
                            blueTop = y;
                        else if (argb == Color.Red.ToArgb())
                            redBottom = y;
                    }
                    if (blueCount > 4 && redBottom >= 0)
                        Assert.InRange(blueTop - redBottom, 1, 4);
                }
            }
        }

        [Fact]
        public void APercentStackedColumnChartFillsTheFullHeightInEveryCategory()
        {
            Chart chart = AddRedSeries(MakeChart(ChartType.Column100PercentStacked));
            // The value axis of a 100% stacked chart runs in percent.
            chart.ValueAxis.MaxValue = 100.0;
            chart.ValueAxis.MajorUnit = 25.0;
            chart.ValueAxis.MinorUnit = 5.0;
            // Its labels' number format runs past a hidden flag (no pattern sections), so none are shown.
            chart.ValueAxis.TickLabelPosition = TickLabelPositionType.None;
            using (Bitmap image = chart.ToImage())
            {
                // The shares are 1/2, 3/4 and 2/3 blue, the rest red: each column is as high as the others.
                List<int> blue = Runs(image, true, c => c.ToArgb() == Color.Blue.ToArgb());
                List<int> red = Runs(image, true, c => c.ToArgb() == Color.Red.ToArgb());
                List<int> both = Runs(image, true, c => c.ToArgb() == Color.Blue.ToArgb() || c.ToArgb() == Color.Red.ToArgb());
                Assert.Equal(3, blue.Count);
                Assert.Equal(3, red.Count);
                Assert.Equal(3, both.Count);
                Assert.True(both[0] > 20);
                Assert.All(both, h => Assert.InRange(h, both[0] - 3, both[0] + 3));
                Assert.InRange(blue[0], both[0] / 2 - 4, both[0] / 2 + 4);
                Assert.InRange(blue[1], both[1] * 3 / 4 - 4, both[1] * 3 / 4 + 4);
                Assert.InRange(blue[2], both[2] * 2 / 3 - 4, both[2] * 2 / 3 + 4);
            }
        }

        /// <summary>
        /// The chart model names these types as the public types do, and the plot and its line
        /// layouts look their series up under those names too: each draws its blue series.
        /// </summary>
        [Theory]
        [InlineData(ChartType.LineWithDataMarkers, 100.0)]
        [InlineData(ChartType.LineStackedWithDataMarkers, 100.0)]
        [InlineData(ChartType.Line100PercentStacked, 100.0)]
        [InlineData(ChartType.Bar100PercentStacked, 10000.0)]
        [InlineData(ChartType.AreaStacked, 10000.0)]
        [InlineData(ChartType.Area100PercentStacked, 10000.0)]
        public void ChartsOfTheModelsStackedAndMarkerTypesDrawTheirSeries(ChartType type, double leastBluePixels)
        {
            Chart chart = MakeChart(type);
            chart.NSeries[0].Border.Color = Color.Blue;
            chart.NSeries[0].Border.IsAuto = false;
            if (type.ToString().Contains("100"))
            {
                chart.ValueAxis.MaxValue = 100.0;
                chart.ValueAxis.MajorUnit = 25.0;
                chart.ValueAxis.TickLabelPosition = TickLabelPositionType.None;
            }
            using (Bitmap image = chart.ToImage())
            {
                int blue = 0;
                for (int x = 0; x < image.Width; x++)
                    for (int y = 0; y < image.Height; y++)
                        if (image.GetPixel(x, y).ToArgb() == Color.Blue.ToArgb())
                            blue++;
                Assert.True(blue >= leastBluePixels, type + ": " + blue);
            }
        }

        /// <summary>
        /// On a logarithmic value axis from 1 to 1000 the values 10, 1000 and 100 stand at 1/3,
        /// 3/3 and 2/3 of the plot's height, for columns as for an area.
        /// </summary>
        [Theory]
        [InlineData(ChartType.Column)]
        [InlineData(ChartType.Area)]
        public void ChartsOnALogarithmicAxisDrawTheirValuesByTheirLogarithms(ChartType type)
        {
            Chart chart = MakeChart(type);
            chart.NSeries[0].Border.Color = Color.Blue;
            chart.NSeries[0].Border.IsAuto = false;
            Worksheet sheet = chart.GetWorksheet();
            sheet.Cells[0, 0].PutValue(10.0);
            sheet.Cells[1, 0].PutValue(1000.0);
            sheet.Cells[2, 0].PutValue(100.0);
            chart.ValueAxis.IsLogarithmic = true;
            chart.ValueAxis.MinValue = 1.0;
            chart.ValueAxis.MaxValue = 1000.0;
            chart.ValueAxis.MajorUnit = 10.0;
            chart.ValueAxis.MinorUnit = 10.0;
            using (Bitmap image = chart.ToImage())
            {
                // The blue pixels in each pixel column that holds any, left to right.
                List<int> heights = new List<int>();
                for (int x = 0; x < image.Width; x++)
                {
                    int count = 0;
                    for (int y = 0; y < image.Height; y++)
                        if (image.GetPixel(x, y).ToArgb() == Color.Blue.ToArgb())
                            count++;
                    if (count > 0)
                        heights.Add(count);
                }
                Assert.NotEmpty(heights);
                int full = heights[heights.Count / 2];
                Assert.True(full > 60, type + ": " + full);
                Assert.InRange(heights[0], full / 3 - 4, full / 3 + 4);
                Assert.InRange(heights[heights.Count - 1], full * 2 / 3 - 4, full * 2 / 3 + 4);
            }
        }

        /// <summary>
        /// Adds a red series of the values 1, 1 and 1 to a chart made by MakeChart.
        /// </summary>
        private static Chart AddRedSeries(Chart chart)
        {
            Worksheet sheet = chart.GetWorksheet();
            for (int row = 0; row < 3; row++)
                sheet.Cells[row, 1].PutValue(1.0);
            Series series = chart.NSeries[chart.NSeries.Add("B1:B3", true)];
            series.Area.ForegroundColor = Color.Red;
            series.Border.Color = Color.Red;
            series.Border.IsAuto = false;
            return chart;
        }

        /// <summary>
        /// A chart of the values 1, 3 and 2 in blue on a value axis from 0 to 4, as above.
        /// </summary>
        private static Chart MakeChart(ChartType type)
        {
            Workbook workbook = new Workbook();
            Worksheet sheet = workbook.Worksheets[0];
            sheet.Cells[0, 0].PutValue(1.0);
            sheet.Cells[1, 0].PutValue(3.0);
            sheet.Cells[2, 0].PutValue(2.0);
            Chart chart = sheet.Charts[sheet.Charts.Add(type, 5, 0, 20, 8)];
            Series series = chart.NSeries[chart.NSeries.Add("Sheet1!$A$1:$A$3", true)];
            series.Area.ForegroundColor = Color.Blue;
            chart.ValueAxis.MinValue = 0.0;
            chart.ValueAxis.MaxValue = 4.0;
            chart.ValueAxis.MajorUnit = 1.0;
            chart.ValueAxis.MinorUnit = 0.2;
            return chart;
        }

        /// <summary>
        /// The most matching pixels in each run of pixel columns (or rows) that hold any.
        /// </summary>
        internal static List<int> Runs(Bitmap image, bool columns, System.Func<Color, bool> matches)
        {
            List<int> runs = new List<int>();
            bool inRun = false;
            for (int i = 0; i < (columns ? image.Width : image.Height); i++)
            {
                int count = 0;
                for (int j = 0; j < (columns ? image.Height : image.Width); j++)
                    if (matches(columns ? image.GetPixel(i, j) : image.GetPixel(j, i)))
                        count++;
                if (count > 0 && !inRun)
                    runs.Add(count);
                else if (count > 0)
                    runs[runs.Count - 1] = System.Math.Max(runs[runs.Count - 1], count);
                inRun = count > 0;
            }
            return runs;
        }

        /// <summary>
        /// The mean height of the pixels of one colour in a pixel column; 0 where there are none.
        /// </summary>
        private static float MeanY(Bitmap image, int x, Color colour)
        {
            float sum = 0;
            int count = 0;
            for (int y = 0; y < image.Height; y++)
                if (image.GetPixel(x, y).ToArgb() == colour.ToArgb())
                {
                    sum += y;
                    count++;
                }
            return count == 0 ? 0 : sum / count;
        }
    }
}
