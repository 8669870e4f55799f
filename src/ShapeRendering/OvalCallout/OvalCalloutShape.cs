namespace ShapeRendering.OvalCallout
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using ShapeRendering.Frame;
    using ShapeRendering.Wave;
    using Styling4;
    using ShapeDrawing;
    using ChartGraphics;
    using RenderTargets;
    using Adjustments;
    using App.Geometry;
    using App.Geometry.Guides;
    using App.Geometry.Points;
    using System;

    internal class OvalCalloutShape : EngineCore.ShapeBase
    {
        private static readonly Point[] vertices;
        private static readonly ushort[] segments;
        private static readonly Point[] connectionSites;
        private static readonly GeometryGuide[] guides;
        private int[] adjustValues;
        private static readonly PointPair[] textRects;
        
        internal OvalCalloutShape(RenderContext context, float x, float y, ShapeStyle style)
            : base(context, x, y, style)
        {
            // Default adjustments in the 21600-unit shape space; Draw falls back to the same pair.
            adjustValues = new int[] { 1350, 25920 };
        }

        internal override void Draw()
        {
            if (Resources2.FeatureFlags.iew(11924)) return;
            int left = (int)RenderContext.GetLeft();
            int top = (int)RenderContext.GetTop();
            int width = (int)RenderContext.GetWidth();
            int height = (int)RenderContext.GetHeight();
            RectangleF bounds = new RectangleF(left, top, width, height);
            Canvas.GetSmoothingMode();
            Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
            int adjustX = 0;
            int adjustY = 0;
            // Adjustment ids 327 and 328 set the two values. With one entry, the missing value
            // takes its default. With two entries, only the id pairings tested below are
            // recognised. Any other count, and any unrecognised id or pairing, leaves adjustX and
            // adjustY at zero or at the defaults as the branch assigns them.
            if (RenderContext.ShapeAdjustments.Values.Count > 0)
            {
                switch (RenderContext.ShapeAdjustments.Values.Count)
                {
                    default:
                        adjustX = 1350;
                        adjustY = 25920;
                        break;
                    case 1:
                        if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327)
                        {
                            adjustX = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue());
                            adjustY = 25920;
                        }
                        else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 328)
                        {
                            adjustX = 1350;
                            adjustY = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue());
                        }
                        break;
                    case 2:
                        if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327 &&
                            ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 328)
                        {
                            adjustX = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue());
                            adjustY = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue());
                        }
                        else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327 &&
                            ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 329)
                        {
                            adjustX = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue());
                            adjustY = 25920;
                        }
                        else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 328 &&
                            ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 329)
                        {
                            adjustX = 1350;
                            adjustY = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue());
                        }
                        break;
                }

                // The stored values are replaced only when at least one adjustment is present.
                // With none, the constructor defaults remain in place, while the local adjustX and
                // adjustY stay zero.
                adjustValues = new int[] { adjustX, adjustY };
            }

            // The values are scaled from 21600 units to pixels. For example, 1350 on a
            // 200-pixel-wide box gives 12.5.
            float tailX = Math.Abs(bounds.Width * (adjustX / 21600.0f));
            float tailY = Math.Abs(bounds.Height * (adjustY / 21600.0f));

            Pen pen = GraphicsHelper.CreateDashedPen(RenderContext.GetLine());
            // When both adjustments are positive and fall inside the box, a plain framed and
            // filled rectangle is drawn instead of the callout. With no adjustments both locals
            // are zero, so the callout path is always taken.
            if (adjustX > 0 && adjustY > 0 && tailX <= bounds.Width && tailY <= bounds.Height)
            {
                if (!RenderContext.GetLine().IsNone()) Canvas.DrawEllipse(pen, bounds);
                if (!RenderContext.GetFill().IsUnfilled())
                {
                    GraphicsPath path = new GraphicsPath();
                    path.AddRectangle(bounds);
                    Brush brush = GraphicsHelper.CreatePathBrush(RenderContext.GetFill(), path);
                    Canvas.FillEllipse(brush, bounds);
                }

                DrawLabel();
                return;
            }

            ShapeProgram program = new ShapeProgram(vertices, segments, guides, adjustValues, textRects, 21600, 21600, int.MinValue, int.MinValue, connectionSites);
            // A flagged fill colour is forced to white before the fill settings are passed to the
            // renderer.
            if (RenderContext.GetFill().IsColorless()) RenderContext.GetFill().SetFillColor(Color.White);
            // The geometry tables, the adjustments and the 21600 coordinate space are interpreted
            // by ShapeRenderer as a wedge-ellipse callout.
            ShapeRenderer renderer = new ShapeRenderer(ShapeTypes.ShapeKind.WedgeEllipseCallout, left, top, width, height, RenderContext.GetLine().GetColor(), RenderContext.GetLine().GetWidth(),
                RenderContext.GetFill().GetFillColor(), program);
            renderer.SetTransform(RenderContext.GetRotation());
            renderer.pgyvkqntG(Canvas, RenderContext, bounds);
            DrawLabel();
        }

        internal override void DrawLabel()
        {
            // The label is drawn only when this flag is set. Otherwise this override draws
            // nothing.
            if (Resources2.FeatureFlags.iew(11928))
            {
                Canvas.ResetTransform();
                // The text box is moved right and down by a quarter of the shape's size, while
                // keeping its full size.
                RectangleF textBounds = new RectangleF(RenderContext.GetBounds().X + RenderContext.GetBounds().Width / 4, RenderContext.GetBounds().Y + RenderContext.GetBounds().Height / 4, RenderContext.GetBounds().Width, RenderContext.GetBounds().Height);
                // Shrinking by half the pen width on each side keeps the text off the stroked
                // outline, but only when the outline is drawn.
                if (!RenderContext.GetLine().IsNone()) textBounds.Inflate(-(RenderContext.GetLine().GetWidth() / 2f), -(RenderContext.GetLine().GetWidth() / 2f));
                float indent = GraphicsHelper.GetQuarterFontSize(RenderContext.GetFont());
                // Left alignments are shifted right by the indent. Right alignments are narrowed
                // by it, so their right edge moves inward. Other alignments are left unchanged.
                switch (RenderContext.GetHorizontalAlignment())
                {
                    case ShapeKind.LabelAlignment.Left:
                    case ShapeKind.LabelAlignment.DistributedLeft:
                        textBounds.X += indent;
                        break;

                    case ShapeKind.LabelAlignment.Right:
                    case ShapeKind.LabelAlignment.DistributedRight:
                        textBounds.Width -= indent;
                        break;
                }
                // A per-shape text offset is applied after the alignment indent.
                textBounds.X += RenderContext.GetTextMargins().GetLeft();
                textBounds.Y += RenderContext.GetTextMargins().GetTop();
                GraphicsHelper.DrawLabel(Canvas, RenderContext, textBounds, RenderContext.GetText(), RenderContext.GetTextDirection(),
                    RenderContext.GetFont(), RenderContext.GetTextColor(), RenderContext.GetHorizontalAlignment(), RenderContext.GetVerticalAlignment());
            }
        }
        static OvalCalloutShape()
        {
            if (Resources2.FeatureFlags.iew(11932)) return;
            // Vertex coordinates at int.MinValue and just above it are not literal points. They
            // occupy positions that ShapeRenderer reads from the program tables.
            vertices = new Point[] { new Point(0, 0), new Point(21600, 21600), new Point(int.MinValue, -2147483647), new Point(-2147483646, -2147483645), new Point(-2147483644, -2147483643) };
            segments = new ushort[] { 0xB504, 1, 0x6000, 0x8000 };
            // The eight real connection sites sit around an ellipse inscribed in the 21600 square,
            // at its quarter points and at about 3160 in from each corner on the diagonals.
            connectionSites = new Point[] { new Point(10800, 0), new Point(3160, 3160), new Point(0, 10800), new Point(3160, 18440), new Point(10800, 21600), new Point(18440, 18440), new Point(21600, 10800), new Point(18440, 3160), new Point(-2147483644, -2147483643) };
            guides = new GeometryGuide[] { new GeometryGuide(16384, 10800, 1030, 0), new GeometryGuide(16384, 10800, 1031, 0), new GeometryGuide(16384, 10800, 1032, 0), new GeometryGuide(16384, 10800, 1033, 0), new GeometryGuide(8192, 327, 0, 0), new GeometryGuide(8192, 328, 0, 0), new GeometryGuide(0x4009, 10800, 1034, 0), new GeometryGuide(0x400A, 10800, 1034, 0), new GeometryGuide(0x4009, 10800, 1035, 0), new GeometryGuide(0x400A, 10800, 1035, 0), new GeometryGuide(0x200E, 1036, 0, 11), new GeometryGuide(0x200E, 1036, 11, 0), new GeometryGuide(0x6008, 1038, 1037, 0), new GeometryGuide(8192, 327, 0, 10800), new GeometryGuide(8192, 328, 0, 10800) };
            // Text is placed in the 3200 to 18400 square, inside the ellipse.
            textRects = new PointPair[] { new PointPair(new Point(3200, 3200), new Point(18400, 18400)) };
        }
    }
}
