using System;
using System.Collections;
using System.Drawing;
using System.Text;
using Aspose.Cells;
using Aspose.Cells.Charts;
using Streams;

namespace ChartSheetBinding
{
    /// <summary>
    /// Reads the records of a chart sheet into its chart.
    /// </summary>
    /// <remarks>
    /// The chart's records run from its BOF record to the matching EOF record. The reader takes
    /// the series and their references (name, values, categories, bubble sizes), the chart groups
    /// and their types, the titles (through a ChartTitleFormatter), the legend, the 3-D view and
    /// the sheet properties; the other records are passed over. A reference is taken when it is
    /// one area or cell (or a union of them) of a sheet of this workbook.
    /// </remarks>
    internal class ChartBinder
    {
        private Spreadsheet.Import.SheetRecordReader sheetReader;

        private MemoryReader reader;

        private WorksheetCollection worksheets;

        private Worksheet sheet;

        private Chart chart;

        private byte[] header = new byte[2];

        private Series currentSeries;

        private ArrayList seriesGroups = new ArrayList();

        private ArrayList chartGroups = new ArrayList();

        /// <summary>
        /// The group whose type records are being read, and whether it is drawn in 3-D.
        /// </summary>
        private Model.ChartGroup currentGroup;

        private ChartType currentBaseType;

        private int nesting;

        /// <summary>
        /// The nesting level of the text record being read, -1 outside one, and its formatter.
        /// </summary>
        private int textLevel = -1;

        private ChartTitleFormatting.ChartTitleFormatter pendingTitle;

        private int seriesLevel = -1;

        private int lastReferenceId = -1;

        internal ChartBinder(Spreadsheet.Import.SheetRecordReader sheetReader, object reader, WorksheetCollection worksheets, Worksheet sheet)
        {
            this.sheetReader = sheetReader;
            this.reader = (MemoryReader)reader;
            this.worksheets = worksheets;
            this.sheet = sheet;
        }

        /// <summary>
        /// Reads the chart of a chart sheet (the reader stands at the sheet's BOF record).
        /// </summary>
        internal void Load(Chart chart)
        {
            this.ReadChart(chart);
        }

        /// <summary>
        /// Reads the chart that follows the object record of an embedded chart.
        /// </summary>
        internal void fgl(Chart chart)
        {
            this.ReadChart(chart);
        }

        /// <summary>
        /// Whether the font shows the colour (both empty, or the same red, green and blue).
        /// </summary>
        internal static bool IsSameColor(Aspose.Cells.Font font, Color color)
        {
            Color fontColor = font.Color;
            if (fontColor.IsEmpty || color.IsEmpty)
            {
                return fontColor.IsEmpty && color.IsEmpty;
            }
            return (fontColor.ToArgb() & 0xFFFFFF) == (color.ToArgb() & 0xFFFFFF);
        }

        private void ReadChart(Chart chart)
        {
            this.chart = chart;
            chart.ShowLegend = false;
            int depth = 0;
            while (true)
            {
                ushort type = this.reader.ReadUInt16(this.header);
                if (this.reader.IsEndOfStream())
                {
                    break;
                }
                int length = this.reader.ReadUInt16(this.header);
                byte[] data = new byte[length];
                if (length > 0)
                {
                    this.reader.ReadBytes(data);
                }
                if (type == 0x0809)
                {
                    depth++;
                    continue;
                }
                if (type == 0x000A)
                {
                    depth--;
                    if (depth <= 0)
                    {
                        break;
                    }
                    continue;
                }
                if (depth == 1)
                {
                    this.ReadRecord(type, data);
                }
            }
            this.BindSeries();
        }

