using System.Drawing;
using LegendEntrySources;
using K4Ld4pbvwoO4Bpf2Sna;
using ChartEntryHolders;
using ChartRenderModels;
using SeriesTrendlines;

namespace LegendEntryItems
{
    /// <summary>
    /// One entry of the legend or of the data table.
    /// </summary>
    internal class ChartLegendEntry
    {
        private ChartModel chart;

        private LegendEntryHost owner;

        private int index;

        private string text = "";

        private LegendEntrySource source;

        private ChartSeries series;

        private SeriesTrendline trendline;

        /// <summary>
        /// Whether the user deleted the entry from the legend.
        /// </summary>
        internal bool IsDeleted;

        /// <summary>
        /// The font and colour of the entry's text; they start as those of the element.
        /// </summary>
        internal Font Font;

        internal Color FontColor;

        /// <summary>
        /// An entry belongs to a chart and to the element that shows it, and is keyed by its index.
        /// </summary>
        internal ChartLegendEntry(ChartModel chart, LegendEntryHost owner, int index)
        {
            this.chart = chart;
            this.owner = owner;
            this.index = index;
            if (owner != null)
            {
                Font = owner.GetFrame().Font;
                FontColor = owner.GetFrame().FontColor;
            }
        }

        internal ChartModel GetChart() { return chart; }

        internal LegendEntryHost GetOwner() { return owner; }

        /// <summary>
        /// The key of the entry: the series position, or past the series the trendline index.
        /// </summary>
        internal int GetIndex() { return index; }

        internal string GetText() { return text; }
        internal string dSJN7OMu2() { return text; }
        internal string Mo2NBLa3m() { return text; }
        internal void SetText(string value) { text = value; }
        internal void fh9ZDJdd9(string value) { text = value; }

        internal LegendEntrySource GetSource() { return source; }
        internal LegendEntrySource T9psCURnb() { return source; }
        internal LegendEntrySource bU66OPhsW() { return source; }
        internal void SetSource(LegendEntrySource value) { source = value; }
        internal void cqz(LegendEntrySource value) { source = value; }

        /// <summary>
        /// The series the entry stands for (the series of a trendline entry).
        /// </summary>
        internal ChartSeries method_0() { return series; }
        internal void Bind(ChartSeries value) { series = value; }
        internal void method_1(ChartSeries value) { series = value; }

        /// <summary>
        /// The trendline of a trendline entry.
        /// </summary>
        internal SeriesTrendline method_2() { return trendline; }
        internal void SetCustomItem(SeriesTrendline value) { trendline = value; }
        internal void method_3(SeriesTrendline value) { trendline = value; }
    }
}
