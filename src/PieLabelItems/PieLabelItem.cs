using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ColorShading;
using SeriesColors;
using SeriesColorStyles;
using PieSliceStyles;
using ChartDataPoints;

namespace PieLabelItems
{
    /// <summary>
    /// One slice of a pie as the label layout places it.
    /// </summary>
    /// <remarks>
    /// The top face is the wedge of the ellipse (x, y, width, height) from startAngle over angle
    /// degrees (GDI+ angles: clockwise from the positive x axis); the bottom face is the same
    /// wedge moved down by the depth z, and the sides join the two.
    /// </remarks>
    internal class PieLabelItem : IDisposable
    {
        private float x;

        private float y;

        private float width;

        private float height;

        private float depth;

        private float startAngle;

        private float sweepAngle;

        private Color color;

        private SliceStyle sliceStyle;

        private ColorStyle edgeStyle;

        private float labelOffset;

        private DataPoint point;

        private string text = "";

        private SolidBrush topBrush;

        private SolidBrush sideBrush;

        private Pen edgePen;

        internal PieLabelItem(float x, float y, float width, float height, float z, float startAngle, float angle, Color color, SliceStyle sliceStyle, ColorStyle colorStyle, float labelOffset)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
            this.depth = z;
            this.startAngle = startAngle;
            this.sweepAngle = angle;
            this.color = color;
            this.sliceStyle = sliceStyle;
            this.edgeStyle = colorStyle;
            this.labelOffset = labelOffset;
        }

        /// <summary>
        /// The same slice, for a data point.
        /// </summary>
        internal PieLabelItem(float x, float y, float width, float height, float z, float startAngle, float angle, Color color, SliceStyle sliceStyle, ColorStyle colorStyle, float labelOffset, DataPoint point)
            : this(x, y, width, height, z, startAngle, angle, color, sliceStyle, colorStyle, labelOffset)
        {
            this.point = point;
        }

        /// <summary>Start angle of the slice in degrees.</summary>
        internal float method_0() { return startAngle; }

        /// <summary>Sweep of the slice in degrees.</summary>
        internal float method_1() { return sweepAngle; }

        /// <summary>End angle of the slice: start plus sweep, not wrapped.</summary>
        internal float method_2() { return startAngle + sweepAngle; }

        /// <summary>The ellipse of the pie's top face.</summary>
        internal RectangleF method_3() { return new RectangleF(x, y, width, height); }

        /// <summary>Depth (thickness) of the slice.</summary>
        internal float method_4() { return depth; }

        internal float GetThickness() { return depth; }

        /// <summary>The data point the slice shows, or null.</summary>
        internal DataPoint method_14() { return point; }

        internal DataPoint GetDataPoint() { return point; }

        internal void method_15(DataPoint value) { point = value; }

        /// <summary>The label text of the slice.</summary>
        internal string Yo1mpOr6L() { return text; }

        internal string GetOutline() { return text; }

        internal void ndO3RvmZq(string value) { text = value ?? ""; }

