/*
 * Draws a vector shape described by a ShapeProgram onto a render context, scaling its path-space
 * coordinates into the pixel box given at construction. Points and the path size can be literal
 * numbers or formula references. EvaluateFormula resolves these against a private copy of the
 * adjustment values and then corrects them for the box's aspect ratio. Draw resolves the points,
 * rescales arc shapes with NormalizeArc and maps the points through a scale-then-translate matrix.
 * It then calls BuildNextPath until it returns null; each call decodes commands into one
 * GraphicsPath with its fill and line modes and advances a Span to where the next call resumes.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using App.Geometry;
using App.Geometry.Support;

namespace ShapeDrawing
{
    internal class ShapeRenderer
    {
        /// <summary>
        /// Adjustment values passed to every formula evaluation and read by NormalizeArc through
        /// AdjustmentValues. Null when no ShapeInfo or no Flags was given.
        /// </summary>
        internal int[] Adjustments;

        private ShapeProgram shapeInfo;

        private int left;

        private int top;

        private int width;

        private int height;

        private ShapeTypes.ShapeKind shapeType;

        /// <summary>
        /// An empty color means no outline is drawn. Otherwise this color and lineWidth build the
        /// flat-capped pen that Draw uses for paths whose line mode is Flat.
        /// </summary>
        private Color lineColor;

        private float lineWidth;

        /// <summary>
        /// Only checked for being empty: when it is empty, no path is filled. The brush itself
        /// comes from the style's fill, not from this color.
        /// </summary>
        private Color fillColor;

        private bool flipHorizontal;

        private bool flipVertical;

        private float rotation;

        internal ShapeRenderer(ShapeTypes.ShapeKind shapeType, int left, int top, int width, int height, Color lineColor, float lineWidth, Color fillColor, ShapeProgram shapeInfo)
        {
            this.left = left;
            this.top = top;
            this.width = width;
            this.height = height;
            this.shapeType = shapeType;
            this.lineColor = lineColor;
            this.lineWidth = lineWidth;
            this.fillColor = fillColor;
            this.shapeInfo = shapeInfo;
            if (this.shapeInfo != null && (shapeInfo.Flags != null))
            {
                // Clone makes a separate array of the same ints, so changing Adjustments leaves
                // shapeInfo.Flags as it was.
                this.Adjustments = (int[])shapeInfo.Flags.Clone();
            }
        }

        /// <summary>
        /// Bounds handed in as floats; they hold whole pixels.
        /// </summary>
        internal ShapeRenderer(ShapeTypes.ShapeKind shapeType, float left, float top, float width, float height, Color lineColor, float lineWidth, Color fillColor, ShapeProgram shapeInfo)
            : this(shapeType, (int)left, (int)top, (int)width, (int)height, lineColor, lineWidth, fillColor, shapeInfo)
        {
        }

        internal ShapeProgram ShapeInfo
        {
            get
            {
                return this.shapeInfo;
            }
        }

        /// <summary>
        /// Size of the path's own coordinate space along x, which Draw divides into the pixel
        /// width. A stored value below -1073741824 is a formula reference whose low 16 bits, read
        /// as a short, give the formula index. For example, -2147483646 has low bits 2 and
        /// evaluates formula 2. Any other value is used as it is.
        /// </summary>
        private int PathWidth
        {
            get
            {
                int value = this.ShapeInfo.Width;
                if (value < 0 && value < -1073741824)
                {
                    return (int)this.EvaluateFormula((short)(value & 65535), this.Width, this.Height);
                }
                return value;
            }
        }

        /// <summary>
        /// Same rule as PathWidth for the vertical size; formula results here are also computed
        /// against the shape's pixel width and height.
        /// </summary>
        private int PathHeight
        {
            get
            {
                int value = this.ShapeInfo.Height;
                if (value < 0 && value < -1073741824)
                {
                    return (int)this.EvaluateFormula((short)(value & 65535), this.Width, this.Height);
                }
                return value;
            }
        }

        /// <summary>
        /// Builds a float copy of the program's points, applying the PathWidth rule to X and Y
        /// separately, so one point can mix a literal coordinate with a formula result. The results
        /// are still in path space; Draw maps them to pixels afterwards.
        /// </summary>
        private PointF[] ResolvePoints()
        {
            Point[] sourcePoints = this.ShapeInfo.Points;
            PointF[] array = new PointF[sourcePoints.Length];
            float shapeWidth = (float)this.Width;
            float shapeHeight = this.Height;
            for (int i = 0; i < sourcePoints.Length; i++)
            {
                Point point = sourcePoints[i];
                array[i] = new PointF((!(point.X < 0 && point.X < -1073741824)) ? ((float)point.X) : this.EvaluateFormula((short)(point.X & 65535), shapeWidth, shapeHeight), (!(point.Y < 0 && point.Y < -1073741824)) ? ((float)point.Y) : this.EvaluateFormula((short)(point.Y & 65535), shapeWidth, shapeHeight));
            }
            return array;
        }

        /// <summary>
        /// Has ShapeInfo evaluate the formula with the adjustment values, then corrects the result
        /// using the bits Evaluate leaves in scaleFlags. When the box is wider than tall, only bits
        /// 1 and 2 count and ratio = height / width. Otherwise only bits 4 and 8 count and ratio =
        /// width / height, so a square box leaves every value unchanged.
        /// </summary>
        private float EvaluateFormula(short index, float shapeWidth, float shapeHeight)
        {
            byte scaleFlags = 0;
            float value = (float)this.ShapeInfo.Evaluate(index, this.Adjustments, ref scaleFlags);
            if (shapeWidth > shapeHeight)
            {
                float ratio = shapeHeight / shapeWidth;
                if ((scaleFlags & 1) != 0)
                {
                    if ((scaleFlags & 2) == 0)
                    {
                        value *= ratio;
                    }
                    else
                    {
                        // Both bits set: the distance from 10800 is scaled instead. With width
                        // 200, height 100 and value 4000, this gives (4000 - 10800) * 0.5 + 10800
                        // = 7400.
                        value = (value - 10800f) * ratio + 10800f;
                    }
                }
                else if ((scaleFlags & 2) != 0)
                {
                    // Only bit 2 set: the distance from PathWidth is scaled. With PathWidth 21600
                    // and the same box, 4000 becomes 21600 - 17600 * 0.5 = 12800.
                    value = this.PathWidth - (this.PathWidth - value) * ratio;
                }
            }
            else
            {
                float ratio2 = shapeWidth / shapeHeight;
                if ((scaleFlags & 4) != 0)
                {
                    if ((scaleFlags & 8) == 0)
                    {
                        value *= ratio2;
                    }
                    else
                    {
                        value = (value - 10800f) * ratio2 + 10800f;
                    }
                }
                else if ((scaleFlags & 8) != 0)
                {
                    // Vertical counterpart of the bit-2 case, measured from PathHeight.
                    value = this.PathHeight - (this.PathHeight - value) * ratio2;
                }
            }
            return value;
        }

        /// <summary>
        /// Decodes commands from span.Start onward, taking points from span.End onward, and returns
        /// one GraphicsPath once an end command follows something drawn. span is left just past
        /// that path, so repeated calls walk the whole program; null means nothing is left. Each
        /// ushort holds its operation in the top four bits and a count or flags below them. With no
        /// segments at all, the points form one closed polygon, returned only on the first call.
        /// </summary>
        private GraphicsPath BuildNextPath(ref Span span, ushort[] segments, PointF[] points, out Span.PathFillMode fillMode, out Span.PathLineMode lineMode, out bool altFill, out bool paintFlag)
        {
            fillMode = Span.PathFillMode.Normal;
            lineMode = Span.PathLineMode.Stroke;
            altFill = false;
            paintFlag = true;
            if (segments != null && segments.Length != 0)
            {
                GraphicsPath graphicsPath = new GraphicsPath();
                int segmentIndex = span.Start;
                bool pendingMove = false;
                bool anyClosed = false;
                bool figureClosed = false;
                bool noFill = false;
                bool noStroke = false;
                int pointIndex;
                int figureStart;
                // pointIndex is the next point to reach, with points[pointIndex - 1] as the pen
                // position. nextPointIndex is where the current command should leave pointIndex,
                // and figureStart is the point the current figure began at.
                int nextPointIndex = figureStart = (pointIndex = span.End);
                while (segmentIndex < segments.Length)
                {
                    try
                    {
                        ushort command = segments[segmentIndex++];
                        switch (command >> 12)
                        {
                            // Straight lines, with the count in the low 12 bits. The first drawing
                            // after a move, or on an empty path, takes one extra point as its
                            // start. For example, from span.End 0 with count 2, pointIndex becomes
                            // 1, lines run 0-1 and 1-2, and the next point is 3.
                            case 0:
                                {
                                    int count = (int)(command & 4095);
                                    if (pendingMove || graphicsPath.PointCount == 0)
                                    {
                                        pointIndex++;
                                    }
                                    pendingMove = false;
                                    nextPointIndex = pointIndex + count;
                                    for (int k = 0; k < count; k++)
                                    {
                                        graphicsPath.AddLine(points[pointIndex - 1], points[pointIndex]);
                                        pointIndex++;
                                    }
                                    break;
                                }
                            // Cubic Beziers, three points each after the shared starting point.
                            case 2:
                                {
                                    int count = (int)(command & 4095);
                                    if (pendingMove || graphicsPath.PointCount == 0)
                                    {
                                        pointIndex++;
                                    }
                                    pendingMove = false;
                                    nextPointIndex = pointIndex + count * 3;
                                    for (int k = 0; k < count; k++)
                                    {
                                        graphicsPath.AddBezier(points[pointIndex - 1], points[pointIndex], points[pointIndex + 1], points[pointIndex + 2]);
                                        pointIndex += 3;
                                    }
                                    break;
                                }
                            // Move. A second move with no drawing between the two steps past the
                            // point the first move left unused.
                            case 4:
                                if (pendingMove)
                                {
                                    nextPointIndex++;
                                }
                                graphicsPath.StartFigure();
                                anyClosed |= figureClosed;
                                figureClosed = false;
                                figureStart = pointIndex;
                                pendingMove = true;
                                break;
                            // anyClosed is set only once the path has points, because it later
                            // decides whether a path left without an end command is filled.
                            case 6:
                                graphicsPath.CloseFigure();
                                figureClosed = true;
                                if (graphicsPath.PointCount > 0)
                                {
                                    anyClosed = true;
                                }
                                break;
                            // End of a path. On an empty path it is ignored and decoding goes on.
                            // Otherwise a figure whose last point equals its first point is closed
                            // even without a close command.
                            case 8:
                                if (graphicsPath.PointCount != 0)
                                {
                                    if (!figureClosed && graphicsPath.PointCount > 1 && graphicsPath.PathPoints[graphicsPath.PointCount - 1] == points[figureStart])
                                    {
                                        figureClosed = true;
                                        graphicsPath.CloseFigure();
                                    }
                                    anyClosed |= figureClosed;
                                    // The low four bits pick the fill mode unless a kind-10 escape
                                    // earlier in this call turned fill off. Value 4 is the only
                                    // one that also sets altFill.
                                    if (!noFill)
                                    {
                                        switch ((int)(command & 15))
                                        {
                                            case 1:
                                                fillMode = Span.PathFillMode.DarkenLess;
                                                break;
                                            case 2:
                                                fillMode = Span.PathFillMode.Lighten;
                                                break;
                                            case 3:
                                                fillMode = Span.PathFillMode.None;
                                                break;
                                            case 4:
                                                fillMode = Span.PathFillMode.Normal;
                                                altFill = true;
                                                break;
                                            case 5:
                                                fillMode = Span.PathFillMode.Darken;
                                                break;
                                            case 6:
                                                fillMode = Span.PathFillMode.LightenLess;
                                                break;
                                            default:
                                                fillMode = Span.PathFillMode.Normal;
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        fillMode = Span.PathFillMode.None;
                                    }
                                    // Bit 16 or a kind-11 escape turns the outline off; otherwise
                                    // bit 32 picks Flat over Stroke. Bit 256 clears paintFlag.
                                    if ((command & 16) == 0 && !noStroke)
                                    {
                                        lineMode = (((command & 32) != 0) ? Span.PathLineMode.Flat : Span.PathLineMode.Stroke);
                                    }
                                    else
                                    {
                                        lineMode = Span.PathLineMode.None;
                                    }
                                    paintFlag = ((command & 256) == 0);
                                    // Saving both positions lets the next call resume right after
                                    // this end command.
                                    span.End = nextPointIndex;
                                    span.Start = segmentIndex;
                                    return graphicsPath;
                                }
                                break;
                            // Escape commands, with the count in the low 8 bits and the kind in
                            // bits 8 to 11.
                            case 10:
                            case 11:
                                {
                                    int count = (int)(command & 255);
                                    byte kind = (byte)((command & 3840) >> 8);
                                    switch (kind)
                                    {
                                        // Kinds 3 to 5. A count of 2 adds a whole ellipse over the
                                        // box between the two points, and a multiple of 4 adds one
                                        // arc per four points. Any other count throws inside the
                                        // try, so the loop's handler drops the command and
                                        // pointIndex jumps to nextPointIndex.
                                        case 3:
                                        case 4:
                                        case 5:
                                            if (count != 0)
                                            {
                                                nextPointIndex = pointIndex + count;
                                                if (count == 2)
                                                {
                                                    // A pending move point is consumed and added to the
                                                    // path as a zero-length line. Unlike lines and
                                                    // curves, ellipses and arcs do not start from the
                                                    // pen position.
                                                    if (pendingMove)
                                                    {
                                                        pointIndex++;
                                                        nextPointIndex++;
                                                        graphicsPath.AddLine(points[pointIndex - 1], points[pointIndex - 1]);
                                                    }
                                                    pendingMove = false;
                                                    graphicsPath.AddEllipse(points[pointIndex].X, points[pointIndex].Y, points[pointIndex + 1].X - points[pointIndex].X, points[pointIndex + 1].Y - points[pointIndex].Y);
                                                    pointIndex += 2;
                                                    figureClosed = true;
                                                }
                                                else
                                                {
                                                    if (count % 4 != 0)
                                                    {
                                                        throw new Exception(Resources2.FeatureFlags.IUuZohKNx(26086) + command.ToString());
                                                    }
                                                    if (pendingMove)
                                                    {
                                                        pointIndex++;
                                                        nextPointIndex++;
                                                        graphicsPath.AddLine(points[pointIndex - 1], points[pointIndex - 1]);
                                                    }
                                                    pendingMove = false;
                                                    for (; count > 0; count -= 4)
                                                    {
                                                        RectangleF ellipseRect = new RectangleF(points[pointIndex].X, points[pointIndex].Y, points[pointIndex + 1].X - points[pointIndex].X, points[pointIndex + 1].Y - points[pointIndex].Y);
                                                        PointF arcStart = points[pointIndex + 2];
                                                        PointF arcEnd = points[pointIndex + 3];
                                                        PointF center = new PointF(ellipseRect.Left + ellipseRect.Width / 2f, ellipseRect.Top + ellipseRect.Height / 2f);
                                                        float offsetX = arcStart.X - center.X;
                                                        float offsetY = arcStart.Y - center.Y;
                                                        float startAngle = AngleOf(offsetX, offsetY);
                                                        offsetX = arcEnd.X - center.X;
                                                        offsetY = arcEnd.Y - center.Y;
                                                        float endAngle = AngleOf(offsetX, offsetY);
                                                        // The sweep runs from the start angle to the end
                                                        // angle, first brought into 0..360, and kinds other
                                                        // than 5 then make it negative. Start 30 and end 120
                                                        // give 90 for kind 5 and -270 for kinds 3 and 4.
                                                        float sweep = endAngle - startAngle;
                                                        if (sweep < 0f)
                                                        {
                                                            sweep += 360f;
                                                        }
                                                        if (kind != 5)
                                                        {
                                                            sweep -= 360f;
                                                        }
                                                        graphicsPath.AddArc(ellipseRect, startAngle, sweep);
                                                        pointIndex += 4;
                                                    }
                                                }
                                            }
                                            break;
                                        // Kinds 10 and 11 only set flags that the next end command
                                        // in this call reads; they are not carried into later
                                        // calls.
                                        case 10:
                                            noFill = true;
                                            break;
                                        case 11:
                                            noStroke = true;
                                            break;
                                        // Other kinds join successive points with Beziers that are
                                        // horizontal or vertical at each end. The first segment
                                        // leaves vertically and arrives horizontally, or the
                                        // reverse for kind 7. A later segment flips this when the
                                        // signs of its dx and dy agree or disagree differently
                                        // from the first segment's.
                                        default:
                                            if (count != 0)
                                            {
                                                if (pendingMove || graphicsPath.PointCount == 0)
                                                {
                                                    pointIndex++;
                                                }
                                                pendingMove = false;
                                                nextPointIndex = pointIndex + count;
                                                bool firstSameSign = Math.Sign(points[pointIndex].X - points[pointIndex - 1].X) == Math.Sign(points[pointIndex].Y - points[pointIndex - 1].Y);
                                                for (int k = 0; k < count; k++)
                                                {
                                                    PointF from = points[pointIndex - 1];
                                                    PointF to = points[pointIndex];
                                                    float dx = to.X - from.X;
                                                    float dy = to.Y - from.Y;
                                                    bool horizontalFirst = firstSameSign != (Math.Sign(dx) == Math.Sign(dy));
                                                    if (kind == 7)
                                                    {
                                                        horizontalFirst = !horizontalFirst;
                                                    }
                                                    if (horizontalFirst)
                                                    {
                                                        // For example, from (0,0) to (100,50) the control
                                                        // points are (50,0) and (100,25).
                                                        graphicsPath.AddBezier(from, new PointF(from.X + dx / 2f, from.Y), new PointF(to.X, to.Y - dy / 2f), to);
                                                    }
                                                    else
                                                    {
                                                        graphicsPath.AddBezier(from, new PointF(from.X, from.Y + dy / 2f), new PointF(to.X - dx / 2f, to.Y), to);
                                                    }
                                                    pointIndex++;
                                                }
                                            }
                                            break;
                                    }
                                    break;
                                }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // An exception in any command is caught and ignored. pointIndex is then set to
                    // nextPointIndex, so the next command reads from where this one was meant to
                    // end.
                    pointIndex = nextPointIndex;
                }
                // The commands ran out with no final end command, so whatever was drawn is
                // returned, filled only if some figure was closed. span moves past the end so the
                // next call returns null, and line mode, altFill and paintFlag keep their
                // defaults.
                if (graphicsPath.PointCount > 0)
                {
                    fillMode = anyClosed ? Span.PathFillMode.Normal : Span.PathFillMode.None;
                    span.End = points.Length;
                    span.Start = segments.Length;
                    return graphicsPath;
                }
            }
            else if (points != null && points.Length != 0 && span.Start == 0)
            {
                GraphicsPath graphicsPath = new GraphicsPath();
                graphicsPath.AddLines(points);
                graphicsPath.CloseFigure();
                // Start 1 marks the polygon as already returned, so the next call returns null.
                span.Start = 1;
                span.End = points.Length;
                return graphicsPath;
            }
            return null;
        }

        /// <summary>
        /// Collects every path that BuildNextPath yields, with its brush and pen, and then paints
        /// them. Any exception ends drawing of this shape without being reported, and calls already
        /// made on the context stay.
        /// </summary>
        internal void Draw(RenderTargets.RenderContext context, Styling4.ShapeStyle style, RectangleF bounds)
        {
            context.SetSmoothingMode(SmoothingMode.HighQuality);
            Pen flatPen = new Pen(this.lineColor, this.lineWidth);
            flatPen.StartCap = (LineCap.Flat);
            flatPen.EndCap = (LineCap.Flat);
            try
            {
                ushort[] segments = this.ShapeInfo.Indices;
                float pathWidth = (float)this.PathWidth;
                float pathHeight = (float)this.PathHeight;
                Matrix matrix = new Matrix();
                // With Prepend, the scale acts before the translation. With PathWidth 21600, Width
                // 216 and Left 10, path x 10800 lands at 10800 * 0.01 + 10 = 118.
                matrix.Translate(this.Left, this.Top, MatrixOrder.Prepend);
                matrix.Scale((float)this.Width / pathWidth, this.Height / pathHeight, MatrixOrder.Prepend);
                PointF[] array = this.ResolvePoints();
                // NormalizeArc works on path-space values, so it has to run before the matrix
                // transforms the array.
                if (this.ShapeType == ShapeTypes.ShapeKind.Arc)
                {
                    this.NormalizeArc(array);
                }
                matrix.TransformPoints(array);
                ArrayList arrayList = new ArrayList();
                Span span = new Span(0);
                GraphicsPath graphicsPath;
                Span.PathFillMode fillMode;
                Span.PathLineMode lineMode;
                bool altFill;
                bool paintFlag;
                while ((graphicsPath = this.BuildNextPath(ref span, segments, array, out fillMode, out lineMode, out altFill, out paintFlag)) != null)
                {
                    Brush brush = null;
                    // Every fill mode other than None gets the same brush from the style's fill;
                    // fillColor only decides whether there is a brush.
                    if (!this.fillColor.IsEmpty && fillMode != Span.PathFillMode.None)
                    {
                        brush = ChartGraphics.GraphicsHelper.CreatePathBrush(style.GetFill(), graphicsPath);
                    }
                    Pen pen = null;
                    // Flat paths share the flat-capped pen built from lineColor and lineWidth;
                    // other stroked paths get a dashed pen from the style's line.
                    if (!this.lineColor.IsEmpty && lineMode == Span.PathLineMode.Flat)
                    {
                        pen = flatPen;
                    }
                    else if (!this.lineColor.IsEmpty && lineMode != Span.PathLineMode.None)
                    {
                        pen = ChartGraphics.GraphicsHelper.CreateDashedPen(style.GetLine());
                    }
                    arrayList.Add(new PendingShapePaints.PendingPaint(graphicsPath, brush, pen, paintFlag));
                }
                // Every pending paint goes through the FillPath loop before the second loop passes
                // any of them to DrawPath.
                for (IEnumerator enumerator = arrayList.GetEnumerator(); enumerator.MoveNext(); )
                {
                    PendingShapePaints.PendingPaint paint = (PendingShapePaints.PendingPaint)enumerator.Current;
                    if (paint.HOjZ89f5M != null)
                    {
                        context.FillPath(paint.HOjZ89f5M, paint.Q7kNNBZsV);
                    }
                }
                for (IEnumerator enumerator = arrayList.GetEnumerator(); enumerator.MoveNext(); )
                {
                    PendingShapePaints.PendingPaint paint = (PendingShapePaints.PendingPaint)enumerator.Current;
                    if (paint.O4yu1SM8y != null)
                    {
                        context.DrawPath(paint.O4yu1SM8y, paint.Q7kNNBZsV);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Render and pgyvkqntG pass their arguments to Draw unchanged.
        /// </summary>
        internal void Render(RenderTargets.RenderContext context, Styling4.ShapeStyle style, RectangleF bounds)
        {
            this.Draw(context, style, bounds);
        }

        internal void pgyvkqntG(RenderTargets.RenderContext context, Styling4.ShapeStyle style, RectangleF bounds)
        {
            this.Draw(context, style, bounds);
        }

        /// <summary>
        /// The rotation in degrees; the shapes hand in their style's rotation under each of these
        /// names.
        /// </summary>
        internal void SetRotation(float degrees)
        {
            this.Rotation = degrees;
        }

        internal void SetStyle(float degrees) { this.Rotation = degrees; }

        internal void SetEffects(float degrees) { this.Rotation = degrees; }

        internal void SetTransform(float degrees) { this.Rotation = degrees; }

        internal void SetFlipVertical(bool value)
        {
            this.FlipVertical = value;
        }

        internal void SetFlipHorizontal(bool value)
        {
            this.FlipHorizontal = value;
        }

        public ShapeTypes.ShapeKind ShapeType
        {
            get
            {
                return this.shapeType;
            }
        }

        /// <summary>
        /// Builds a new accessor over this renderer on each read, and is null whenever Adjustments
        /// is null.
        /// </summary>
        internal RendererAdjustments.AdjustmentAccessor AdjustmentValues
        {
            get
            {
                if (this.Adjustments != null)
                {
                    return new RendererAdjustments.AdjustmentAccessor(this);
                }
                return null;
            }
        }

        /// <summary>
        /// Gives the angle of (dx, dy) in degrees, moved from atan2's -180..180 into 0..360. So (0,
        /// 1) gives 90, and (-1, -1) gives -135 + 360 = 225.
        /// </summary>
        private static float AngleOf(float dx, float dy)
        {
            float angle = (float)(Angles.AngleMath.RadiansToDegrees(Math.Atan2(dy, dx)));
            if (angle < 0f)
            {
                angle += 360f;
            }
            return angle;
        }

        /// <summary>
        /// Rescales the arc's path-space points so the box the arc covers spans 0..points[1]. The
        /// start and end angles come from adjustment values 0 and 1, integer-divided by 65536 and
        /// brought into 0..359: 5898240 gives 90, and -5898240 gives -90 + 360 = 270. Each box edge
        /// comes from points[0] or points[1] when the arc passes that edge's angle (0 right, 90
        /// bottom, 180 left, 270 top). Otherwise it comes from the extreme of points[2] and
        /// points[3].
        /// </summary>
        private void NormalizeArc(PointF[] points)
        {
            int startAngle = this.AdjustmentValues[0] / 65536 % 360;
            int endAngle = this.AdjustmentValues[1] / 65536 % 360;
            if (startAngle < 0)
            {
                startAngle += 360;
            }
            if (endAngle < 0)
            {
                endAngle += 360;
            }
            float top;
            float left;
            float bottom;
            float right;
            // When start is below end the arc does not pass 0, so the right edge comes from
            // points[2] and points[3]. Otherwise the arc wraps past 0 and reaches points[1].X.
            if (startAngle < endAngle)
            {
                top = ((startAngle < 270 && endAngle > 270) ? points[0].Y : Math.Min(points[2].Y, points[3].Y));
                left = ((startAngle < 180 && endAngle > 180) ? points[0].X : Math.Min(points[2].X, points[3].X));
                bottom = ((startAngle < 90 && endAngle > 90) ? points[1].Y : Math.Max(points[2].Y, points[3].Y));
                right = Math.Max(points[2].X, points[3].X);
            }
            else
            {
                top = ((startAngle >= 270 && endAngle <= 270) ? Math.Min(points[2].Y, points[3].Y) : points[0].Y);
                left = ((startAngle >= 180 && endAngle <= 180) ? Math.Min(points[2].X, points[3].X) : points[0].X);
                bottom = ((startAngle >= 90 && endAngle <= 90) ? Math.Max(points[2].Y, points[3].Y) : points[1].Y);
                right = points[1].X;
            }
            // The box is widened to include 10800 on both axes.
            top = Math.Min(top, 10800f);
            left = Math.Min(left, 10800f);
            bottom = Math.Max(bottom, 10800f);
            right = Math.Max(right, 10800f);
            float spanX = right - left;
            float spanY = bottom - top;
            // x and y are read before the loop because the loop overwrites points[1]. Take start
            // 0, end 90, points[2] = (21600, 10800), points[3] = (10800, 21600) and points[1] =
            // (21600, 21600). The box is then 10800..21600 both ways, so x 10800 maps to 0 and x
            // 21600 maps to 21600.
            float x = points[1].X;
            float y = points[1].Y;
            // If the box is narrower than 1 on either axis, the points are left unchanged, so no
            // division by a span under 1 happens.
            if (spanY >= 1f && spanX >= 1f)
            {
                for (int i = 0; i < points.Length; i++)
                {
                    points[i].X = (points[i].X - left) / spanX * x;
                    points[i].Y = (points[i].Y - top) / spanY * y;
                }
            }
        }

        /// <summary>
        /// Pixel width, truncated by the float constructor. Draw divides it by PathWidth for the
        /// horizontal scale, and EvaluateFormula compares it with Height to pick the ratio.
        /// </summary>
        public int Width
        {
            get
            {
                return this.width;
            }
        }

        public float Height
        {
            get
            {
                return this.height;
            }
        }

        public float Left
        {
            get
            {
                return this.left;
            }
        }

        public float Top
        {
            get
            {
                return this.top;
            }
        }

        public bool FlipVertical
        {
            set
            {
                this.flipVertical = value;
            }
        }

        public bool FlipHorizontal
        {
            set
            {
                this.flipHorizontal = value;
            }
        }

        public float Rotation
        {
            set
            {
                this.rotation = value;
            }
        }
    }

}
