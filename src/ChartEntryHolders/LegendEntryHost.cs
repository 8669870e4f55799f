using System.Drawing;
using LegendEntryItems;
using DataPointFormatting;
using LegendEntryLists;
using K4Ld4pbvwoO4Bpf2Sna;
using ChartFrameFormatting;
using ChartRenderModels;
using ChartLabelAlignment;

namespace ChartEntryHolders
{
    /// <summary>
    /// A chart element that holds entries: the legend, and the data table.
    /// </summary>
    internal class LegendEntryHost
    {
        protected ChartModel chart;

        private BarFill frame;

        private ChartItemList entries = new ChartItemList();

        private ChartItemList previousEntries = new ChartItemList();

        /// <summary>
        /// Where the legend is docked; NotDocked or Custom for a legend placed by hand.
        /// </summary>
        internal LabelAlignment Position = LabelAlignment.Right;

        /// <summary>
        /// Whether a legend that is not docked lists its entries one under another.
        /// </summary>
        internal bool IsVertical = true;

        /// <summary>
        /// The space between the frame and the entries, and between a key and its text.
        /// </summary>
        internal int Padding = 4;

        internal int Spacing = 4;

        /// <summary>
        /// The least gap between rows of one-line entries, and of wrapped entries.
        /// </summary>
        internal float RowGap;

        internal float WrappedRowGap;

        /// <summary>
        /// Whether the legend lists one entry per point (varied colours) rather than per series.
        /// </summary>
        internal bool ShowPointEntries;

        private bool verticalLayout;

        internal LegendEntryHost(ChartModel chart)
        {
            this.chart = chart;
            frame = new BarFill(chart, this, FillKind.DataPoint);
        }

        /// <summary>
        /// The frame of the element: bounds, font, fill and border.
        /// </summary>
        internal BarFill method_0() { return frame; }
        internal BarFill GetFrame() { return frame; }
        internal BarFill GetTextArea() { return frame; }
        internal BarFill GetTextFormat() { return frame; }

        internal ChartModel iKA8JYyb5() { return chart; }
        internal ChartModel GetChart() { return chart; }

        /// <summary>
        /// The entries the layout built, and the entries the chart held before (read from the
        /// file, with the ones the user deleted).
        /// </summary>
        internal ChartItemList method_1() { return entries; }
        internal ChartItemList GetEntries() { return entries; }
        internal ChartItemList method_2() { return previousEntries; }
        internal ChartItemList GetPreviousEntries() { return previousEntries; }

        /// <summary>
        /// Whether the layout lays the entries out one under another; the legend sets it while it
        /// works out its size and reads it when it draws.
        /// </summary>
        internal bool method_5() { return verticalLayout; }
        internal bool method_3() { return verticalLayout; }
        internal void method_6(bool value) { verticalLayout = value; }
        internal void method_4(bool value) { verticalLayout = value; }

        internal int method_8() { return Padding; }
        internal int method_9() { return Spacing; }
        internal int method_6() { return Spacing; }
        internal float method_13() { return RowGap; }
        internal float method_14() { return WrappedRowGap; }
        internal float method_11() { return WrappedRowGap; }

        /// <summary>
        /// The height of one line of the legend's text.
        /// </summary>
        internal float method_7() { return frame.method_15(); }

        /// <summary>
        /// The width of a box key: the share of the text height that a marker takes.
        /// </summary>
        internal float method_10() { return method_7() * Charting.DataLabels.LabelPlacer.MarkerScale; }

        /// <summary>
        /// The size of a line key, for lists that hold line entries.
        /// </summary>
        internal SizeF method_12() { return new SizeF(Charting.DataLabels.LabelPlacer.LineKeyWidth, method_7()); }

        internal bool fVuKor3XA { get { return ShowPointEntries; } set { ShowPointEntries = value; } }
        internal bool SIltLFZdM { get { return ShowPointEntries; } set { ShowPointEntries = value; } }
        internal bool VaryColors { get { return ShowPointEntries; } set { ShowPointEntries = value; } }
        internal bool ShowSeriesLabels { get { return ShowPointEntries; } set { ShowPointEntries = value; } }

        /// <summary>
        /// Whether the user deleted the legend entry of the point at the index.
        /// </summary>
        internal bool lrNZ70LIH(int index)
        {
            ChartLegendEntry item = previousEntries.FindByIndex(index);
            return item != null && item.IsDeleted;
        }

        /// <summary>
        /// The number of point entries the legend shows for the series.
        /// </summary>
        internal int ZksNttDJC(ChartSeries series)
        {
            int count = 0;
            int points = series.GetPoints().Count;
            for (int i = 0; i < points; i++)
            {
                if (!lrNZ70LIH(i))
                {
                    count++;
                }
            }
            return count;
        }
    }
}
