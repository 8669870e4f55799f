using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace RenderTargets
{
    /// <summary>
    /// The drawing target that shapes and chart parts are built with and draw into.
    /// </summary>
    /// <remarks>
    /// Draws on the GDI+ graphics it holds (dso). The exporters that record a page set dso and the
    /// measurer themselves and override Render, which imethod_2 runs.
    /// </remarks>
    internal class RenderContext : System.IDisposable
    {
        protected internal Graphics dso;

        private TextMeasuringContexts.GraphicsContextBase measurer;

        protected internal RenderContext()
        {
        }

        /// <summary>
        /// The measurer wraps the same graphics, so text is measured where it is drawn.
        /// </summary>
        internal RenderContext(Graphics graphics)
        {
            dso = graphics;
            measurer = new GdiTextMeasure.TextMeasurer(graphics);
        }

        // The measurer of fonts and regions.
        internal TextMeasuringContexts.GraphicsContextBase imethod_0() { return measurer; }

        internal void imethod_1(TextMeasuringContexts.GraphicsContextBase value) { measurer = value; }

        internal TextMeasuringContexts.GraphicsContextBase GetSurface() { return measurer; }

        internal TextMeasuringContexts.GraphicsContextBase GetDevice() { return measurer; }

        internal TextMeasuringContexts.GraphicsContextBase GetFontMetrics() { return measurer; }

        internal TextMeasuringContexts.GraphicsContextBase GetMeasurer() { return measurer; }

        /// <summary>
        /// Runs the drawing job of the context.
        /// </summary>
        internal void imethod_2() { Render(); }

        /// <summary>
        /// A context that draws as it goes has nothing left to do here; exporters that record the
        /// page first override it.
        /// </summary>
        public virtual void Render()
        {
        }

        public virtual void Dispose()
        {
            if (dso != null)
            {
                dso.Dispose();
                dso = null;
            }
        }

        // Arcs, curves and ellipses.
        internal void imethod_4(Pen pen, RectangleF rect, float startAngle, float sweepAngle) { dso.DrawArc(pen, rect, startAngle, sweepAngle); }

        internal void DrawArc(Pen pen, RectangleF rect, float startAngle, float sweepAngle) { dso.DrawArc(pen, rect, startAngle, sweepAngle); }

        internal void imethod_5(Pen pen, float x, float y, float width, float height, float startAngle, float sweepAngle) { dso.DrawArc(pen, x, y, width, height, startAngle, sweepAngle); }

        internal void DrawArc(Pen pen, float x, float y, float width, float height, float startAngle, float sweepAngle) { dso.DrawArc(pen, x, y, width, height, startAngle, sweepAngle); }

        internal void imethod_6(Pen pen, PointF[] points) { dso.DrawCurve(pen, points); }

        internal void imethod_7(Pen pen, PointF[] points, float tension) { dso.DrawCurve(pen, points, tension); }

        internal void DrawCurve(Pen pen, PointF[] points, float tension) { dso.DrawCurve(pen, points, tension); }

        internal void DrawCurve(Pen pen, PointF[] points, int offset, int numberOfSegments, float tension) { dso.DrawCurve(pen, points, offset, numberOfSegments, tension); }

        internal void imethod_9(Pen pen, RectangleF rect) { dso.DrawEllipse(pen, rect); }

        internal void DrawEllipse(Pen pen, RectangleF rect) { dso.DrawEllipse(pen, rect); }

        internal void imethod_10(Pen pen, float x, float y, float width, float height) { dso.DrawEllipse(pen, x, y, width, height); }

        internal void DrawEllipse(Pen pen, float x, float y, float width, float height) { dso.DrawEllipse(pen, x, y, width, height); }

        internal void DrawImage(Image image, Rectangle rect) { dso.DrawImage(image, rect); }

        // Lines, paths, polygons and rectangles.
        internal void imethod_15(Pen pen, PointF pt1, PointF pt2) { dso.DrawLine(pen, pt1, pt2); }

        internal void DrawLine(Pen pen, PointF pt1, PointF pt2) { dso.DrawLine(pen, pt1, pt2); }

        internal void imethod_16(Pen pen, float x1, float y1, float x2, float y2) { dso.DrawLine(pen, x1, y1, x2, y2); }

        internal void DrawLine(Pen pen, float x1, float y1, float x2, float y2) { dso.DrawLine(pen, x1, y1, x2, y2); }

        internal void imethod_17(Pen pen, PointF[] points) { dso.DrawLines(pen, points); }

        internal void imethod_18(Pen pen, GraphicsPath path) { dso.DrawPath(pen, path); }

        internal void DrawPath(Pen pen, GraphicsPath path) { dso.DrawPath(pen, path); }

        internal void imethod_20(Pen pen, PointF[] points) { dso.DrawPolygon(pen, points); }

        internal void DrawPolygon(Pen pen, PointF[] points) { dso.DrawPolygon(pen, points); }

        internal void akt(Pen pen, int x, int y, int width, int height) { dso.DrawRectangle(pen, x, y, width, height); }

        internal void oOLN7wjFDi1(Pen pen, float x, float y, float width, float height) { dso.DrawRectangle(pen, x, y, width, height); }

        internal void DrawRectangle(Pen pen, float x, float y, float width, float height) { dso.DrawRectangle(pen, x, y, width, height); }

        internal void DrawRectangle(Pen pen, RectangleF rect) { dso.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height); }

        // Text.
        internal void lUVN7UTVRny(string text, Font font, Brush brush, PointF point) { dso.DrawString(text, font, brush, point); }

        internal void DrawString(string text, Font font, Brush brush, PointF point) { dso.DrawString(text, font, brush, point); }

        internal void aku(string text, Font font, Brush brush, PointF point, StringFormat format) { dso.DrawString(text, font, brush, point, format); }

        internal void DrawString(string text, Font font, Brush brush, PointF point, StringFormat format) { dso.DrawString(text, font, brush, point, format); }

        internal void DrawStringAt(string text, Font font, Brush brush, float x, float y) { dso.DrawString(text, font, brush, x, y); }

        internal void uGZNpNwgU4w(string text, Font font, Brush brush, float x, float y, StringFormat format) { dso.DrawString(text, font, brush, x, y, format); }

        internal void DrawStringWithFormat(string text, Font font, Brush brush, float x, float y, StringFormat format) { dso.DrawString(text, font, brush, x, y, format); }

        internal void LF4N7aPvS0o(string text, Font font, Brush brush, RectangleF layout) { dso.DrawString(text, font, brush, layout); }

        internal void xfhN7Rgmt6U(string text, Font font, Brush brush, RectangleF layout, StringFormat format) { dso.DrawString(text, font, brush, layout, format); }

        internal void DrawString(string text, Font font, Brush brush, RectangleF layout, StringFormat format) { dso.DrawString(text, font, brush, layout, format); }

        internal void DrawStringInBounds(string text, Font font, Brush brush, RectangleF layout, StringFormat format) { dso.DrawString(text, font, brush, layout, format); }

        // Fills.
        internal void akv(Brush brush, float x, float y, float width, float height) { dso.FillEllipse(brush, x, y, width, height); }

        internal void FillEllipse(Brush brush, float x, float y, float width, float height) { dso.FillEllipse(brush, x, y, width, height); }

        internal void dI7NpZHaHfF(Brush brush, RectangleF rect) { dso.FillEllipse(brush, rect); }

        internal void FillEllipse(Brush brush, RectangleF rect) { dso.FillEllipse(brush, rect); }

        internal void akw(Brush brush, GraphicsPath path) { dso.FillPath(brush, path); }

        internal void FillPath(Brush brush, GraphicsPath path) { dso.FillPath(brush, path); }

        internal void FillPie(Brush brush, float x, float y, float width, float height, float startAngle, float sweepAngle) { dso.FillPie(brush, x, y, width, height, startAngle, sweepAngle); }

        internal void l3wNpcTAgPN(Brush brush, PointF[] points) { dso.FillPolygon(brush, points); }

        internal void FillPolygon(Brush brush, PointF[] points) { dso.FillPolygon(brush, points); }

        internal void uSPNpmBXpKj(Brush brush, float x, float y, float width, float height) { dso.FillRectangle(brush, x, y, width, height); }

        internal void FillRectangle(Brush brush, float x, float y, float width, float height) { dso.FillRectangle(brush, x, y, width, height); }

        internal void rtLNpCCOeaZ(Brush brush, RectangleF rect) { dso.FillRectangle(brush, rect); }

        internal void FillRectangle(Brush brush, RectangleF rect) { dso.FillRectangle(brush, rect); }

        // Measuring.
        internal SizeF uwfNp7CO0fZ(string text, Font font) { return dso.MeasureString(text, font); }

        internal SizeF MeasureText(string text, Font font) { return dso.MeasureString(text, font); }

        internal SizeF MeasureString(string text, Font font) { return dso.MeasureString(text, font); }

        internal SizeF dQGNppblejO(string text, Font font, SizeF layoutArea) { return dso.MeasureString(text, font, layoutArea); }

        internal SizeF EstNpI8dEPI(string text, Font font, PointF origin, StringFormat format) { return dso.MeasureString(text, font, origin, format); }

        internal SizeF MeasureStringAt(string text, Font font, PointF origin, StringFormat format) { return dso.MeasureString(text, font, origin, format); }

        internal SizeF MeasureString(string text, Font font, PointF origin, StringFormat format) { return dso.MeasureString(text, font, origin, format); }

        internal SizeF lVONpvC9PX2(string text, Font font, SizeF layoutArea, StringFormat format) { return dso.MeasureString(text, font, layoutArea, format); }

        internal SizeF MeasureStringInArea(string text, Font font, SizeF layoutArea, StringFormat format) { return dso.MeasureString(text, font, layoutArea, format); }

        internal SizeF MeasureString(string text, Font font, SizeF layoutArea, StringFormat format) { return dso.MeasureString(text, font, layoutArea, format); }

        internal SizeF rHENpF7mgiU(string text, Font font, int width, StringFormat format) { return dso.MeasureString(text, font, width, format); }

        internal SizeF MeasureString(string text, Font font, int width, StringFormat format) { return dso.MeasureString(text, font, width, format); }

        // State: clip, resolution, quality and transform.
        internal RectangleF imethod_50() { return dso.ClipBounds; }

        internal void aky(RectangleF rect) { dso.SetClip(rect); }

        internal void SetClip(RectangleF rect) { dso.SetClip(rect); }

        internal void ResetClip() { dso.ResetClip(); }

        internal float imethod_51() { return dso.DpiX; }

        internal SmoothingMode imethod_54() { return dso.SmoothingMode; }

        internal SmoothingMode GetSmoothingMode() { return dso.SmoothingMode; }

        // Shapes read the smoothing mode under these names before they set their own.
        internal SmoothingMode BeginDraw() { return dso.SmoothingMode; }

        internal SmoothingMode BeginShape() { return dso.SmoothingMode; }

        internal SmoothingMode Prepare() { return dso.SmoothingMode; }

        internal SmoothingMode ResetState() { return dso.SmoothingMode; }

        internal void imethod_55(SmoothingMode mode) { dso.SmoothingMode = mode; }

        internal void SetSmoothingMode(SmoothingMode mode) { dso.SmoothingMode = mode; }

        internal TextRenderingHint imethod_56() { return dso.TextRenderingHint; }

        internal TextRenderingHint GetTextRenderingHint() { return dso.TextRenderingHint; }

        internal void imethod_57(TextRenderingHint hint) { dso.TextRenderingHint = hint; }

        internal void SetTextRenderingHint(TextRenderingHint hint) { dso.TextRenderingHint = hint; }

        internal void imethod_58(Matrix matrix) { dso.MultiplyTransform(matrix); }

        internal void ApplyTransform(Matrix matrix) { dso.MultiplyTransform(matrix); }

        internal void MultiplyTransform(Matrix matrix) { dso.MultiplyTransform(matrix); }

        internal void akx(float angle) { dso.RotateTransform(angle); }

        internal void RotateTransform(float angle) { dso.RotateTransform(angle); }

        internal void ScaleTransform(float sx, float sy) { dso.ScaleTransform(sx, sy); }

        internal void k4TNp4JveKJ(float dx, float dy) { dso.TranslateTransform(dx, dy); }

        internal void TranslateTransform(float dx, float dy) { dso.TranslateTransform(dx, dy); }

        internal void SYaNp2Vk9jc() { dso.ResetTransform(); }

        internal void ResetTransform() { dso.ResetTransform(); }

        internal GraphicsState dGBNptFJebT() { return dso.Save(); }

        internal GraphicsState SaveState() { return dso.Save(); }

        internal void UuCNp3DMWBh(GraphicsState state) { dso.Restore(state); }

        internal void RestoreState(GraphicsState state) { dso.Restore(state); }
    }
}