        private void ReadRecord(int type, byte[] data)
        {
            switch (type)
            {
                case 0x1033:
                    this.nesting++;
                    break;
                case 0x1034:
                    this.nesting--;
                    if (this.nesting == this.textLevel)
                    {
                        this.textLevel = -1;
                        this.pendingTitle = null;
                    }
                    if (this.nesting == this.seriesLevel)
                    {
                        this.seriesLevel = -1;
                        this.currentSeries = null;
                    }
                    break;
                case 0x1003:
                    this.StartSeries();
                    break;
                case 0x1045:
                    if (this.currentSeries != null && data.Length >= 2)
                    {
                        this.seriesGroups[this.seriesGroups.Count - 1] = (int)BitConverter.ToUInt16(data, 0);
                    }
                    break;
                case 0x1051:
                    this.ReadReference(data);
                    break;
                case 0x100D:
                    this.ReadSeriesText(data);
                    break;
                case 0x1025:
                    this.textLevel = this.nesting;
                    this.pendingTitle = new ChartTitleFormatting.ChartTitleFormatter(this.worksheets, this.chart);
                    break;
                case 0x1027:
                    this.ReadObjectLink(data);
                    break;
                case 0x1015:
                    this.chart.ShowLegend = true;
                    break;
                case 0x1044:
                    this.ReadSheetProperties(data);
                    break;
                case 0x1014:
                    this.currentGroup = new Model.ChartGroup(this.chart.GetChartGroups());
                    this.chart.GetChartGroups().AddGroup(this.currentGroup);
                    this.chartGroups.Add(this.currentGroup);
                    break;
                case 0x103A:
                    this.Read3DView(data);
                    break;
                default:
                    this.ReadGroupType(type, data);
                    break;
            }
        }

        private void StartSeries()
        {
            SeriesCollection nSeries = this.chart.NSeries;
            this.currentSeries = new Series(this.worksheets, nSeries, nSeries.Count);
            nSeries.AddSeries(this.currentSeries);
            this.seriesGroups.Add(0);
            this.seriesLevel = this.nesting;
            this.lastReferenceId = -1;
        }

        /// <summary>
        /// A reference of the series or of the text being read: its id (0 name, 1 values,
        /// 2 categories, 3 bubble sizes), its kind (2 a reference) and its formula.
        /// </summary>
        private void ReadReference(byte[] data)
        {
            if (data.Length < 8)
            {
                return;
            }
            int id = data[0];
            int kind = data[1];
            int size = BitConverter.ToUInt16(data, 6);
            this.lastReferenceId = id;
            if (kind != 2 || size == 0 || data.Length < 8 + size || this.currentSeries == null || this.textLevel != -1)
            {
                return;
            }
            string text = this.GetReferenceText(data, 8, size);
            if (text == null)
            {
                return;
            }
            switch (id)
            {
                case 0:
                    this.currentSeries.Name = "=" + text;
                    break;
                case 1:
                    this.currentSeries.Values = text;
                    break;
                case 2:
                    this.currentSeries.XValues = text;
                    break;
                case 3:
                    this.currentSeries.BubbleSizes = text;
                    break;
            }
        }

        private void ReadSeriesText(byte[] data)
        {
            if (data.Length < 4)
            {
                return;
            }
            int count = data[2];
            bool wide = (data[3] & 1) != 0;
            string text = wide ? Encoding.Unicode.GetString(data, 4, Math.Min(count * 2, data.Length - 4)) : Encoding.GetEncoding(28591).GetString(data, 4, Math.Min(count, data.Length - 4));
            if (this.textLevel != -1)
            {
                this.pendingTitle.Text = text;
            }
            else if (this.currentSeries != null && this.lastReferenceId == 0)
            {
                this.currentSeries.Name = text;
            }
        }

        /// <summary>
        /// Gives the text being read to what it is linked to: 1 the chart title, else the axis
        /// title of its kind (2 value, 3 category, 7 series axis); the text formatter gives it
        /// only behind hidden flag 22740.
        /// </summary>
        private void ReadObjectLink(byte[] data)
        {
            if (data.Length < 2 || this.pendingTitle == null || this.pendingTitle.Text == null)
            {
                return;
            }
            int kind = BitConverter.ToUInt16(data, 0);
            if (kind == 1)
            {
                this.pendingTitle.ApplyToTitle(this.chart.Title);
                return;
            }
            this.pendingTitle.GetSeriesPointRef().LinkKind = kind;
            this.pendingTitle.ApplyToAxisTitle(this.chart, false);
        }

