/*
 * Paints a box-like shape as three quadrilateral faces: a front rectangle plus two slanted depth
 * faces whose thickness is an inset taken from the shape's height. It then strokes their edges and
 * draws the style text. PaintFrame reads position from Left and Top and size from
 * ShapeContext.GetBounds, and derives the inset from the first adjustment value or a 0.24 default.
 * ShapeContext.PresetType, from 1 to 4, chooses which corner the front face occupies. The fill
 * pass and the outline pass each rebuild the same seven vertices on their own, and the canvas
 * smoothing mode is switched to anti-aliasing for the drawing and restored afterwards.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

using RenderTargets;
using EngineCore;
using App.Shapes.Polygon;
using Styling4;
using Runtime3;
using App.Shapes.DiagonalStripe;
using Resources2;
using Annotations.Rendering;

namespace App.Shapes
{
    internal class ShadedCubeShape : EngineCore.ShapeBase
    {
        internal ShadedCubeShape(RenderContext context, float x, float y, ShapeStyle style)
            : base(context, x, y, style)
        {
            Bootstrap.Initialize();
        }

        /// <summary>
        /// Fill and outline are independent: a hidden fill still gets an outline, and a missing
        /// line still gets a fill. Any PresetType outside 1 to 4 leaves both passes empty with a
        /// nonzero inset, while the style text is still drawn.
        /// </summary>
        internal override void PaintFrame()
        {
            // When FeatureFlags.iew returns true for 12388, nothing is drawn. This exit comes
            // before the smoothing mode is changed, so there is nothing to restore.
            if (FeatureFlags.iew(12388)) return;
            float left = Left;
            float top = Top;
            float width = ShapeContext.GetBounds().Width;
            float height = ShapeContext.GetBounds().Height;

            // The bounds rectangle combines Left and Top with the size from GetBounds, so every
            // vertex below is offset from Left/Top rather than from the GetBounds origin.
            RectangleF bounds = new RectangleF(left, top, width, height);
            // The current smoothing mode is saved here and restored on the last line of the
            // method, so the anti-aliasing switched on next does not stay on the canvas after this
            // call.
            SmoothingMode previousSmoothing = this.GraphicsCanvas.GetSmoothingMode();
            this.GraphicsCanvas.SetSmoothingMode(SmoothingMode.AntiAlias);
            // fillBrush paints the front face straight from the style. The two depth faces get
            // their own brushes from CreateFillBrush, built from the same fill style.
            Brush fillBrush = AnnotationRenderer.CreateSolidOrStyleBrush(ShapeContext.GetFillStyle(), bounds);
            Pen outlinePen = AnnotationRenderer.CreatePen(ShapeContext.GetLineFormat());
            GraphicsPath path = new GraphicsPath();
            // Seven vertices suffice for three quadrilaterals because the faces share corners. In
            // every preset the front face shares two corners with each depth face.
            PointF[] points = new PointF[7];
            // The inset is derived from height but is used for both horizontal and vertical
            // offsets. The first adjustment value is read as a fraction of 100000, so height 200
            // with value 25000 gives 200 * 25000 / 100000 = 50. With a null or empty adjustment
            // list, the default is 0.24 * height, which is 48 for height 200.
            float inset = 0;
            if (ShapeContext.AdjustmentValues != null)
                if (ShapeContext.AdjustmentValues.Values.Count > 0)
                    inset = bounds.Height * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000;
                else
                    inset = bounds.Height * 0.24f;
            else
                inset = bounds.Height * 0.24f;
            // With an inset of exactly zero there are no depth faces, so the whole bounds are
            // filled as one rectangle.
            if (!ShapeContext.GetFillStyle().Hidden)
                if (inset == 0)
                    this.GraphicsCanvas.FillRectangle(fillBrush, bounds);
                else
                {
                    // Each preset places the seven vertices so the front rectangle sits in a
                    // different corner of the bounds, with the two depth faces wrapped around its
                    // other two sides. The four layouts mirror one another.
                    switch (ShapeContext.PresetType)
                    {
                        // Preset 1 puts the front rectangle at bottom-left, from (Left, Top+inset)
                        // to (Left+Width-inset, Top+Height), with a top face and a right face. For
                        // a 100 by 100 box at (0,0) with inset 24, the top face is (0,24), (24,0),
                        // (100,0), (76,24).
                        case 1:
                            points[0] = new PointF(Left, inset + Top);
                            points[1] = new PointF(inset + Left, Top);
                            points[2] = new PointF(bounds.Width + Left, Top);
                            points[3] = new PointF(bounds.Width - inset + Left, inset + Top);
                            points[4] = new PointF(bounds.Width + Left, bounds.Height - inset + Top);
                            points[5] = new PointF(bounds.Width - inset + Left, bounds.Height + Top);
                            points[6] = new PointF(Left, bounds.Height + Top);
                            GraphicsPath characters = new GraphicsPath();
                            RectangleF characterBounds = new RectangleF(left, top, width, inset);

                            characters.AddLine(points[0], points[1]);
                            characters.AddLine(points[1], points[2]);
                            characters.AddLine(points[2], points[3]);
                            characters.AddLine(points[3], points[0]);
                            characters.CloseFigure();
                            // The top face uses CreateFillBrush with 1 and 20 over a strip the
                            // full width and the inset high. The front face then takes fillBrush,
                            // and the right face takes the 0.8, 0 variant.
                            GraphicsCanvas.FillPath(AnnotationRenderer.CreateFillBrush(ShapeContext.GetFillStyle(), characterBounds, 1f, 20f), characters);

                            GraphicsPath characters2 = new GraphicsPath();
                            RectangleF characterBounds2 = new RectangleF(left, top + inset, width, height - inset);
                            characters2.AddLine(points[0], points[3]);
                            characters2.AddLine(points[3], points[5]);
                            characters2.AddLine(points[5], points[6]);
                            characters2.AddLine(points[6], points[0]);
                            characters2.CloseFigure();
                            GraphicsCanvas.FillPath(fillBrush, characters2);

                            GraphicsPath characters3 = new GraphicsPath();
                            RectangleF characterBounds3 = new RectangleF(left + width - inset, top, inset, height);

                            characters3.AddLine(points[3], points[2]);
                            characters3.AddLine(points[2], points[4]);
                            characters3.AddLine(points[4], points[5]);
                            characters3.AddLine(points[5], points[3]);
                            characters3.CloseFigure();
                            GraphicsCanvas.FillPath(AnnotationRenderer.CreateFillBrush(ShapeContext.GetFillStyle(), characterBounds3, 0.8f, 0), characters3);
                            break;
                        // Preset 2 puts the front rectangle at top-left, from (Left, Top) to
                        // (Left+Width-inset, Top+Height-inset). The right face uses the 0.8, 0
                        // brush and the bottom face the 1, 20 brush. With 100 by 100 and inset 24,
                        // the bottom face is (0,76), (76,76), (100,100), (24,100).
                        case 2:
                            points[0] = new PointF(Left, bounds.Height - inset + Top);
                            points[1] = new PointF(Left, Top);
                            points[2] = new PointF(bounds.Width - inset + Left, Top);
                            points[3] = new PointF(bounds.Width - inset + Left, bounds.Height - inset + Top);
                            points[4] = new PointF(bounds.Width + Left, inset + Top);
                            points[5] = new PointF(bounds.Width + Left, bounds.Height + Top);
                            points[6] = new PointF(inset + Left, bounds.Height + Top);
                            GraphicsPath characters4 = new GraphicsPath();
                            RectangleF characterBounds4 = new RectangleF(left, top, width, inset);
                            characters4.AddLine(points[0], points[1]);
                            characters4.AddLine(points[1], points[2]);
                            characters4.AddLine(points[2], points[3]);
                            characters4.AddLine(points[3], points[0]);
                            characters4.CloseFigure();
                            GraphicsCanvas.FillPath(fillBrush, characters4);
                            GraphicsPath characters5 = new GraphicsPath();
                            RectangleF characterBounds5 = new RectangleF(left, top + inset, width, height - inset);
                            characters5.AddLine(points[3], points[2]);
                            characters5.AddLine(points[2], points[4]);
                            characters5.AddLine(points[4], points[5]);
                            characters5.AddLine(points[5], points[3]);
                            characters5.CloseFigure();
                            GraphicsCanvas.FillPath(AnnotationRenderer.CreateFillBrush(ShapeContext.GetFillStyle(), characterBounds5, 0.8f, 0), characters5);
                            GraphicsPath characters6 = new GraphicsPath();
                            RectangleF characterBounds6 = new RectangleF(left + width - inset, top, inset, height);
                            characters6.AddLine(points[0], points[3]);
                            characters6.AddLine(points[3], points[5]);
                            characters6.AddLine(points[5], points[6]);
                            characters6.AddLine(points[6], points[0]);
                            characters6.CloseFigure();
                            GraphicsCanvas.FillPath(AnnotationRenderer.CreateFillBrush(ShapeContext.GetFillStyle(), characterBounds6, 1f, 20f), characters6);
                            break;
                        // Preset 3 puts the front rectangle at top-right, from (Left+inset, Top)
                        // to (Left+Width, Top+Height-inset). Its left corners, points[1] and
                        // points[4], are shared with the left face (0.8, 0 brush). Its bottom
                        // corners, points[4] and points[3], are shared with the bottom face (1, 20
                        // brush).
                        case 3:
                            points[0] = new PointF(Left, inset + Top);
                            points[1] = new PointF(inset + Left, Top);
                            points[2] = new PointF(bounds.Width + Left, Top);
                            points[3] = new PointF(bounds.Width + Left, bounds.Height - inset + Top);
                            points[4] = new PointF(inset + Left, bounds.Height - inset + Top);
                            points[5] = new PointF(Left, bounds.Height + Top);
                            points[6] = new PointF(bounds.Width - inset + Left, bounds.Height + Top);
                            GraphicsPath characters7 = new GraphicsPath();
                            RectangleF characterBounds7 = new RectangleF(left, top, width, inset);
                            characters7.AddLine(points[1], points[2]);
                            characters7.AddLine(points[2], points[3]);
                            characters7.AddLine(points[3], points[4]);
                            characters7.AddLine(points[4], points[1]);
                            characters7.CloseFigure();
                            GraphicsCanvas.FillPath(fillBrush, characters7);
                            GraphicsPath characters8 = new GraphicsPath();
                            RectangleF characterBounds8 = new RectangleF(left, top, width, inset);
                            characters8.AddLine(points[1], points[4]);
                            characters8.AddLine(points[4], points[5]);
                            characters8.AddLine(points[5], points[0]);
                            characters8.AddLine(points[0], points[1]);
                            characters8.CloseFigure();
                            GraphicsCanvas.FillPath(AnnotationRenderer.CreateFillBrush(ShapeContext.GetFillStyle(), characterBounds8, 0.8f, 0), characters8);
                            GraphicsPath characters9 = new GraphicsPath();
                            RectangleF characterBounds9 = new RectangleF(left, top, width, inset);
                            characters9.AddLine(points[4], points[5]);
                            characters9.AddLine(points[5], points[6]);
                            characters9.AddLine(points[6], points[3]);
                            characters9.AddLine(points[3], points[4]);
                            characters9.CloseFigure();
                            GraphicsCanvas.FillPath(AnnotationRenderer.CreateFillBrush(ShapeContext.GetFillStyle(), characterBounds9, 1f, 20f), characters9);
                            break;
                        // Preset 4 puts the front rectangle at bottom-right, from (Left+inset,
                        // Top+inset) to (Left+Width, Top+Height). It is filled last with
                        // fillBrush, after the top face (1, 20) and the left face (0.8, 0).
                        // points[3] is the corner all three faces share.
                        case 4:
                            points[0] = new PointF(Left, Top);
                            points[1] = new PointF(bounds.Width - inset + Left, Top);
                            points[2] = new PointF(bounds.Width + Left, inset + Top);
                            points[3] = new PointF(inset + Left, inset + Top);
                            points[4] = new PointF(bounds.Width + Left, bounds.Height + Top);
                            points[5] = new PointF(inset + Left, bounds.Height + Top);
                            points[6] = new PointF(Left, bounds.Height - inset + Top);
                            GraphicsPath characters10 = new GraphicsPath();
                            RectangleF characterBounds10 = new RectangleF(left, top, width, inset);
                            characters10.AddLine(points[0], points[1]);
                            characters10.AddLine(points[1], points[2]);
                            characters10.AddLine(points[2], points[3]);
                            characters10.AddLine(points[3], points[0]);
                            characters10.CloseFigure();
                            GraphicsCanvas.FillPath(AnnotationRenderer.CreateFillBrush(ShapeContext.GetFillStyle(), characterBounds10, 1f, 20f), characters10);
                            GraphicsPath characters11 = new GraphicsPath();
                            RectangleF characterBounds11 = new RectangleF(left, top, width, inset);
                            characters11.AddLine(points[3], points[0]);
                            characters11.AddLine(points[0], points[6]);
                            characters11.AddLine(points[6], points[5]);
                            characters11.AddLine(points[5], points[3]);
                            characters11.CloseFigure();
                            GraphicsCanvas.FillPath(AnnotationRenderer.CreateFillBrush(ShapeContext.GetFillStyle(), characterBounds11, 0.8f, 0), characters11);
                            GraphicsPath characters12 = new GraphicsPath();
                            RectangleF characterBounds12 = new RectangleF(left, top, width, inset);
                            characters12.AddLine(points[3], points[2]);
                            characters12.AddLine(points[2], points[4]);
                            characters12.AddLine(points[4], points[5]);
                            characters12.AddLine(points[5], points[3]);
                            characters12.CloseFigure();
                            GraphicsCanvas.FillPath(fillBrush, characters12);
                            break;
                    }
                }
            // The outline pass runs whether or not the fill was drawn. With a zero inset it
            // outlines the bounds through GraphicsCanvas.akt, with coordinates truncated to whole
            // numbers, so a left of 10.7 becomes 10.
            if (!ShapeContext.GetLineFormat().HasNoLine())
                if (inset == 0)
                    this.GraphicsCanvas.akt(outlinePen, (int)left, (int)top, (int)width, (int)height);
                else
                {
                    // The vertices are recomputed here instead of reused from the fill pass. When
                    // the fill is hidden, the fill switch never runs and every entry of points
                    // would still be (0,0).
                    switch (ShapeContext.PresetType)
                    {
                        case 1:
                            // All three faces' edges go into one path and are stroked by one
                            // DrawPath call. Edges shared between faces, such as points[0] to
                            // points[3], therefore appear in the path more than once.
                            GraphicsPath missile6 = new GraphicsPath();
                            points[0] = new PointF(Left, inset + Top); points[1] = new PointF(inset + Left, Top);
                            points[2] = new PointF(bounds.Width + Left, Top); points[3] = new PointF(bounds.Width - inset + Left, inset + Top);
                            points[4] = new PointF(bounds.Width + Left, bounds.Height - inset + Top); points[5] = new PointF(bounds.Width - inset + Left, bounds.Height + Top);
                            points[6] = new PointF(Left, bounds.Height + Top);
                            missile6.AddLine(points[0], points[1]);
                            missile6.AddLine(points[1], points[2]);
                            missile6.AddLine(points[2], points[3]);
                            missile6.AddLine(points[3], points[0]);
                            missile6.AddLine(points[0], points[3]);
                            missile6.AddLine(points[3], points[5]);
                            missile6.AddLine(points[5], points[6]);
                            missile6.AddLine(points[6], points[0]);
                            missile6.AddLine(points[3], points[2]);
                            missile6.AddLine(points[2], points[4]);
                            missile6.AddLine(points[4], points[5]);
                            missile6.AddLine(points[5], points[3]);
                            missile6.CloseFigure();
                            this.GraphicsCanvas.DrawPath(outlinePen, missile6);
                            break;
                        // The vertices match preset 2 of the fill pass, and the front, right and
                        // bottom face edges are added in that order.
                        case 2:
                            GraphicsPath missile7 = new GraphicsPath();
                            points[0] = new PointF(Left, bounds.Height - inset + Top); points[1] = new PointF(Left, Top);
                            points[2] = new PointF(bounds.Width - inset + Left, Top); points[3] = new PointF(bounds.Width - inset + Left, bounds.Height - inset + Top);
                            points[4] = new PointF(bounds.Width + Left, inset + Top); points[5] = new PointF(bounds.Width + Left, bounds.Height + Top);
                            points[6] = new PointF(inset + Left, bounds.Height + Top);
                            missile7.AddLine(points[0], points[1]);
                            missile7.AddLine(points[1], points[2]);
                            missile7.AddLine(points[2], points[3]);
                            missile7.AddLine(points[3], points[0]);
                            missile7.AddLine(points[3], points[2]);
                            missile7.AddLine(points[2], points[4]);
                            missile7.AddLine(points[4], points[5]);
                            missile7.AddLine(points[5], points[3]);
                            missile7.AddLine(points[0], points[3]);
                            missile7.AddLine(points[3], points[5]);
                            missile7.AddLine(points[5], points[6]);
                            missile7.AddLine(points[6], points[0]);
                            missile7.CloseFigure();
                            this.GraphicsCanvas.DrawPath(outlinePen, missile7);
                            break;
                        // The vertices match preset 3 of the fill pass, and the front, left and
                        // bottom face edges are added in that order.
                        case 3:
                            GraphicsPath missile8 = new GraphicsPath();
                            points[0] = new PointF(Left, inset + Top);
                            points[1] = new PointF(inset + Left, Top);
                            points[2] = new PointF(bounds.Width + Left, Top);
                            points[3] = new PointF(bounds.Width + Left, bounds.Height - inset + Top);
                            points[4] = new PointF(inset + Left, bounds.Height - inset + Top);
                            points[5] = new PointF(Left, bounds.Height + Top);
                            points[6] = new PointF(bounds.Width - inset + Left, bounds.Height + Top);
                            missile8.AddLine(points[1], points[2]);
                            missile8.AddLine(points[2], points[3]);
                            missile8.AddLine(points[3], points[4]);
                            missile8.AddLine(points[4], points[1]);
                            missile8.AddLine(points[1], points[4]);
                            missile8.AddLine(points[4], points[5]);
                            missile8.AddLine(points[5], points[0]);
                            missile8.AddLine(points[0], points[1]);
                            missile8.AddLine(points[4], points[5]);
                            missile8.AddLine(points[5], points[6]);
                            missile8.AddLine(points[6], points[3]);
                            missile8.AddLine(points[3], points[4]);
                            missile8.CloseFigure();
                            this.GraphicsCanvas.DrawPath(outlinePen, missile8);
                            break;
                        // The vertices match preset 4 of the fill pass, and the top, left and
                        // front face edges are added in that order.
                        case 4:
                            GraphicsPath missile9 = new GraphicsPath();
                            points[0] = new PointF(Left, Top);
                            points[1] = new PointF(bounds.Width - inset + Left, Top);
                            points[2] = new PointF(bounds.Width + Left, inset + Top);
                            points[3] = new PointF(inset + Left, inset + Top);
                            points[4] = new PointF(bounds.Width + Left, bounds.Height + Top);
                            points[5] = new PointF(inset + Left, bounds.Height + Top);
                            points[6] = new PointF(Left, bounds.Height - inset + Top);
                            missile9.AddLine(points[0], points[1]);
                            missile9.AddLine(points[1], points[2]);
                            missile9.AddLine(points[2], points[3]);
                            missile9.AddLine(points[3], points[0]);
                            missile9.AddLine(points[3], points[0]);
                            missile9.AddLine(points[0], points[6]);
                            missile9.AddLine(points[6], points[5]);
                            missile9.AddLine(points[5], points[3]);
                            missile9.AddLine(points[3], points[2]);
                            missile9.AddLine(points[2], points[4]);
                            missile9.AddLine(points[4], points[5]);
                            missile9.AddLine(points[5], points[3]);
                            missile9.CloseFigure();
                            this.GraphicsCanvas.DrawPath(outlinePen, missile9);
                            break;
                    }
                }
            // Text is drawn after both passes for every preset, including values outside 1 to 4,
            // and before the saved smoothing mode is put back.
            base.DrawStyleText();
            this.GraphicsCanvas.SetSmoothingMode(previousSmoothing);
        }
    }
}
