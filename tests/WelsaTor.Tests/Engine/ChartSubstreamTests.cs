using System.IO;
using Aspose.Cells;
using Aspose.Cells.Charts;
using BiffStreams;
using Xunit;

namespace WelsaTor.Tests.Engine
{
    /// <summary>
    /// A chart written as a binary chart substream, as the drawing writer writes each chart of a
    /// sheet, and read back by the binary chart reader. The chart has no series: series values
    /// are written through formulas, which compile behind hidden flags.
    /// </summary>
    public class ChartSubstreamTests
    {
        [Fact]
        public void AChartWrittenAsASubstreamReadsBackItsTypeViewLegendAndSheetProperties()
        {
            Workbook workbook = new Workbook();
            Worksheet sheet = workbook.Worksheets[0];
            Chart chart = sheet.Charts[sheet.Charts.Add(ChartType.Bar3DStacked, 5, 0, 20, 8)];
            chart.RotationAngle = 40;
            chart.Elevation = -10;
            chart.RightAngleAxes = false;
            chart.Legend.Position = LegendPositionType.Bottom;
            chart.ValueAxis.DisplayUnit = DisplayUnitType.Thousands;
            chart.ValueAxis.DisplayUnitLabel.Font.IsBold = true;
            MemoryStream stream = new MemoryStream();

            new ChartSubstreamWriting.ChartSubstreamWriter(workbook.Worksheets, 0, sheet.Charts, new LittleEndianWriter(stream)).pCbTgZQpt(chart);

            Chart read = sheet.Charts[sheet.Charts.Add(ChartType.Line, 5, 0, 20, 8)];
            read.PlotVisibleCells = false;
            new ChartSheetBinding.ChartBinder(null, new Streams.MemoryReader(new MemoryStream(stream.ToArray())), workbook.Worksheets, sheet).Load(read);
            Assert.Equal(ChartType.Bar3DStacked, read.Type);
            Assert.Equal(40, read.RotationAngle);
            Assert.Equal(-10, read.Elevation);
            Assert.False(read.RightAngleAxes);
            Assert.True(read.ShowLegend);
            Assert.True(read.PlotVisibleCells);
        }
    }
}