        /// <summary>
        /// The sheet properties: whether only visible cells are plotted and how empty cells are.
        /// </summary>
        private void ReadSheetProperties(byte[] data)
        {
            if (data.Length < 3)
            {
                return;
            }
            this.chart.PlotVisibleCells = (data[0] & 2) != 0;
            switch (data[2])
            {
                case 0:
                    this.chart.PlotEmptyCellsType = PlotEmptyCellsType.NotPlotted;
                    break;
                case 1:
                    this.chart.PlotEmptyCellsType = PlotEmptyCellsType.Zero;
                    break;
                case 2:
                    this.chart.PlotEmptyCellsType = PlotEmptyCellsType.Interpolated;
                    break;
            }
        }

        /// <summary>
        /// The 3-D view of the chart group: rotation, elevation, perspective, height, depth and
        /// gap depth; the group is drawn in 3-D.
        /// </summary>
        private void Read3DView(byte[] data)
        {
            if (data.Length < 14)
            {
                return;
            }
            this.chart.RotationAngle = BitConverter.ToInt16(data, 0);
            this.chart.Elevation = BitConverter.ToInt16(data, 2);
            this.chart.Perspective = BitConverter.ToInt16(data, 4);
            this.chart.HeightPercent = BitConverter.ToInt16(data, 6);
            this.chart.DepthPercent = BitConverter.ToInt16(data, 8);
            this.chart.GapDepth = BitConverter.ToInt16(data, 10);
            this.chart.RightAngleAxes = (data[12] & 1) == 0;
            this.chart.WallsAndGridlines2D = (data[12] & 0x20) != 0;
            if (this.currentGroup != null)
            {
                this.SetGroupType(To3D(this.currentBaseType));
            }
        }

        /// <summary>
        /// The type records of a chart group.
        /// </summary>
        private void ReadGroupType(int type, byte[] data)
        {
            if (this.currentGroup == null)
            {
                return;
            }
            int flags = data.Length >= 2 ? BitConverter.ToUInt16(data, data.Length - 2) : 0;
            ChartType chartType;
            switch (type)
            {
                case 0x1017:
                    if ((flags & 1) != 0)
                        chartType = (flags & 4) != 0 ? ChartType.Bar100PercentStacked : (flags & 2) != 0 ? ChartType.BarStacked : ChartType.Bar;
                    else
                        chartType = (flags & 4) != 0 ? ChartType.Column100PercentStacked : (flags & 2) != 0 ? ChartType.ColumnStacked : ChartType.Column;
                    break;
                case 0x1018:
                    chartType = (flags & 2) != 0 ? ChartType.Line100PercentStacked : (flags & 1) != 0 ? ChartType.LineStacked : ChartType.Line;
                    break;
                case 0x101A:
                    chartType = (flags & 2) != 0 ? ChartType.Area100PercentStacked : (flags & 1) != 0 ? ChartType.AreaStacked : ChartType.Area;
                    break;
                case 0x1019:
                    chartType = data.Length >= 4 && BitConverter.ToUInt16(data, 2) > 0 ? ChartType.Doughnut : ChartType.Pie;
                    break;
                case 0x101B:
                    chartType = (flags & 1) != 0 ? ChartType.Bubble : ChartType.Scatter;
                    break;
                case 0x103E:
                    chartType = ChartType.Radar;
                    break;
                case 0x1040:
                    chartType = ChartType.RadarFilled;
                    break;
                case 0x103F:
                    chartType = ChartType.Surface3D;
                    break;
                case 0x1061:
                    chartType = data.Length >= 1 && data[0] == 2 ? ChartType.PieBar : ChartType.PiePie;
                    break;
                default:
                    return;
            }
            this.currentBaseType = chartType;
            this.SetGroupType(chartType);
        }

        private void SetGroupType(ChartType chartType)
        {
            this.currentGroup.method_12(chartType);
            if (this.chartGroups.Count == 1)
            {
                this.chart.Type = chartType;
            }
        }

