/*
 * Draws lines and rectangles with GDI+ pens built from a chart line format, and tests points
 * against rectangles. CreatePen maps width, colour and dash kind to a Pen. DrawLine and
 * DrawRectangle skip invisible formats and create and dispose a pen on every call. The remaining
 * draw and test methods only convert their arguments and forward to those. LoadImage decodes a
 * picture from bytes.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using ChartLineFormats;
using LineFormats;

namespace Charting.Pens
{
    internal struct PenRenderer
    {
        /// <summary>
        /// No pen is cached, so each line creates its own and nothing outlives the call.
        /// </summary>
        public static void DrawLine(RenderTargets.RenderContext context, float x1, float y1, float x2, float y2, ChartLineFormat format)
        {
            if (format.IsVisible())
            {
                using (Pen pen = PenRenderer.CreatePen(format))
                {
                    context.DrawLine(pen, x1, y1, x2, y2);
                }
            }
        }

        public static void DrawLineBetween(RenderTargets.RenderContext context, PointF from, PointF to, ChartLineFormat format)
        {
            PenRenderer.DrawLine(context, from.X, from.Y, to.X, to.Y, format);
        }

        public static void DrawRectangleF(RenderTargets.RenderContext context, RectangleF bounds, ChartLineFormat format)
        {
            PenRenderer.DrawRectangle(context, bounds.X, bounds.Y, bounds.Width, bounds.Height, format);
        }

        /// <summary>
        /// Edges count as inside: with X 0 and Width 10, X = 10 is inside and 10.5 outside. The
        /// last test is written as a negated &lt;=, so a NaN Y also counts as outside.
        /// </summary>
        public static bool IsPointOutside(PointF point, RectangleF bounds)
        {
            return point.X < bounds.X || point.X > bounds.Right || point.Y < bounds.Y || !(point.Y <= bounds.Bottom);
        }

        public static void DrawRectangle(RenderTargets.RenderContext context, float x, float y, float width, float height, ChartLineFormat format)
        {
            if (format.IsVisible())
            {
                using (Pen pen = PenRenderer.CreatePen(format))
                {
                    context.DrawRectangle(pen, x, y, width, height);
                }
            }
        }

        /// <summary>
        /// Width comes from LineStyle.Width and colour from format.Color; when its feature flag is
        /// set it returns null instead. The caller owns and must dispose the returned pen.
        /// </summary>
        public static Pen CreatePen(ChartLineFormat format)
        {
            Pen result;
            if (Resources2.FeatureFlags.IsSet(8924))
            {
                result = null;
            }
            else
            {
                float num = (float)format.LineStyle.Width;
                Pen pen2 = new Pen(format.Color, num);
                if (format.LineStyle.DashStyle == DashKind.Solid)
                {
                    pen2.DashStyle = DashStyle.Solid;
                }
                else if (format.LineStyle.DashStyle == DashKind.Dash)
                {
                    pen2.DashStyle = DashStyle.Custom;
                    // GDI+ measures DashPattern entries in multiples of the pen width. So 19, 5 at
                    // width 1 is a 19 px dash and 5 px gap, and 7, 4 at width 2 is 14 px and 8 px.
                    // Only widths of exactly 1, 2 or 3 get a pattern.
                    if ((double)num == 1.0)
                    {
                        pen2.DashPattern = new float[]
                        {
                            19f,
                            5f
                        };
                    }
                    else if ((double)num == 2.0)
                    {
                        // Widths 2 and 3 share this pattern; at width 3 it becomes 21 px on and 12
                        // px off.
                        pen2.DashPattern = new float[]
                        {
                            7f,
                            4f
                        };
                    }
                    else if ((double)num == 3.0)
                    {
                        pen2.DashPattern = new float[]
                        {
                            7f,
                            4f
                        };
                    }
                }
                else if (format.LineStyle.DashStyle == DashKind.Dot)
                {
                    pen2.DashStyle = DashStyle.Custom;
                    // At width 1 this gives 3 px on and 3 px off; at widths 2 and 3, a dot two
                    // widths long with a four-width gap.
                    if ((double)num == 1.0)
                    {
                        pen2.DashPattern = new float[]
                        {
                            3f,
                            3f
                        };
                    }
                    else if ((double)num == 2.0)
                    {
                        pen2.DashPattern = new float[]
                        {
                            2f,
                            4f
                        };
                    }
                    else if ((double)num == 3.0)
                    {
                        pen2.DashPattern = new float[]
                        {
                            2f,
                            4f
                        };
                    }
                }
                else if (format.LineStyle.DashStyle == DashKind.DashDot)
                {
                    pen2.DashStyle = DashStyle.Custom;
                    // Four entries: dash, gap, dot, gap.
                    if ((double)num == 1.0)
                    {
                        pen2.DashPattern = new float[]
                        {
                            9f,
                            6f,
                            3f,
                            6f
                        };
                    }
                    else if ((double)num == 2.0)
                    {
                        pen2.DashPattern = new float[]
                        {
                            7f,
                            4f,
                            2f,
                            4f
                        };
                    }
                    else if ((double)num == 3.0)
                    {
                        pen2.DashPattern = new float[]
                        {
                            7f,
                            4f,
                            2f,
                            4f
                        };
                    }
                }
                else if (format.LineStyle.DashStyle == DashKind.DashDotDot)
                {
                    pen2.DashStyle = DashStyle.Custom;
                    // Six entries: dash, gap, dot, gap, dot, gap.
                    if ((double)num == 1.0)
                    {
                        pen2.DashPattern = new float[]
                        {
                            9f,
                            3f,
                            3f,
                            3f,
                            3f,
                            3f
                        };
                    }
                    else if ((double)num == 2.0)
                    {
                        pen2.DashPattern = new float[]
                        {
                            7f,
                            4f,
                            2f,
                            4f,
                            2f,
                            4f
                        };
                    }
                    else if ((double)num == 3.0)
                    {
                        pen2.DashPattern = new float[]
                        {
                            7f,
                            4f,
                            2f,
                            4f,
                            2f,
                            4f
                        };
                    }
                }
                else if (format.LineStyle.DashStyle == DashKind.DarkGray)
                {
                    // The gray kinds replace the pen with one painted by a black-on-white hatch of
                    // 70, 50 or 25 percent density, at the same width; format.Color is not used.
                    Color foreColor = Color.Black;
                    Color backColor = Color.White;
                    HatchBrush brush = new HatchBrush(HatchStyle.Percent70, foreColor, backColor);
                    pen2 = new Pen(brush, num);
                }
                else if (format.LineStyle.DashStyle == DashKind.MediumGray)
                {
                    Color foreColor2 = Color.Black;
                    Color backColor2 = Color.White;
                    HatchBrush brush2 = new HatchBrush(HatchStyle.Percent50, foreColor2, backColor2);
                    pen2 = new Pen(brush2, num);
                }
                else if (format.LineStyle.DashStyle == DashKind.LightGray)
                {
                    Color foreColor3 = Color.Black;
                    Color backColor3 = Color.White;
                    HatchBrush brush3 = new HatchBrush(HatchStyle.Percent25, foreColor3, backColor3);
                    pen2 = new Pen(brush3, num);
                }
                else
                {
                    // Any other dash kind draws solid.
                    pen2.DashStyle = DashStyle.Solid;
                }
                result = pen2;
            }
            return result;
        }

        /// <summary>
        /// The picture held in the data of a chart element's background image.
        /// </summary>
        internal static Image LoadImage(DrawingPictureData.ImageData image)
        {
            // The stream is left open, as Image.FromStream needs its stream for the lifetime of
            // the image.
            return Image.FromStream(new System.IO.MemoryStream(image.method_6()));
        }

        public static void DrawRectangleInt(RenderTargets.RenderContext context, Rectangle bounds, ChartLineFormat format)
        {
            // Converts the integer rectangle to floats and reuses the float overload;
            // IsPointOutsideRect below does the same for the point test.
            RectangleF boundsF = new RectangleF((float)bounds.X, (float)bounds.Y, (float)bounds.Width, (float)bounds.Height);
            PenRenderer.DrawRectangleF(context, boundsF, format);
        }

        public static bool IsPointOutsideRect(PointF point, Rectangle bounds)
        {
            RectangleF boundsF = new RectangleF((float)bounds.X, (float)bounds.Y, (float)bounds.Width, (float)bounds.Height);
            return PenRenderer.IsPointOutside(point, boundsF);
        }
    }
}
