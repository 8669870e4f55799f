using TextAlignments;
using ChartFrameFormatting;
using ChartRenderModels;
using CellLabelDisplayModes;

namespace TextRendering
{
    /// <summary>
    /// The layout of a text label of a chart: its box, text and font.
    /// </summary>
    /// <remarks>
    /// The display-unit label of a value axis ("thousands" and the like): its frame, its text and
    /// the power of ten that the axis values are shown in.
    /// </remarks>
    internal class LabelLayout
    {
        private ChartModel chart;

        private BarFill box;

        internal string Text = "";

        internal int Rotation;

        internal TextAlignment TextHorizontalAlignment = TextAlignment.Center;

        internal TextAlignment TextVerticalAlignment = TextAlignment.Center;

        /// <summary>
        /// The power of ten of the display unit; the axis values are multiplied by 10 to it.
        /// </summary>
        internal int UnitExponent;

        internal LabelDisplayMode DisplayMode;

        internal bool Visible = true;

        internal LabelLayout(ChartModel chart, BarFill box)
        {
            this.chart = chart;
            this.box = box;
        }

        // The frame of the label under the names its callers use.
        internal BarFill GetBox() { return box; }

        internal BarFill GetLabel() { return box; }

        internal BarFill GetTextBox() { return box; }

        internal BarFill GetPosition() { return box; }

        internal string GetText() { return Text; }

        internal LabelDisplayMode GetDisplayMode() { return DisplayMode; }

        internal bool IsVisible() { return Visible; }

        internal int GetDisplayUnitPower() { return UnitExponent; }

        internal int GetExponent() { return UnitExponent; }

        internal int GetPower() { return UnitExponent; }

        internal int GetScaleExponent() { return UnitExponent; }

        internal int GetUnitExponent() { return UnitExponent; }

        /// <summary>
        /// The size the label's text takes within the given size; nothing where the label is
        /// hidden or shows no unit.
        /// </summary>
        internal System.Drawing.Size GetPreferredSize(System.Drawing.SizeF maxSize)
        {
            if (DisplayMode == LabelDisplayMode.None || !Visible)
            {
                return System.Drawing.Size.Empty;
            }
            return TextMeasurement.TextMeasurer.MeasureRotatedText(chart.GetRenderContext(), Text, Rotation, box.Font, maxSize, TextHorizontalAlignment, TextVerticalAlignment);
        }

        internal void Draw() { LabelPainter.DrawCellText(chart, this); }

        internal void Render() { Draw(); }
    }
}