        /// <summary>
        /// The 3-D type of a group type.
        /// </summary>
        private static ChartType To3D(ChartType type)
        {
            switch (type)
            {
                case ChartType.Column: return ChartType.Column3DClustered;
                case ChartType.ColumnStacked: return ChartType.Column3DStacked;
                case ChartType.Column100PercentStacked: return ChartType.Column3D100PercentStacked;
                case ChartType.Bar: return ChartType.Bar3DClustered;
                case ChartType.BarStacked: return ChartType.Bar3DStacked;
                case ChartType.Bar100PercentStacked: return ChartType.Bar3D100PercentStacked;
                case ChartType.Line:
                case ChartType.LineStacked:
                case ChartType.Line100PercentStacked: return ChartType.Line3D;
                case ChartType.Area: return ChartType.Area3D;
                case ChartType.AreaStacked: return ChartType.Area3DStacked;
                case ChartType.Area100PercentStacked: return ChartType.Area3D100PercentStacked;
                case ChartType.Pie: return ChartType.Pie3D;
                case ChartType.Bubble: return ChartType.Bubble3D;
            }
            return type;
        }

        /// <summary>
        /// Puts each series into the chart group that its record named.
        /// </summary>
        private void BindSeries()
        {
            SeriesCollection nSeries = this.chart.NSeries;
            for (int i = 0; i < nSeries.Count && i < this.seriesGroups.Count; i++)
            {
                int index = (int)this.seriesGroups[i];
                if (index < this.chartGroups.Count)
                {
                    nSeries[i].SetChartGroup((Model.ChartGroup)this.chartGroups[index]);
                }
            }
        }

        /// <summary>
        /// The text of a formula made of 3-D cell and area references joined by unions, or null
        /// for any other formula.
        /// </summary>
        private string GetReferenceText(byte[] data, int offset, int size)
        {
            ArrayList parts = new ArrayList();
            int end = offset + size;
            int i = offset;
            while (i < end)
            {
                int token = data[i];
                if (token == 0x10)
                {
                    i++;
                    continue;
                }
                if ((token == 0x3A || token == 0x5A || token == 0x7A) && i + 7 <= end)
                {
                    string name = this.GetSheetName(BitConverter.ToUInt16(data, i + 1));
                    if (name == null)
                        return null;
                    parts.Add(name + "!" + CellName(BitConverter.ToUInt16(data, i + 3), BitConverter.ToUInt16(data, i + 5) & 0x3FFF));
                    i += 7;
                    continue;
                }
                if ((token == 0x3B || token == 0x5B || token == 0x7B) && i + 11 <= end)
                {
                    string name = this.GetSheetName(BitConverter.ToUInt16(data, i + 1));
                    if (name == null)
                        return null;
                    parts.Add(name + "!" + CellName(BitConverter.ToUInt16(data, i + 3), BitConverter.ToUInt16(data, i + 7) & 0x3FFF)
                        + ":" + CellName(BitConverter.ToUInt16(data, i + 5), BitConverter.ToUInt16(data, i + 9) & 0x3FFF));
                    i += 11;
                    continue;
                }
                if (token == 0x29 && i + 3 <= end)
                {
                    i += 3;
                    continue;
                }
                return null;
            }
            if (parts.Count == 0)
                return null;
            if (parts.Count == 1)
                return (string)parts[0];
            return "(" + string.Join(",", (string[])parts.ToArray(typeof(string))) + ")";
        }

        private static string CellName(int row, int column)
        {
            return "$" + CellsHelper.ColumnIndexToName(column) + "$" + (row + 1);
        }

        /// <summary>
        /// The name of the sheet that the extern sheet entry names, quoted where it holds more
        /// than letters, digits and underscores; null for a sheet of another workbook.
        /// </summary>
        private string GetSheetName(int externIndex)
        {
            int index = this.worksheets.GetExternSheets().GetSingleSheetIndex(this.worksheets, externIndex);
            if (index < 0 || index >= this.worksheets.Count)
                return null;
            string name = this.worksheets[index].Name;
            foreach (char c in name)
            {
                if (!char.IsLetterOrDigit(c) && c != '_')
                    return "'" + name.Replace("'", "''") + "'";
            }
            return name;
        }
    }
}
