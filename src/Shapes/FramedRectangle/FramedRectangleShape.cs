using RenderTargets;
using EngineCore;
using Styling4;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace Shapes.FramedRectangle
{
    /// <summary>
    /// Filled and outlined rectangle whose top and bottom ends become half-ellipse caps when the
    /// corner radius is non-zero; PresetType picks whether the caps bulge outward (1, 4) or curve
    /// inward (2, 3).
    /// </summary>
    class FramedRectangleShape : ShapeBase
    {
        internal FramedRectangleShape(RenderContext context, Single left, Single top, ShapeStyle style) : base(context, left, top, style)
        {
            Runtime3.Bootstrap.Initialize();
        }

        internal override void Draw()
        {
            if (Resources2.FeatureFlags.iew(12372))
            {
                Single left = Left;
                Single top = Top;
                Single width = ShapeContext.GetBounds().Width;
                Single height = ShapeContext.GetBounds().Height;
                RectangleF carEndArea = new RectangleF(left, top, width, height);
                SmoothingMode oldMode = GraphicsCanvas.GetSmoothingMode();
                GraphicsCanvas.SetSmoothingMode(SmoothingMode.AntiAlias); //消除锯齿
                GraphicsPath path = new GraphicsPath();
                path.AddRectangle(carEndArea);
                Brush carEndBkgColor = Annotations.Rendering.AnnotationRenderer.CreatePathBrush(ShapeContext.GetFillStyle(), path); //车尾背景颜色
                Pen border = Annotations.Rendering.AnnotationRenderer.CreatePen(ShapeContext.GetLineFormat());
                Single carEndCornerRadius = 0.0f; //车尾边角弧度
                // The radius is the first adjustment value as a fraction of 100000 of the shorter
                // side, e.g. 50000 on a 200x80 box gives 80*0.5 = 40; without adjustments it is
                // 17% of the height.
                if (ShapeContext.AdjustmentValues != null)
                    if (ShapeContext.AdjustmentValues.Values.Count > 0)
                        carEndCornerRadius = Math.Min(carEndArea.Width, carEndArea.Height) * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000;
                    else
                        carEndCornerRadius = carEndArea.Height * 0.17f;
                else
                    carEndCornerRadius = carEndArea.Height * 0.17f;

                #region 背景颜色绘制
                PointF[] points = new PointF[4]; //车尾勾形图路径点
                if (!ShapeContext.GetFillStyle().Hidden)
                {
                    // A zero radius means plain square ends, so the rectangle is filled directly
                    // and the cap geometry is skipped.
                    if (carEndCornerRadius == 0)
                        GraphicsCanvas.FillRectangle(carEndBkgColor, carEndArea);
                    else
                    {
                        RectangleF fillRect;
                        RectangleF arcRect;
                        GraphicsPath fillPath;
                        // Any PresetType other than 1 to 4 fills and outlines nothing in the
                        // rounded case.
                        switch (ShapeContext.PresetType)
                        {
                            case 2:
                            case 3:
                                // The cap ellipse is the full width and radius tall, so each
                                // half-ellipse reaches radius/2 from its centre line.
                                fillRect = new RectangleF(left, top + height - carEndCornerRadius, width, carEndCornerRadius);
                                arcRect = new RectangleF(left, top + height - carEndCornerRadius, width, carEndCornerRadius);
                                // Points sit on the horizontal centre lines of the two cap
                                // ellipses, radius/2 inside the top and bottom edges; they join
                                // the arc ends with straight sides.
                                points[0] = new PointF(Left, height - carEndCornerRadius / 2.0f + Top);
                                points[1] = new PointF(carEndArea.Width + Left, height - carEndCornerRadius / 2 + Top);
                                points[2] = new PointF(carEndArea.Width + Left, carEndCornerRadius / 2 + Top);
                                points[3] = new PointF(Left, carEndCornerRadius / 2 + Top);
                                GraphicsCanvas.FillEllipse(carEndBkgColor, fillRect);
                                fillPath = new GraphicsPath();
                                // A negative sweep from 0 runs through 270 degrees, the upper half
                                // of the bottom ellipse, so the bottom end curves into the body.
                                fillPath.AddArc(arcRect, 0.0f, -180.0f);
                                fillPath.AddLine(points[0], points[3]);
                                // The same rectangle is reused for the top cap by moving it to the
                                // top edge; its lower half then curves downward into the body.
                                arcRect.Y = Top;
                                fillPath.AddArc(arcRect, 180.0f, 180.0f);
                                fillPath.AddLine(points[2], points[1]);
                                fillPath.CloseFigure();
                                GraphicsCanvas.FillPath(carEndBkgColor, fillPath);
                                break;
                            case 1:
                            case 4:
                                // For outward caps the top ellipse hugs the top edge and the
                                // bottom one is moved to height - radius.
                                RectangleF topFillRect = new RectangleF(carEndArea.Location, new SizeF(carEndArea.Width, carEndCornerRadius));
                                RectangleF topArcRect = new RectangleF(carEndArea.Location, new SizeF(carEndArea.Width, carEndCornerRadius));
                                points[0] = new PointF(Left, carEndCornerRadius / 2.0f + Top);
                                points[1] = new PointF(carEndArea.Width + Left, carEndCornerRadius / 2.0f + Top);
                                // Height - 2*radius + radius + radius/2 reduces to height -
                                // radius/2, the centre line of the bottom cap.
                                points[2] = new PointF(carEndArea.Width + Left, carEndCornerRadius + (carEndArea.Height - carEndCornerRadius * 2) + carEndCornerRadius / 2.0f + Top);
                                points[3] = new PointF(Left, carEndCornerRadius + (carEndArea.Height - carEndCornerRadius * 2) + carEndCornerRadius / 2.0f + Top);
                                GraphicsCanvas.FillEllipse(carEndBkgColor, topFillRect);
                                GraphicsPath outlinePath = new GraphicsPath();
                                outlinePath.AddArc(topArcRect, 0.0f, 180.0f);
                                outlinePath.AddLine(points[0], points[3]);
                                // Unlike the Y offsets in points[2] and points[3], the top
                                // coordinate is added inside the parentheses, giving top + height
                                // - radius.
                                topArcRect.Y = carEndCornerRadius + (carEndArea.Height - carEndCornerRadius * 2 + Top);
                                outlinePath.AddArc(topArcRect, 180.0f, -180.0f);
                                outlinePath.AddLine(points[2], points[1]);
                                outlinePath.CloseFigure();
                                GraphicsCanvas.FillPath(carEndBkgColor, outlinePath);
                                break;
                            default:
                                break;
                        }
                    }
                }
                #endregion

                #region 边线颜色绘制
                // The outline is drawn in a separate pass after the fill so the border lies on top
                // of the background.
                if (!ShapeContext.GetLineFormat().HasNoLine())
                {
                    if (carEndCornerRadius == 0)
                        GraphicsCanvas.akt(border, (Int32)left, (Int32)top, (Int32)width, (Int32)height);
                    else
                    {
                        RectangleF borderRect;
                        RectangleF borderArcRect;
                        switch (ShapeContext.PresetType)
                        {
                            case 2:
                            case 3:
                                // Outline geometry repeats the fill geometry point for point; both
                                // must change together or border and fill drift apart.
                                borderRect = new RectangleF(left, top + height - carEndCornerRadius, width, carEndCornerRadius);
                                borderArcRect = new RectangleF(left, top + height - carEndCornerRadius, width, carEndCornerRadius);
                                points[0] = new PointF(Left, height - carEndCornerRadius / 2.0f + Top);
                                points[1] = new PointF(carEndArea.Width + Left, height - carEndCornerRadius / 2 + Top);
                                points[2] = new PointF(carEndArea.Width + Left, carEndCornerRadius / 2 + Top);
                                points[3] = new PointF(Left, carEndCornerRadius / 2 + Top);
                                GraphicsCanvas.DrawEllipse(border, borderRect);
                                GraphicsCanvas.DrawArc(border, borderArcRect, 0.0f, -180.0f);
                                GraphicsCanvas.DrawLine(border, points[0], points[3]);
                                borderArcRect.Y = Top;
                                GraphicsCanvas.DrawArc(border, borderArcRect, 180.0f, 180.0f);
                                GraphicsCanvas.DrawLine(border, points[2], points[1]);
                                break;
                            case 1:
                            case 4:
                                RectangleF topBorderRect = new RectangleF(carEndArea.Location, new SizeF(carEndArea.Width, carEndCornerRadius));
                                RectangleF topBorderArcRect = new RectangleF(carEndArea.Location, new SizeF(carEndArea.Width, carEndCornerRadius));
                                points[0] = new PointF(Left, carEndCornerRadius / 2.0f + Top);
                                points[1] = new PointF(carEndArea.Width + Left, carEndCornerRadius / 2.0f + Top);
                                points[2] = new PointF(carEndArea.Width + Left, carEndCornerRadius + (carEndArea.Height - carEndCornerRadius * 2) + carEndCornerRadius / 2.0f + Top);
                                points[3] = new PointF(Left, carEndCornerRadius + (carEndArea.Height - carEndCornerRadius * 2) + carEndCornerRadius / 2.0f + Top);
                                GraphicsCanvas.DrawEllipse(border, topBorderRect);
                                GraphicsCanvas.DrawArc(border, topBorderArcRect, 0.0f, 180.0f);
                                GraphicsCanvas.DrawLine(border, points[0], points[3]);
                                topBorderArcRect.Y = carEndCornerRadius + (carEndArea.Height - carEndCornerRadius * 2 + Top);
                                GraphicsCanvas.DrawArc(border, topBorderArcRect, 180.0f, -180.0f);
                                GraphicsCanvas.DrawLine(border, points[2], points[1]);
                                break;
                            default:
                                break;
                        }
                    }
                }
                #endregion

                // The smoothing mode is restored only after the base drawing step, so that step
                // still renders anti-aliased.
                base.DrawStyleText();
                GraphicsCanvas.SetSmoothingMode(oldMode);
            }
        }
    }
}
