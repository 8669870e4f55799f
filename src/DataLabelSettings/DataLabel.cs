using System;
using System.Drawing;
using Aspose.Cells.Charts;
using DataPointFormatting;
using ChartLabelRunLists;
using TextAlignments;
using DataLabelPositions;
using ChartFrameFormatting;
using ChartRenderModels;

namespace DataLabelSettings
{
    /// <summary>
    /// The data label settings of a series or of one point.
    /// </summary>
    /// <remarks>
    /// What the label shows, how its value is formatted, the frame it is drawn in, and the place
    /// the pie layout works out for it (its anchor on the slice, its angle and its leader line).
    /// </remarks>
    internal class DataLabel
    {
        private ChartModel chart;

        private object owner;

        private BarFill frame;

        // The settings, filled by whoever builds the chart model.
        internal LabelPosition position = LabelPosition.Automatic;
        internal string numberFormat = "";
        internal bool numberFormatLinked = true;
        internal RunList runs;

        /// <summary>
        /// The rectangle the pie layout gives the label.
        /// </summary>
        internal RectangleF Bounds;

        internal DataLabel(ChartModel chart, object owner)
        {
            this.chart = chart;
            this.owner = owner;
            frame = new BarFill(chart, this, FillKind.DataPoint);
            Separator = DataLablesSeparatorType.Auto;
            TextHorizontalAlignment = TextAlignment.Center;
            TextVerticalAlignment = TextAlignment.Center;
        }

        internal object GetOwner() { return owner; }

        // What the label shows.
        internal bool IsValueShown { get; set; }
        internal bool IsCategoryNameShown { get; set; }
        internal bool IsSeriesNameShown { get; set; }
        internal bool IsPercentageShown { get; set; }
        internal bool IsLegendKeyShown { get; set; }

        /// <summary>
        /// Whether the label shows anything.
        /// </summary>
        internal bool IsShown() { return IsValueShown || IsCategoryNameShown || IsSeriesNameShown || IsPercentageShown || Text != null; }
        internal bool IsVisible() { return IsShown(); }

        /// <summary>
        /// The text typed for the label; null when the label is made from the values it shows.
        /// </summary>
        internal string Text { get; set; }

        /// <summary>
        /// The text of the label, run by run, when it has its own formatting.
        /// </summary>
        internal RunList GetRuns() { return runs; }

        internal DataLablesSeparatorType Separator { get; set; }

        // The number format of the value.
        internal string GetNumberFormat() { return numberFormat; }
        internal bool LinkedSource { get { return numberFormatLinked; } }
        internal bool IsInternetFormat() { return numberFormatLinked; }

        /// <summary>
        /// Whether the typed text carries runs of its own formatting.
        /// </summary>
        internal bool IsRichText() { return runs != null && runs.Count > 0; }

        /// <summary>
        /// Whether the label formats its value with a format of its own.
        /// </summary>
        internal bool UsesNumberFormat() { return !numberFormatLinked && !string.IsNullOrEmpty(numberFormat); }

        // Where and how the label is drawn.
        internal LabelPosition GetPosition() { return position; }
        internal int Rotation { get; set; }
        internal TextAlignment TextHorizontalAlignment { get; set; }
        internal TextAlignment TextVerticalAlignment { get; set; }

        /// <summary>
        /// The frame of the label: its bounds, font, fill and border.
        /// </summary>
        internal BarFill method_0() { return frame; }
        internal BarFill GetFrame() { return frame; }
        internal BarFill GetTextBox() { return frame; }
        internal BarFill GetTextFormat() { return frame; }
        internal BarFill GetLayout() { return frame; }
        internal BarFill GetFormat() { return frame; }

        /// <summary>
        /// The side of the square legend key drawn beside the text: the height of the label's font.
        /// </summary>
        internal int GetLegendKeyWidth() { return frame.Font == null ? 0 : (int)Math.Ceiling(frame.Font.GetHeight()); }
        internal int GetLegendKeyHeight() { return GetLegendKeyWidth(); }

        /// <summary>
        /// Places the data tip of a point at the given place on the chart.
        /// </summary>
        internal void CreateAt(float x, float y)
        {
            frame.Bounds.Location = new Point((int)Math.Round(x), (int)Math.Round(y));
        }

        // The place the pie layout works out for the label.
        internal PointF AnchorPoint { get; set; }

        /// <summary>
        /// The angle of the middle of the slice, in radians counter-clockwise from the right.
        /// </summary>
        internal double Angle { get; set; }
        internal RectangleF CustomBounds { get; set; }
        internal RectangleF OriginalBounds { get; set; }
        internal PointF LeaderAttach { get; set; }
        internal PointF LeaderElbow { get; set; }
        internal bool IsAdjusted { get; set; }

        internal bool IsLeftSide() { return Math.Cos(Angle) < 0d; }
        internal bool IsLowerHalf() { return Math.Sin(Angle) < 0d; }

        /// <summary>
        /// The quadrant of the slice's middle: 1 upper right, 2 upper left, 3 lower left, 4 lower
        /// right.
        /// </summary>
        internal int GetQuadrant()
        {
            if (!IsLowerHalf())
                return IsLeftSide() ? 2 : 1;
            return IsLeftSide() ? 3 : 4;
        }
    }
}
