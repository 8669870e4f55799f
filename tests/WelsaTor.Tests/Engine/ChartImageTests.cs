using System.Collections.Generic;
using System.Drawing;
using Aspose.Cells;
using Aspose.Cells.Charts;
using Xunit;

namespace WelsaTor.Tests.Engine
{
    /// <summary>
    /// A chart made in code and drawn to a bitmap. The public series collection has no Add, so
    /// the series joins the chart as the file readers add theirs.
    /// </summary>
    public class ChartImageTests
    {
        [Fact]
        public void AColumnChartMadeInCodeDrawsItsColumnsToScale()
        {
            Workbook workbook = new Workbook();
            Worksheet sheet = workbook.Worksheets[0];
            sheet.Cells[0, 0].PutValue(1.0);
            sheet.Cells[1, 0].PutValue(3.0);
            sheet.Cells[2, 0].PutValue(2.0);
            Chart chart = sheet.Charts[sheet.Charts.Add(ChartType.Column, 5, 0, 20, 8)];
            Series series = new Series(workbook.Worksheets, chart.NSeries, 0);
            chart.NSeries.AddSeries(series);
            series.Values = "=Sheet1!$A$1:$A$3";
            // A new workbook has no theme, so automatic colours stay empty: the fill is given.
            series.Area.ForegroundColor = Color.Blue;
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
                List<int> heights = new List<int>();
                bool inBar = false;
                for (int x = 0; x < image.Width; x++)
                {
                    int blue = 0;
                    for (int y = 0; y < image.Height; y++)
                        if (image.GetPixel(x, y).ToArgb() == Color.Blue.ToArgb())
                            blue++;
                    if (blue > 0 && !inBar)
                        heights.Add(blue);
                    else if (blue > 0)
                        heights[heights.Count - 1] = System.Math.Max(heights[heights.Count - 1], blue);
                    inBar = blue > 0;
                }
                Assert.Equal(3, heights.Count);
                Assert.InRange(heights[1], heights[0] * 3 - 4, heights[0] * 3 + 4);
                Assert.InRange(heights[2], heights[0] * 2 - 4, heights[0] * 2 + 4);
            }
        }
    }
}
