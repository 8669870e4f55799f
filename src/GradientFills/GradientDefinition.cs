/*
 * Holds a gradient's shade style, angle, colour stops and corner or centre anchor, and turns them
 * into GDI+ brushes sized to a path's bounding rectangle from PathBounds.E1lZEIVSc.
 * CreateGradientBrush builds a ColorBlend from the stops sorted by position. It then picks a
 * LinearGradientBrush for Linear and a PathGradientBrush for the other styles, shaped by
 * CreateShadePath for Rectangular and Radial. CreateFillBrush instead returns a solid colour taken
 * from the first stop of the gradient held by a FillContext. Both return a transparent brush when
 * the bounds have no width or height.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using GradientPathTypes;
using GradientStops;
using GradientFills;
using GradientStopOrdering;
using DxnOoWZoLxadwUI87CH;
using PathBoundsHelpers;
using ew;

namespace GradientFills
{
    internal class GradientDefinition
    {
        private GradientShadeTypes.GradientShadeType shadeStyle = GradientShadeTypes.GradientShadeType.Linear;

        private float angle = 0f;

        /// <summary>
        /// Stop positions are percentages from 0 to 100, since CreateColorBlend divides them by
        /// 100; stops may be added in any order.
        /// </summary>
        private ColorStopCollection stops = new ColorStopCollection();

        /// <summary>
        /// Only CreateShadePath reads this, to choose the centre or a corner as the focus of
        /// Rectangular and Radial shading.
        /// </summary>
        private GradientPathType pathType = GradientPathType.Center;

        public GradientShadeTypes.GradientShadeType ShadeStyle() => this.shadeStyle;

        public void SetShadeStyle(GradientShadeTypes.GradientShadeType value) => this.shadeStyle = value;

        public float Angle() => this.angle;

        public void SetAngle(float value) => this.angle = value;

        public ColorStopCollection Stops() => this.stops;

        public GradientPathType PathType() => this.pathType;

        public void SetPathType(GradientPathType value) => this.pathType = value;

        private static Color GetShadedColor(FillContext context, float factor, float offset)
        {
            // The context's gradient must hold at least one stop; only the first stop is used,
            // whatever its position.
            Color color = context.GetGradient().Stops()[0].StopColor();
            float alpha = (float)color.A;
            // The offset is truncated to an int, added to each channel, clamped to 0..255 and then
            // scaled by factor, with alpha kept: R = 250, offset 20.7, factor 0.8 gives 270,
            // clamped to 255, then 204.
            int red = color.R + (int)offset;
            int scaledRed = (int)(Math.Max(0f, Math.Min((float)red, 255f)) * factor);
            int green = color.G + (int)offset;
            int scaledGreen = (int)(Math.Max(0f, Math.Min((float)green, 255f)) * factor);
            int blue = color.B + (int)offset;
            int scaledBlue = (int)(Math.Max(0f, Math.Min((float)blue, 255f)) * factor);
            return Color.FromArgb((int)alpha, scaledRed, scaledGreen, scaledBlue);
        }

        internal Brush CreateFillBrush(FillContext context, GraphicsPath path, float factor, float offset)
        {
            RectangleF rectangleF = PathBounds.E1lZEIVSc(path);
            if (rectangleF.Width <= 0f || rectangleF.Height <= 0f)
            {
                // Color.Empty has alpha 0, so a path with empty bounds paints nothing.
                return new SolidBrush(Color.Empty);
            }
            return new SolidBrush(GetShadedColor(context, factor, offset));
        }

        internal Brush CreateGradientBrush(GraphicsPath path, Pen pen, bool option, float factor)
        {
            if (pen != null)
            {
                // Widen changes the caller's path in place, so the bounds and any brush built from
                // the path cover the stroked outline rather than the filled area.
                path.Widen(pen);
            }
            RectangleF rectangleF = PathBounds.E1lZEIVSc(path);
            if (rectangleF.Width > 0f && rectangleF.Height > 0f)
            {
                ColorBlend colorBlend = this.CreateColorBlend(factor);
                if (this.ShadeStyle() == GradientShadeTypes.GradientShadeType.Linear)
                {
                    // The two end colours given here are replaced once InterpolationColors is set.
                    LinearGradientBrush linearGradientBrush = new LinearGradientBrush(rectangleF, Color.Red, Color.Green, (float)this.Angle());
                    linearGradientBrush.InterpolationColors = colorBlend;
                    return linearGradientBrush;
                }
                if (this.ShadeStyle() == GradientShadeTypes.GradientShadeType.Rectangular)
                {
                    // Rectangular and Radial shade across an outline built from the bounds and
                    // PathType rather than across the path itself.
                    GraphicsPath shadePath = this.CreateShadePath(rectangleF);
                    PathGradientBrush pathGradientBrush = new PathGradientBrush(shadePath);
                    pathGradientBrush.InterpolationColors = colorBlend;
                    return pathGradientBrush;
                }
                if (this.ShadeStyle() == GradientShadeTypes.GradientShadeType.Radial)
                {
                    GraphicsPath shadePath2 = this.CreateShadePath(rectangleF);
                    PathGradientBrush pathGradientBrush2 = new PathGradientBrush(shadePath2);
                    pathGradientBrush2.InterpolationColors = colorBlend;
                    return pathGradientBrush2;
                }
                PathGradientBrush pathGradientBrush3 = new PathGradientBrush(path);
                pathGradientBrush3.InterpolationColors = colorBlend;
                return pathGradientBrush3;
            }
            return new SolidBrush(Color.Empty);
        }

        /// <summary>
        /// The gradient brush for a rectangle: the same brush as for a path that outlines it,
        /// with the stop colours unscaled.
        /// </summary>
        internal Brush CreateRectBrush(RectangleF rectangle)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(rectangle);
            return this.CreateGradientBrush(path, null, false, 1f);
        }

        private ColorBlend CreateColorBlend(float factor)
        {
            // Copies the stops so that sorting leaves the collection's own order unchanged.
            ArrayList arrayList = new ArrayList();
            for (int i = 0; i < this.stops.Count; i++)
            {
                arrayList.Add(this.stops[i]);
            }
            IComparer comparer = new StopPositionComparer();
            arrayList.Sort(comparer);
            int count = arrayList.Count;
            ArrayList arrayList2 = new ArrayList();
            ArrayList arrayList3 = new ArrayList();
            for (int j = 0; j < count; j++)
            {
                ColorStop stop = (ColorStop)arrayList[j];
                Color color = stop.StopColor();
                // Each RGB channel is scaled by factor and truncated, alpha kept, so factor 0.5
                // turns R = 200 into 100; factor must keep channels within 255, since
                // Color.FromArgb throws otherwise.
                int red = (int)((float)stop.StopColor().R * factor);
                int green = (int)((float)stop.StopColor().G * factor);
                int blue = (int)((float)stop.StopColor().B * factor);
                Color value = Color.FromArgb((int)color.A, red, green, blue);
                float position = (float)((float)stop.StopPosition() / 100f);
                arrayList2.Add(value);
                arrayList3.Add(position);
                // A ColorBlend must start at 0 and end at 1, so the first and last colours are
                // repeated there when no stop sits on an end: stops at 20 and 80 give 0, 0.2, 0.8,
                // 1, and one stop at 50 gives 0, 0.5, 1.
                if (j == 0 && position != 0f)
                {
                    arrayList2.Insert(0, value);
                    arrayList3.Insert(0, 0);
                }
                if (j == count - 1 && position != 1f)
                {
                    arrayList2.Add(value);
                    arrayList3.Add(1);
                }
            }
            Color[] array = new Color[arrayList2.Count];
            float[] array2 = new float[arrayList3.Count];
            // In a PathGradientBrush blend, 0 is the outline and 1 the centre, so non-linear
            // styles read the lists backwards and take 1 minus each position, putting stop
            // position 0 at the centre: colours A, A, B, B at 0, 0.2, 0.8, 1 become B, B, A, A at
            // the same positions.
            bool flag = this.ShadeStyle() != GradientShadeTypes.GradientShadeType.Linear;
            for (int k = 0; k < arrayList2.Count; k++)
            {
                int index = k;
                if (flag)
                {
                    index = arrayList2.Count - 1 - k;
                }
                Color color2 = (Color)arrayList2[index];
                float num = (float)Convert.ToDouble(arrayList3[index]);
                num = (flag ? (1f - num) : num);
                array[k] = color2;
                array2[k] = num;
            }
            return new ColorBlend
            {
                Colors = array,
                Positions = array2
            };
        }

        private GraphicsPath CreateShadePath(RectangleF bounds)
        {
            GraphicsPath graphicsPath = new GraphicsPath();
            if (this.PathType() == GradientPathType.Center)
            {
                if (this.ShadeStyle() == GradientShadeTypes.GradientShadeType.Rectangular)
                {
                    graphicsPath.AddRectangle(bounds);
                }
                else
                {
                    // Half the diagonal as radius puts all four corners on the circle, so the
                    // whole rectangle is covered: a 60 by 80 box gives sqrt(30² + 40²) = 50.
                    float num = (float)Math.Sqrt((double)(bounds.Width / 2f * (bounds.Width / 2f) + bounds.Height / 2f * (bounds.Height / 2f)));
                    PointF pointF = new PointF(bounds.Left + bounds.Width / 2f, bounds.Top + bounds.Height / 2f);
                    graphicsPath.AddEllipse(pointF.X - num, pointF.Y - num, 2f * num, 2f * num);
                }
            }
            else
            {
                PointF empty = PointF.Empty;
                if (this.PathType() == GradientPathType.TopLeft)
                {
                    empty = new PointF(bounds.Left, bounds.Top);
                }
                else if (this.PathType() == GradientPathType.BottomLeft)
                {
                    empty = new PointF(bounds.Left, bounds.Bottom);
                }
                else if (this.PathType() == GradientPathType.BottomRight)
                {
                    empty = new PointF(bounds.Right, bounds.Bottom);
                }
                else
                {
                    empty = new PointF(bounds.Right, bounds.Top);
                }
                if (this.ShadeStyle() == GradientShadeTypes.GradientShadeType.Rectangular)
                {
                    // Twice the bounds' size centred on the corner, so the bounds fill one quarter
                    // and the colours spread outward from that corner.
                    RectangleF rectangleF = RectangleF.Empty;
                    rectangleF.X = empty.X - bounds.Width;
                    rectangleF.Y = empty.Y - bounds.Height;
                    rectangleF.Width = 2f * bounds.Width;
                    rectangleF.Height = 2f * bounds.Height;
                    graphicsPath.AddRectangle(rectangleF);
                }
                else
                {
                    // The full diagonal as radius puts the opposite corner on the circle: a 30 by
                    // 40 box gives 50.
                    float num2 = (float)Math.Sqrt((double)(bounds.Width * bounds.Width + bounds.Height * bounds.Height));
                    graphicsPath.AddEllipse(empty.X - num2, empty.Y - num2, 2f * num2, 2f * num2);
                }
            }
            return graphicsPath;
        }
    }
}
