/*
 * Draws a shape made of stored subpaths, each scaled from its own width and height into the
 * shape's bounds, when a feature flag is set. BuildSubpaths walks every segment of every subpath,
 * converts its points to integer canvas coordinates and replays its command into a GraphicsPath,
 * giving one path per subpath. Draw turns on antialiasing, builds one brush from the fill style
 * and one pen from the line style, fills and then strokes each path, draws the base content and
 * restores the previous smoothing mode.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;
using Annotations.Rendering;

namespace Rendering.PathOverlays
{
    internal class  FilledPathShape: EngineCore.ShapeBase {
        internal  FilledPathShape(RenderTargets.RenderContext context, float f0, float f1, Styling4.ShapeStyle pk): base(context, f0, f1, pk)                  {                             }

        /// <summary>
        /// Returns null when the shape has no subpaths. Each slot in the returned array holds its
        /// own path with the figures of that subpath only.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath[] BuildSubpaths(RectangleF rect)
        {
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();      
            
            if (ShapeContext.GetSubpaths () == null) return null;
            SubpathLists.SubpathList ps = ShapeContext.GetSubpaths();
            // The returned array has one slot per subpath, in the same order as the subpath list.
            int PsNum = ps.GetItems().Count;
            System.Drawing.Drawing2D.GraphicsPath[] pathGroup = new System.Drawing.Drawing2D.GraphicsPath[PsNum];

            // These hold the current subpath's own coordinate extent; point coordinates are scaled
            // from this extent into the target rectangle.
            int vwidth = 0;
            int vheight = 0;

            // x and y are the current pen position in canvas coordinates; they are declared
            // outside the loop, so a subpath that does not open with a Begin segment continues
            // from wherever the previous subpath stopped.
            int x = 0;
            int y = 0;

            int px = 0;
            int py = 0;

            int tmpX1 = 0;
            int tmpY1 = 0;
            int tmpX2 = 0;
            int tmpY2 = 0;

            // The rectangle is truncated to integers, so fractional bounds are dropped before any
            // scaling.
            int trect_X = (int)rect.X;
            int trect_Y = (int)rect.Y;
            int trect_W = (int)rect.Width;
            int trect_H = (int)rect.Height;

            for (int i = 0; i < PsNum; i++)
            {
                path = new System.Drawing.Drawing2D.GraphicsPath();
                vwidth = (int)((FilledSubpaths.Subpath)ps.GetItems()[i]).GetWidth();
                vheight = (int)((FilledSubpaths.Subpath)ps.GetItems()[i]).GetHeight();
                // A width or height of 0 becomes 1, so the divisions below do not divide by zero.
                if (vwidth <= 0) vwidth++;
                if (vheight <= 0) vheight++;
                foreach (SubpathSegments.PathSegment gir in ((FilledSubpaths.Subpath)ps.GetItems()[i]).GetSegments())
                {
                    // Only segments with one to four points are copied; any slot that is not
                    // filled keeps the default point (0,0).
                    Point[] p = new Point[4];
                    int pLength = gir.GetPoints().Count;
                    if (pLength == 1) { p[0] = (Point)gir.GetPoints()[0]; }
                    else if (pLength == 2) { p[0] = (Point)gir.GetPoints()[0]; p[1] = (Point)gir.GetPoints()[1]; }
                    else if (pLength == 3) { p[0] = (Point)gir.GetPoints()[0]; p[1] = (Point)gir.GetPoints()[1]; p[2] = (Point)gir.GetPoints()[2]; }
                    else if (pLength == 4) { p[0] = (Point)gir.GetPoints()[0]; p[1] = (Point)gir.GetPoints()[1]; p[2] = (Point)gir.GetPoints()[2]; p[3] = (Point)gir.GetPoints()[3]; }

                    switch (gir.GetCommand())
                    {
                        case s.PathCommand.NoteTypeLine:
                            // Multiplying before dividing keeps integer precision: with X 50, rect
                            // width 200, subpath width 100 and rect X 10, the result is
                            // 50*200/100+10 = 110; with X 1, width 3 and extent 2, the result
                            // truncates to 1.
                            px = p[1].X * trect_W / vwidth + trect_X;
                            py = p[1].Y * trect_H / vheight + trect_Y;
                            // A line runs from the current point to p[1] and ignores p[0]; its end
                            // becomes the new current point.
                            path.AddLine(x, y, px, py);
                            x = px;
                            y = py;
                            break;

                        case s.PathCommand.NoteTypeBezier:
                            // p[1] and p[2] are the two control points and p[3] is the end point;
                            // the curve starts at the current point, and the end point becomes the
                            // current point so the next segment joins it.
                            px = p[1].X * trect_W / vwidth + trect_X;
                            py = p[1].Y * trect_H / vheight + trect_Y;

                            tmpX1 = p[2].X * trect_W / vwidth + trect_X;
                            tmpY1 = p[2].Y * trect_H / vheight + trect_Y;
                            tmpX2 = p[3].X * trect_W / vwidth + trect_X;
                            tmpY2 = p[3].Y * trect_H / vheight + trect_Y;
                            path.AddBezier(x, y, px, py, tmpX1, tmpY1, tmpX2, tmpY2);
                            x = tmpX2;
                            y = tmpY2;
                            break;

                        case s.PathCommand.NoteTypeBegin:
                            // Begin adds no geometry; it opens a new figure and moves the current
                            // point to the scaled p[0].
                            path.StartFigure();
                            x = p[0].X * trect_W / vwidth + trect_X;
                            y = p[0].Y * trect_H / vheight + trect_Y;
                            break;

                        case s.PathCommand.NoteTypeEnd:
                            // CloseFigure joins the figure's last point back to its start, so the
                            // fill region is closed.
                            path.CloseFigure();
                            break;

                        case s.PathCommand.NoteTypeArc:
                            // The arc's box is anchored at the rectangle origin, and its size is
                            // twice the scaled p[1], so p[1] acts as the radii; p[2].X and p[2].Y
                            // are passed unscaled as the start and sweep angles in degrees. The
                            // current point is reset to the rectangle origin.
                            x = trect_X;
                            y = trect_Y;

                            px = p[1].X * trect_W / vwidth;
                            py = p[1].Y * trect_H / vheight;
                            tmpX1 = p[2].X;
                            tmpY1 = p[2].Y;

                            path.AddArc(x, y, px * 2, py * 2, tmpX1, tmpY1);
                            break;
                    }
                }
                pathGroup[i] = path;
            }
            return pathGroup;
        }

        internal override void Draw()
        {
            // The whole shape is drawn only when this flag is set; otherwise Draw does nothing.
            if (Resources2.FeatureFlags.IsSet(13184))
            {
                RectangleF RectangleF_0 = ShapeContext.GetBounds();
                float drawX = RectangleF_0.X;
                RectangleF RectangleF_1 = ShapeContext.GetBounds();
                float drawY = RectangleF_1.Y;
                RectangleF RectangleF_2 = ShapeContext.GetBounds();
                float drawW = RectangleF_2.Width;
                RectangleF RectangleF_3 = ShapeContext.GetBounds();
                float drawH = RectangleF_3.Height;
                RectangleF RectangleF_4 = new RectangleF(drawX, drawY, drawW, drawH);
                System.Drawing.Drawing2D.SmoothingMode smoothingMode = GraphicsCanvas.GetSmoothingMode();
                // Antialiasing is on only while this shape is drawn; the saved mode is put back on
                // every exit below.
                GraphicsCanvas.SetSmoothingMode(System.Drawing.Drawing2D.SmoothingMode.AntiAlias);
                System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
                // The brush is built against a rectangle path covering the full bounds rather than
                // any one subpath, so a single brush shared by all subpaths spans the whole shape.
                path.AddRectangle(RectangleF_4);
                Brush bh5 = AnnotationRenderer.CreatePathBrush(ShapeContext.GetFill(), path);
                Pen PenDrawEllipse = AnnotationRenderer.CreatePen(ShapeContext.GetLine());

                System.Drawing.Drawing2D.GraphicsPath[] pathGroup = BuildSubpaths(RectangleF_4);
                // With no subpaths, only the content is drawn and the smoothing mode restored.
                if (pathGroup == null) { base.DrawContent(); GraphicsCanvas.SetSmoothingMode(smoothingMode); return; }
                int pathsLen = pathGroup.Length;
                // An empty array is handled the same way as a null result.
                if (pathsLen == 0) { base.DrawContent(); GraphicsCanvas.SetSmoothingMode(smoothingMode); return; }
                for (int i = 0; i < pathsLen; i++)
                {
                    // Each subpath is filled before it is stroked, so the outline lies on top of
                    // the fill. A hidden fill or a hidden line skips that pass for every subpath.
                    if (!ShapeContext.GetFill().IsHidden()) GraphicsCanvas.FillPath(bh5, pathGroup[i]);
                    if (!ShapeContext.GetLine().IsHidden()) GraphicsCanvas.DrawPath(PenDrawEllipse, pathGroup[i]);
                }                
                // The base content is drawn after all subpaths, so it appears above them.
                base.DrawContent();
                GraphicsCanvas.SetSmoothingMode(smoothingMode);
            }
        }
    }
}
