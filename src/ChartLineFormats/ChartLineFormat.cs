using System.Drawing;
using System.Drawing.Drawing2D;
using ChartAreaLayout;
using Charting.Pens;
using ChartRegionBorders;
using ChartFormattingModes;
using ChartRenderModels;

namespace ChartLineFormats
{
    /// <summary>
    /// The line format of a chart element: borders, drop lines, high-low lines and leader lines.
    /// </summary>
    /// <remarks>
    /// It draws itself on the render context of its chart; a format set to None draws nothing.
    /// </remarks>
    internal class ChartLineFormat : BorderStyle
    {
        private ChartModel chart;

        private ElementLayout lineStyle = new ElementLayout();

        // Segments from x1,y1 (X, Y) to x2,y2 (Right, Bottom) waiting to be drawn.
        private System.Collections.ArrayList segments;

        internal ChartLineFormat(ChartModel chart)
        {
            this.chart = chart;
            this.Color = Color.Black;
            this.Formatting = FormattingMode.Automatic;
        }

        public Color Color { get; set; }

        public FormattingMode Formatting { get; set; }

        /// <summary>
        /// The width and dash pattern of the line.
        /// </summary>
        internal ElementLayout LineStyle { get { return lineStyle; } }

        internal ElementLayout method_0() { return lineStyle; }

        internal ElementLayout GetLayout() { return lineStyle; }

        /// <summary>
        /// The line width rounded up to whole pixels.
        /// </summary>
        internal int GetWidth() { return (int)System.Math.Ceiling(lineStyle.Width); }

        internal int Bu1BrvLAh() { return GetWidth(); }

        /// <summary>
        /// True when the line is drawn; the drawing code asks this under each of these names.
        /// </summary>
        internal bool IsVisible() { return Formatting != FormattingMode.None; }

        internal bool IsEnabled() { return IsVisible(); }

        internal bool ZHq0kgJmR() { return IsVisible(); }

        internal bool BNfuvV6Za() { return IsVisible(); }

        internal bool IsHidden() { return !IsVisible(); }

        /// <summary>
        /// A copy whose line width and dash can be changed without touching this format.
        /// </summary>
        internal object Clone()
        {
            ChartLineFormat copy = (ChartLineFormat)MemberwiseClone();
            copy.lineStyle = new ElementLayout();
            copy.lineStyle.Width = lineStyle.Width;
            copy.lineStyle.DashStyle = lineStyle.DashStyle;
            copy.segments = null;
            return copy;
        }

        // Drawing with this format on the chart's render context.
        internal void DrawLine(float x1, float y1, float x2, float y2)
        {
            PenRenderer.DrawLine(chart.GetRenderContext(), x1, y1, x2, y2, this);
        }

        internal void DrawLine(PointF from, PointF to) { DrawLine(from.X, from.Y, to.X, to.Y); }

        /// <summary>
        /// Collects a segment of the drop lines or high-low lines that a series layout finds; they
        /// are drawn together, under the series shapes, by DrawCollectedLines.
        /// </summary>
        internal void T9psCURnb(float x1, float y1, float x2, float y2) { AddLine(x1, y1, x2, y2); }

        internal void G9n8NNPJQ(PointF from, PointF to) { DrawLine(from.X, from.Y, to.X, to.Y); }

        internal void AddLine(float x1, float y1, float x2, float y2)
        {
            if (segments == null)
                segments = new System.Collections.ArrayList();
            segments.Add(new RectangleF(x1, y1, x2 - x1, y2 - y1));
        }

        /// <summary>
        /// Draws the collected segments on the context, clipped to the plot area, and forgets
        /// them.
        /// </summary>
        internal void DrawCollectedLines(RenderTargets.RenderContext context, Rectangle plotArea)
        {
            if (segments == null || segments.Count == 0)
                return;
            if (IsVisible())
            {
                Region previous = context.graphics.Clip;
                context.graphics.SetClip(plotArea, CombineMode.Intersect);
                foreach (RectangleF segment in segments)
                    PenRenderer.DrawLine(context, segment.X, segment.Y, segment.Right, segment.Bottom, this);
                context.graphics.Clip = previous;
            }
            segments.Clear();
        }

        internal void DrawPath(GraphicsPath path)
        {
            if (!IsVisible())
                return;
            using (Pen pen = PenRenderer.CreatePen(this))
            {
                chart.GetRenderContext().DrawPath(pen, path);
            }
        }

        internal void xL6MwJ0e0(GraphicsPath path) { DrawPath(path); }

        internal void fVuKor3XA(RectangleF bounds) { PenRenderer.DrawRectangleF(chart.GetRenderContext(), bounds, this); }

        internal void DuNYBLqfi(Rectangle bounds) { PenRenderer.DrawRectangleInt(chart.GetRenderContext(), bounds, this); }

        internal void Draw(RectangleF bounds) { fVuKor3XA(bounds); }

        internal void DrawOutline(GraphicsPath path) { DrawPath(path); }

        internal bool IsDrawn() { return IsVisible(); }

        internal bool HasBorder() { return IsVisible(); }

        /// <summary>
        /// Whether no border is drawn, so that a bar may reach past the plot edge.
        /// </summary>
        internal bool NcLUQ2fDH() { return IsHidden(); }

        /// <summary>
        /// Whether the colour was left automatic (the series' colour is put in it).
        /// </summary>
        internal bool AutomaticColor = true;


        internal void SetColor(Color value) { if (Formatting == FormattingMode.Automatic) Color = value; }

        internal void ZksNttDJC(Color value) { Color = value; }

        /// <summary>
        /// The pen that draws the path with this format.
        /// </summary>
        internal Pen CreatePen(GraphicsPath path) { return PenRenderer.CreatePen(this); }

        internal Pen cyj(GraphicsPath path) { return CreatePen(path); }

        /// <summary>
        /// Whether the other format draws the same line: visibility, colour, width and dash.
        /// </summary>
        internal bool IsSameAs(ChartLineFormat other)
        {
            return other != null && Formatting == other.Formatting && Color.ToArgb() == other.Color.ToArgb()
                && lineStyle.Width == other.lineStyle.Width && lineStyle.DashStyle == other.lineStyle.DashStyle;
        }

        internal bool lrNZ70LIH(ChartLineFormat other) { return IsSameAs(other); }

        internal bool dSJN7OMu2(ChartLineFormat other) { return IsSameAs(other); }

        /// <summary>
        /// The plot area of the chart the line is drawn in.
        /// </summary>
        internal ChartGeometry.AxisExtent GetPlotArea() { return chart.GetPlotArea(); }
    }
}
