using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace RenderTargets
{
    /// <summary>
    /// The drawing target that shapes and chart parts are built with and draw into.
    /// </summary>
    /// <remarks>
    /// Draws on the GDI+ graphics it holds. The exporters that record a page set graphics and the
    /// measurer themselves and override Render, which RunDrawing runs.
    /// </remarks>
    internal class RenderContext : System.IDisposable
    {
        protected internal Graphics graphics;

        private TextMeasuringContexts.GraphicsContextBase measurer;

        protected internal RenderContext()
        {
        }

        /// <summary>
        /// The measurer wraps the same graphics, so text is measured where it is drawn.
        /// </summary>
        internal RenderContext(Graphics graphics)
        {
            this.graphics = graphics;
            measurer = new GdiTextMeasure.TextMeasurer(graphics);
        }

        // The measurer of fonts and regions.
        internal void SetMeasurer(TextMeasuringContexts.GraphicsContextBase value) { measurer = value; }

        internal TextMeasuringContexts.GraphicsContextBase GetSurface() { return measurer; }

        internal TextMeasuringContexts.GraphicsContextBase GetDevice() { return measurer; }

        internal TextMeasuringContexts.GraphicsContextBase GetFontMetrics() { return measurer; }

        internal TextMeasuringContexts.GraphicsContextBase GetMeasurer() { return measurer; }

        /// <summary>
        /// Runs the drawing job of the context.
        /// </summary>
        internal void RunDrawing() { Render(); }

        /// <summary>
        /// A context that draws as it goes has nothing left to do here; exporters that record the
        /// page first override it.
        /// </summary>
        public virtual void Render()
        {
        }

        public virtual void Dispose()
        {
            if (graphics != null)
            {
                graphics.Dispose();
                graphics = null;
            }
        }

        // Arcs, curves and ellipses.
        internal void DrawArc(Pen pen, RectangleF rect, float startAngle, float sweepAngle) { graphics.DrawArc(pen, rect, startAngle, sweepAngle); }

        internal void DrawArc(Pen pen, float x, float y, float width, float height, float startAngle, float sweepAngle) { graphics.DrawArc(pen, x, y, width, height, startAngle, sweepAngle); }

        internal void DrawCurve(Pen pen, PointF[] points) { graphics.DrawCurve(pen, points); }

        internal void DrawCurve(Pen pen, PointF[] points, float tension) { graphics.DrawCurve(pen, points, tension); }

        internal void DrawCurve(Pen pen, PointF[] points, int offset, int numberOfSegments, float tension) { graphics.DrawCurve(pen, points, offset, numberOfSegments, tension); }

        internal void DrawEllipse(Pen pen, RectangleF rect) { graphics.DrawEllipse(pen, rect); }

        internal void DrawEllipse(Pen pen, float x, float y, float width, float height) { graphics.DrawEllipse(pen, x, y, width, height); }

        internal void DrawImage(Image image, Rectangle rect) { graphics.DrawImage(image, rect); }

        // Lines, paths, polygons and rectangles.
        internal void DrawLine(Pen pen, PointF pt1, PointF pt2) { graphics.DrawLine(pen, pt1, pt2); }

        internal void DrawLine(Pen pen, float x1, float y1, float x2, float y2) { graphics.DrawLine(pen, x1, y1, x2, y2); }

        internal void DrawLines(Pen pen, PointF[] points) { graphics.DrawLines(pen, points); }

        internal void DrawPath(Pen pen, GraphicsPath path) { graphics.DrawPath(pen, path); }

        internal void DrawPolygon(Pen pen, PointF[] points) { graphics.DrawPolygon(pen, points); }

        internal void akt(Pen pen, int x, int y, int width, int height) { graphics.DrawRectangle(pen, x, y, width, height); }

        internal void DrawRectangle(Pen pen, float x, float y, float width, float height) { graphics.DrawRectangle(pen, x, y, width, height); }

        internal void DrawRectangle(Pen pen, RectangleF rect) { graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height); }

        // Text.
        internal void DrawString(string text, Font font, Brush brush, PointF point) { graphics.DrawString(text, font, brush, point); }

        internal void DrawString(string text, Font font, Brush brush, PointF point, StringFormat format) { graphics.DrawString(text, font, brush, point, format); }

        internal void DrawStringAt(string text, Font font, Brush brush, float x, float y) { graphics.DrawString(text, font, brush, x, y); }

        internal void DrawStringWithFormat(string text, Font font, Brush brush, float x, float y, StringFormat format) { graphics.DrawString(text, font, brush, x, y, format); }

        internal void DrawString(string text, Font font, Brush brush, RectangleF layout) { graphics.DrawString(text, font, brush, layout); }

        internal void DrawString(string text, Font font, Brush brush, RectangleF layout, StringFormat format) { graphics.DrawString(text, font, brush, layout, format); }

        internal void DrawStringInBounds(string text, Font font, Brush brush, RectangleF layout, StringFormat format) { graphics.DrawString(text, font, brush, layout, format); }

        // Fills.
        internal void FillEllipse(Brush brush, float x, float y, float width, float height) { graphics.FillEllipse(brush, x, y, width, height); }

        internal void FillEllipse(Brush brush, RectangleF rect) { graphics.FillEllipse(brush, rect); }

        internal void FillPath(Brush brush, GraphicsPath path) { graphics.FillPath(brush, path); }

        internal void FillPie(Brush brush, float x, float y, float width, float height, float startAngle, float sweepAngle) { graphics.FillPie(brush, x, y, width, height, startAngle, sweepAngle); }

        internal void FillPolygon(Brush brush, PointF[] points) { graphics.FillPolygon(brush, points); }

        internal void FillRectangle(Brush brush, float x, float y, float width, float height) { graphics.FillRectangle(brush, x, y, width, height); }

        internal void FillRectangle(Brush brush, RectangleF rect) { graphics.FillRectangle(brush, rect); }

        // Measuring.
        internal SizeF MeasureText(string text, Font font) { return graphics.MeasureString(text, font); }

        internal SizeF MeasureString(string text, Font font) { return graphics.MeasureString(text, font); }

        internal SizeF MeasureString(string text, Font font, SizeF layoutArea) { return graphics.MeasureString(text, font, layoutArea); }

        internal SizeF MeasureStringAt(string text, Font font, PointF origin, StringFormat format) { return graphics.MeasureString(text, font, origin, format); }

        internal SizeF MeasureString(string text, Font font, PointF origin, StringFormat format) { return graphics.MeasureString(text, font, origin, format); }

        internal SizeF MeasureStringInArea(string text, Font font, SizeF layoutArea, StringFormat format) { return graphics.MeasureString(text, font, layoutArea, format); }

        internal SizeF MeasureString(string text, Font font, SizeF layoutArea, StringFormat format) { return graphics.MeasureString(text, font, layoutArea, format); }

        internal SizeF MeasureString(string text, Font font, int width, StringFormat format) { return graphics.MeasureString(text, font, width, format); }

        // State: clip, resolution, quality and transform.
        internal RectangleF GetClipBounds() { return graphics.ClipBounds; }

        internal void SetClip(RectangleF rect) { graphics.SetClip(rect); }

        internal void ResetClip() { graphics.ResetClip(); }

        internal float GetDpiX() { return graphics.DpiX; }

        internal SmoothingMode GetSmoothingMode() { return graphics.SmoothingMode; }

        // Shapes read the smoothing mode under these names before they set their own.
        internal SmoothingMode BeginDraw() { return graphics.SmoothingMode; }

        internal SmoothingMode BeginShape() { return graphics.SmoothingMode; }

        internal SmoothingMode Prepare() { return graphics.SmoothingMode; }

        internal SmoothingMode ResetState() { return graphics.SmoothingMode; }

        internal void SetSmoothingMode(SmoothingMode mode) { graphics.SmoothingMode = mode; }

        internal TextRenderingHint GetTextRenderingHint() { return graphics.TextRenderingHint; }

        internal void SetTextRenderingHint(TextRenderingHint hint) { graphics.TextRenderingHint = hint; }

        internal void ApplyTransform(Matrix matrix) { graphics.MultiplyTransform(matrix); }

        internal void MultiplyTransform(Matrix matrix) { graphics.MultiplyTransform(matrix); }

        internal void RotateTransform(float angle) { graphics.RotateTransform(angle); }

        internal void ScaleTransform(float sx, float sy) { graphics.ScaleTransform(sx, sy); }

        internal void TranslateTransform(float dx, float dy) { graphics.TranslateTransform(dx, dy); }

        internal void ResetTransform() { graphics.ResetTransform(); }

        internal GraphicsState SaveState() { return graphics.Save(); }

        internal void RestoreState(GraphicsState state) { graphics.Restore(state); }
    }
}
