using System.Drawing;
using LegendEntryLists;
using ChartLineFormats;
using ChartEntryHolders;
using ChartRenderModels;

namespace Charting.DataTables
{
    /// <summary>
    /// The data table of a chart, which holds one entry per series as the legend does.
    /// </summary>
    /// <remarks>
    /// The table is a band of category values under the plot (its header) and one row per series
    /// beside it, whose names stand in a column left of the plot (the table size).
    /// </remarks>
    internal class ChartDataTableHost : LegendEntryHost
    {
        private ChartLineFormat lines;

        private Size tableSize;

        private int headerHeight;

        private int categoryRowHeight;

        /// <summary>
        /// Whether the table draws its outline, the lines between its rows, the lines between its
        /// columns, and a legend key before each series name.
        /// </summary>
        internal bool IsOutlineShown = true;

        internal bool HasHorizontalLines = true;

        internal bool HasVerticalLines = true;

        internal bool ShowLegendKeys;

        internal ChartDataTableHost(ChartModel chart) : base(chart)
        {
            lines = new ChartLineFormat(chart);
        }

        /// <summary>
        /// The format of the table's lines.
        /// </summary>
        internal new ChartLineFormat method_0() { return lines; }

        /// <summary>
        /// The laid-out rectangle of the table's header band, in pixels of the chart.
        /// </summary>
        internal ref Rectangle Bounds => ref GetFrame().Bounds;

        internal Font Font { get { return GetFrame().Font; } set { GetFrame().Font = value; } }
        internal Color FontColor { get { return GetFrame().FontColor; } set { GetFrame().FontColor = value; } }

        /// <summary>
        /// One entry per series.
        /// </summary>
        internal new ChartItemList iKA8JYyb5() { return GetEntries(); }

        /// <summary>
        /// The size of the column of series names (width) and of the series rows (height).
        /// </summary>
        internal new Size method_1() { return tableSize; }
        internal new Size method_7() { return tableSize; }
        internal Size GetHeaderSize() { return tableSize; }
        internal void method_2(Size value) { tableSize = value; }
        internal void method_8(Size value) { tableSize = value; }
        internal void SetTableSize(Size value) { tableSize = value; }

        /// <summary>
        /// The height of the header band with the category values (and their levels).
        /// </summary>
        internal new int method_3() { return headerHeight; }
        internal new int method_9() { return headerHeight; }
        internal int GetRowHeight() { return headerHeight; }
        internal void method_4(int value) { headerHeight = value; }
        internal void method_10(int value) { headerHeight = value; }
        internal void SetRowHeight(int value) { headerHeight = value; }
        internal void SetBoundHeight(int value) { headerHeight = value; }

        /// <summary>
        /// The height of the row of category values alone.
        /// </summary>
        internal new float method_5() { return categoryRowHeight; }
        internal new int method_11() { return categoryRowHeight; }
        internal void method_6(int value) { categoryRowHeight = value; }
        internal void method_12(int value) { categoryRowHeight = value; }

        /// <summary>
        /// The space above and below a series name, and left and right of it.
        /// </summary>
        internal int GetPadding() { return Padding; }
        internal new int method_2() { return Padding; }

        /// <summary>
        /// The legend key before a series name: its distance from the edge, its width and height,
        /// and the side of a box key.
        /// </summary>
        internal int GetKeyGap() { return Spacing; }
        internal int method_4() { return (int)Charting.DataLabels.LabelPlacer.LineKeyWidth; }
        internal int ZksNttDJC() { return (int)base.method_7(); }
        internal float GetKeySize() { return method_10(); }
    }
}