        /// <summary>
        /// Moves and resizes the slice: the top face's ellipse and the depth.
        /// </summary>
        internal void WpWulqm0v(float x, float y, float width, float height, float z)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
            this.depth = z;
        }

        /// <summary>
        /// The bounds of the slice's wedge, top and bottom faces together.
        /// </summary>
        internal RectangleF X3q4Qk1Ab()
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                AddWedge(path, 0f);
                AddWedge(path, depth);
                return path.GetBounds();
            }
        }

        /// <summary>
        /// The point at the slice's middle angle, at the given share of the ellipse's width and
        /// height from the centre (0.5 = on the rim, 0.25 = half way), pushed out by the label
        /// offset; average gets that middle angle in 0..360.
        /// </summary>
        internal PointF GetLabelAnchor(float fraction, out float average)
        {
            return GetLabelAnchor(fraction, 0f, out average);
        }

        /// <summary>
        /// As GetLabelAnchor above, with the share grown by an offset on the 0..4000 scale of the ellipse's
        /// size (the manual label offset of the data label).
        /// </summary>
        internal PointF GetLabelAnchor(float fraction, float offset, out float average)
        {
            average = (startAngle + sweepAngle / 2f) % 360f;
            if (average < 0f)
            {
                average += 360f;
            }
            float share = fraction + offset / 4000f;
            PointF rim = GetRimPoint(average, 0f);
            float cx = x + width / 2f;
            float cy = y + height / 2f;
            double angle = average * Math.PI / 180.0;
            return new PointF(
                cx + (rim.X - cx) * share * 2f + (float)(labelOffset * Math.Cos(angle)),
                cy + (rim.Y - cy) * share * 2f + (float)(labelOffset * Math.Sin(angle)));
        }

        /// <summary>
        /// Splits the slice at an angle into the part before and the part after it; where the
        /// angle is not inside the slice, the second part has no sweep.
        /// </summary>
        internal PieLabelItem[] Cf9ZKVHor(float angle)
        {
            float split = angle % 360f;
            if (split < 0f)
            {
                split += 360f;
            }
            while (split < startAngle)
            {
                split += 360f;
            }
            float first = Math.Min(split - startAngle, sweepAngle);
            PieLabelItem before = Copy(startAngle, first);
            PieLabelItem after = Copy((startAngle + first) % 360f, sweepAngle - first);
            return new PieLabelItem[] { before, after };
        }

        /// <summary>
        /// Draws the bottom face.
        /// </summary>
        internal void LjCM253OP(RenderTargets.RenderContext g)
        {
            if (sweepAngle <= 0f || depth <= 0f)
            {
                return;
            }
            using (GraphicsPath path = new GraphicsPath())
            {
                AddWedge(path, depth);
                g.FillPath(GetSideBrush(), path);
                g.DrawPath(GetEdgePen(), path);
            }
        }

        /// <summary>
        /// Draws the sides that face the viewer: the cut faces at the start and end angles and the
        /// part of the rim that lies in the lower half (0..180 degrees).
        /// </summary>
        internal void cvp(RenderTargets.RenderContext g)
        {
            if (sweepAngle <= 0f || depth <= 0f)
            {
                return;
            }
            double start = startAngle * Math.PI / 180.0;
            double end = (startAngle + sweepAngle) * Math.PI / 180.0;
            if (Math.Cos(start) < 0)
            {
                DrawCutFace(g, startAngle);
            }
            if (Math.Cos(end) > 0)
            {
                DrawCutFace(g, startAngle + sweepAngle);
            }
            float from = startAngle;
            float to = startAngle + sweepAngle;
            for (float turn = 0f; turn <= 360f; turn += 360f)
            {
                float a = Math.Max(from, turn);
                float b = Math.Min(to, turn + 180f);
                if (b > a)
                {
                    using (GraphicsPath path = new GraphicsPath())
                    {
                        RectangleF top = method_3();
                        RectangleF bottom = new RectangleF(x, y + depth, width, height);
                        path.AddArc(top, a % 360f, b - a);
                        path.AddArc(bottom, b % 360f, a - b);
                        path.CloseFigure();
                        g.FillPath(GetSideBrush(), path);
                        g.DrawPath(GetEdgePen(), path);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the top face.
        /// </summary>
        internal void YinAMaqjP(RenderTargets.RenderContext g)
        {
            if (sweepAngle <= 0f)
            {
                return;
            }
            using (GraphicsPath path = new GraphicsPath())
            {
                AddWedge(path, 0f);
                if (topBrush == null)
                {
                    topBrush = new SolidBrush(color);
                }
                g.FillPath(topBrush, path);
                g.DrawPath(GetEdgePen(), path);
            }
        }

        public void Dispose()
        {
            if (topBrush != null)
            {
                topBrush.Dispose();
                topBrush = null;
            }
            if (sideBrush != null)
            {
                sideBrush.Dispose();
                sideBrush = null;
            }
            if (edgePen != null)
            {
                edgePen.Dispose();
                edgePen = null;
            }
        }

        private PieLabelItem Copy(float start, float sweep)
        {
            PieLabelItem copy = new PieLabelItem(x, y, width, height, depth, start, sweep, color, sliceStyle, edgeStyle, labelOffset, point);
            copy.text = text;
            return copy;
        }

        private void AddWedge(GraphicsPath path, float down)
        {
            if (width <= 0f || height <= 0f)
            {
                return;
            }
            if (sweepAngle <= 0f)
            {
                PointF centre = new PointF(x + width / 2f, y + height / 2f + down);
                path.AddLine(centre, GetRimPoint(startAngle, down));
                return;
            }
            path.AddPie(x, y + down, width, height, startAngle, sweepAngle);
        }

        /// <summary>
        /// The point where the ray at the given angle from the centre meets the ellipse, moved down
        /// by down.
        /// </summary>
        private PointF GetRimPoint(float angle, float down)
        {
            double a = width / 2.0;
            double b = height / 2.0;
            double t = angle * Math.PI / 180.0;
            double cos = Math.Cos(t);
            double sin = Math.Sin(t);
            double divisor = Math.Sqrt(b * cos * b * cos + a * sin * a * sin);
            double r = divisor == 0 ? 0 : a * b / divisor;
            return new PointF((float)(x + a + r * cos), (float)(y + b + r * sin + down));
        }

        private void DrawCutFace(RenderTargets.RenderContext g, float angle)
        {
            PointF centreTop = new PointF(x + width / 2f, y + height / 2f);
            PointF centreBottom = new PointF(centreTop.X, centreTop.Y + depth);
            PointF rimTop = GetRimPoint(angle, 0f);
            PointF rimBottom = GetRimPoint(angle, depth);
            PointF[] face = new PointF[] { centreTop, rimTop, rimBottom, centreBottom };
            g.FillPolygon(GetSideBrush(), face);
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddPolygon(face);
                g.DrawPath(GetEdgePen(), path);
            }
        }

        private Brush GetSideBrush()
        {
            if (sideBrush == null)
            {
                sideBrush = new SolidBrush(ColorShader.Shade(color, -ColorShader.SmallShadeFactor));
            }
            return sideBrush;
        }

        private Pen GetEdgePen()
        {
            if (edgePen == null)
            {
                edgePen = new Pen(SeriesColorResolver.ResolveColor(edgeStyle, color));
            }
            return edgePen;
        }
    }
}
