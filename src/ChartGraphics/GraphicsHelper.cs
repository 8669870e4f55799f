/*
 * Turns shape style data into GDI+ drawing objects and geometry. It builds brushes from fill
 * settings, and pens with dash patterns, compound stripes and custom end caps. It draws text
 * plain, stacked, rotated or as styled runs, and computes several bounding rectangles that widen a
 * shape's box for line width, caps, adjustment values or rotation. Every member is static, and the
 * only shared state is DefaultFont, which the static constructor sets once. CreateDashedPen passes
 * cap work to ApplyLineCaps and SetLineCap; DrawLabel chooses DrawRichText or DrawPlainText, both
 * of which measure through MeasureText; the offset and label bounds size their caps through
 * GetCapSize.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using TextStyling;
using AlignedTextLayout;
using RenderTargets;
using AngleConversion;
using System.Text.RegularExpressions;
using System.Collections;
using LabelTextDirections;

namespace ChartGraphics
{
    /// <summary>
    /// A struct that serves only as a holder of static members; it declares no instance fields, so
    /// an instance carries nothing the static methods do not already offer.
    /// </summary>
    internal struct GraphicsHelper
    {
        /// <summary>
        /// Assigned once in the static constructor to an 8-point font whose family name comes from
        /// the resource lookup. It is a static, writable field, so any code that replaces it
        /// changes the font seen by every later reader.
        /// </summary>
        internal static System.Drawing.Font DefaultFont;

        /// <summary>
        /// 获取填充样式画刷
        /// </summary>
        internal static System.Drawing.Brush CreatePathBrush(FillContext fill, System.Drawing.Drawing2D.GraphicsPath path)
        {
            // A fill of kind None still yields a real brush, painted with Color.Empty (all
            // channels zero, so fully transparent), which lets callers fill without a null check.
            // Each call creates a new brush that the caller owns and must dispose.
            if (fill.IsNone())
            {
                return new System.Drawing.SolidBrush(System.Drawing.Color.Empty);
            }
            System.Drawing.Brush brush = null;
            if (fill.IsGradient())
            {
                // Gradient fills get a brush fitted to the path; the other three arguments are
                // fixed here, so only the path varies between calls.
                brush = fill.GetGradient().CreateGradientBrush(path, null, false, 1);
            }
            else
            {
                brush = new System.Drawing.SolidBrush(fill.GetColor());
            }
            return brush;
        }

        /// <summary>
        /// Follows the same three-way choice as CreatePathBrush, but a gradient brush comes from
        /// CreateFillBrush, which also receives the whole fill and an x/y offset for shifting the
        /// gradient relative to the path. Solid and None fills ignore both offsets.
        /// </summary>
        internal static System.Drawing.Brush CreatePathBrushWithOffset(FillContext fill, System.Drawing.Drawing2D.GraphicsPath path, float offsetX, float offsetY)
        {
            if (fill.IsNone())
            {
                return new System.Drawing.SolidBrush(System.Drawing.Color.Empty);
            }
            System.Drawing.Brush brush = null;
            if (fill.IsGradient())
            {
                brush = fill.GetGradient().CreateFillBrush(fill, path, offsetX, offsetY);
            }
            else
            {
                brush = new System.Drawing.SolidBrush(fill.GetColor());
            }
            return brush;
        }

        /// <summary>
        /// Rectangle variant of the brush choice: a gradient is fitted to the given rectangle
        /// instead of a path. A new brush is returned on every call, transparent for None.
        /// </summary>
        internal static System.Drawing.Brush CreateRectBrush(FillContext fill, System.Drawing.RectangleF rectangle)
        {
            if (fill.IsNone())
            {
                return new System.Drawing.SolidBrush(System.Drawing.Color.Empty);
            }
            System.Drawing.Brush brush = null;
            if (fill.IsGradient())
            {
                brush = fill.GetGradient().CreateRectBrush(rectangle);
            }
            else
            {
                brush = new System.Drawing.SolidBrush(fill.GetColor());
            }
            return brush;
        }

        /// <summary>
        /// Works like CreateRectBrush, except that a solid fill's color first passes through
        /// AdjustColor with colorFactor and colorOffset. Gradient fills ignore both values and get
        /// the plain rectangle gradient.
        /// </summary>
        internal static System.Drawing.Brush CreateRectShadedBrush(FillContext fill, System.Drawing.RectangleF rectangle, float colorFactor, float colorOffset)
        {
            if (fill.IsNone())
            {
                return new System.Drawing.SolidBrush(System.Drawing.Color.Empty);
            }
            System.Drawing.Brush brush = null;
            if (fill.IsGradient())
            {
                brush = fill.GetGradient().CreateRectBrush(rectangle);
            }
            else
            {
                brush = new System.Drawing.SolidBrush(AdjustColor(fill, colorFactor, colorOffset));
            }
            return brush;
        }

        /// <summary>
        /// 获取线型画笔
        /// </summary>
        internal static System.Drawing.Pen CreateDashedPen(App.ShapeLines.ShapeLine line)
        {
            // When IsEnabled reports true, the method returns at once with a Color.Empty pen, so
            // no width, dash pattern, compound array or cap is applied to it.
            if (line.IsEnabled())
            {
                return new System.Drawing.Pen(System.Drawing.Color.Empty);
            }
            System.Drawing.Pen pen = null;
            // Both branches build the same pen from the line's fill color and width; only mode 0
            // goes on to set a dash style, so any other mode draws a solid line.
            if (line.GetMode() != 0)
            {
                pen = new System.Drawing.Pen(line.GetFillColor(), line.GetLineWidth());
            }
            else
            {
                pen = new System.Drawing.Pen(line.GetFillColor(), line.GetLineWidth());
                // Custom dash patterns count in multiples of the pen width, so {4,4} on a 2-wide
                // pen draws 8 units on and 8 off. Solid, and any style not listed, keeps the pen's
                // default solid style.
                switch (line.GetLineStyle())
                {
                    case LineStyle.Dash:
                        {
                            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                            pen.DashPattern = new float[] { 4, 4 };
                        }
                        break;
                    case LineStyle.DashDot:
                        {
                            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                            // Dash-dot repeats a 4-long dash, a 3 gap, a 1-long dot and another 3
                            // gap, all in pen-width units.
                            pen.DashPattern = new float[] { 4, 3, 1, 3 };
                        }
                        break;
                    case LineStyle.Dot:
                        {
                            // Dot, SquareDot, SmallDot and SystemDot all map to the same GDI+ Dot
                            // style and so render alike; RoundDot differs only by rounding the end
                            // of each dash.
                            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        }
                        break;
                    case LineStyle.SquareDot:
                        {
                            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        }
                        break;
                    case LineStyle.SmallDot:
                        {
                            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        }
                        break;
                    case LineStyle.RoundDot:
                        {
                            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                            pen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
                        }
                        break;
                    case LineStyle.Solid:
                        {
                            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        }
                        break;
                    case LineStyle.SystemDot:
                        {
                            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        }
                        break;
                }
            }
            // A compound array splits the pen's width into stripes, given as start/end pairs of
            // fractions from 0 to 1. Double {0,1/3,2/3,1} draws the two outer thirds and leaves
            // the middle third empty; ThickThin draws 0 to 3/5 and 4/5 to 1. Any other kind leaves
            // the pen as a single stripe.
            switch (line.GetOutline())
            {
                case CompoundLineKind.Triple:
                    {
                        // Triple draws stripes at 0 to 1/6, 2/6 to 4/6 and 5/6 to 1, so the middle
                        // stripe is twice as wide as the outer ones, with gaps of 1/6 between
                        // them.
                        pen.CompoundArray = new float[] { 0, 1f / 6, 2f / 6, 4f / 6, 5f / 6, 1 };
                        break;
                    }
                case CompoundLineKind.ThinThick:
                    {
                        pen.CompoundArray = new float[] { 0, 1f / 5, 2f / 5, 1 };
                        break;
                    }
                case CompoundLineKind.ThickThin:
                    {
                        pen.CompoundArray = new float[] { 0, 3f / 5, 4f / 5, 1 };
                        break;
                    }
                case CompoundLineKind.Double:
                    {
                        pen.CompoundArray = new float[] { 0, 1f / 3, 2f / 3, 1 };
                        break;
                    }
            }
            // Caps come last, after the dash and compound settings, and land on the pen that is
            // returned; the caller owns that pen together with its custom caps.
            ApplyLineCaps(pen, line);
            return pen;
        }

        /// <summary>
        /// The start cap uses GetStartCap with its width and length. The end cap uses GetEndCap
        /// with GetEndCapWidth and GetEndCapLength.
        /// </summary>
        private static void ApplyLineCaps(System.Drawing.Pen pen, App.ShapeLines.ShapeLine line)
        {
            // A cap type of None leaves that end of the pen alone, so the pen's default flat cap
            // stays; the bool argument tells SetLineCap which end receives the cap.
            if (line.GetStartCap() != LineEndType.None)
            {
                SetLineCap(pen, line.GetStartCap(), line.GetStartCapWidth(), line.GetStartCapLength(), true, line);
            }
            if (line.GetEndCap() != LineEndType.None)
            {
                SetLineCap(pen, line.GetEndCap(), line.GetEndCapWidth(), line.GetEndCapLength(), false, line);
            }
        }

        /// <summary>
        /// 绘制文本
        /// </summary>
        internal static void DrawLabel(RenderTargets.RenderContext context, Styling4.ShapeStyle style, System.Drawing.RectangleF bounds, string text, LabelTextDirection direction, System.Drawing.Font font, System.Drawing.Color color, ShapeKind.LabelAlignment hAlign, ShapeKind.LabelAlignment vAlign)
        {
            // Styled runs take priority. When the style holds any, the text, font, color,
            // direction and alignment arguments are all ignored, and the style's own settings
            // drive the layout.
            if (style.GetTextRuns().Count > 0)
            {
                DrawRichText(context, style, bounds);
            }
            else
            {
                // Plain text is drawn only when it is non-empty, so a null or empty string draws
                // nothing. This is also why DrawPlainText never divides by a zero character count.
                if (text != null && text != "")
                {
                    int angle = 0;
                    // Rotate90 maps to -90 and Rotate270 to +90. DrawPlainText rotates by -angle,
                    // so Rotate90 ends up as RotateTransform(90). Stacked and Horizontal both pass
                    // 0, because stacking is detected from the style inside DrawPlainText rather
                    // than from the angle.
                    switch (direction)
                    {
                        case LabelTextDirection.Rotate90:
                            {
                                angle = -90;
                            }
                            break;
                        case LabelTextDirection.Rotate270:
                            {
                                angle = 90;
                            }
                            break;
                        case LabelTextDirection.Horizontal:
                            {
                                angle = 0;
                            }
                            break;
                        case LabelTextDirection.Stacked:
                            {
                                angle = 0;
                            }
                            break;
                    }
                    DrawPlainText(context, style, bounds, text, angle, font, color, hAlign, vAlign);
                }
            }
        }

        private static void DrawRichText(RenderTargets.RenderContext context, Styling4.ShapeStyle style, System.Drawing.RectangleF bounds)
        {
            // The layout settings come from the style alone. Alignment goes through
            // ToStringAlignment, so Left and Top become Near, Right and Bottom become Far, and
            // Center stays Center; the text direction value is stored in Flags.
            TextStyling.TextFormatSettings settings = new TextStyling.TextFormatSettings();
            settings.Trimming = style.GetTrimming();
            settings.HorizontalAlignment = ToStringAlignment(style.GetHorizontalAlignment());
            settings.Flags = style.GetTextDirection();
            settings.VerticalAlignment = ToStringAlignment(style.GetVerticalAlignment());
            System.Drawing.SizeF size;
            // For Rotate270 the layout box keeps its position and height but takes the one-line
            // width of the style's text. That width is measured against a size of int.MaxValue on
            // both axes, so wrapping cannot shrink it.
            if (style.GetTextDirection() == LabelTextDirection.Rotate270)
            {
                size = MeasureText(context, style.GetText(), style.GetFont(), new System.Drawing.SizeF(2147483647, 2147483647));
                bounds = new System.Drawing.RectangleF(bounds.X, bounds.Y, size.Width, bounds.Height);
            }
            // The layout is built before any transform is changed; the rotation below affects only
            // how the context maps the layout when Draw runs.
            AlignedTextLayout.TextBlockLayout layout = new AlignedTextLayout.TextBlockLayout(bounds, settings, style.GetTextRuns(), style.GetFont());
            ShapeKind.LabelAlignment vertical = style.GetVerticalAlignment();
            ShapeKind.LabelAlignment horizontal = style.GetHorizontalAlignment();
            // Both vertical directions rotate about the box center: Rotate270 by -90 and Rotate90
            // by +90, the same signs the plain-text path ends up using. A single translation,
            // chosen by the vertical and horizontal alignment pair, then moves the rotated text
            // into place.
            if (style.GetTextDirection() == LabelTextDirection.Rotate270 || style.GetTextDirection() == LabelTextDirection.Rotate90)
            {
                float dir = -90;
                if (style.GetTextDirection() == LabelTextDirection.Rotate90)
                {
                    dir = 90;
                }
                // The center is truncated to whole pixels: bounds (10, 20, 101, 51) give a center
                // of (60, 45), not (60.5, 45.5).
                System.Drawing.Point center = new System.Drawing.Point((int)(bounds.Left + bounds.Width / 2), (int)(bounds.Top + bounds.Height / 2));
                System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
                // RotateAt turns about the center. Each Translate that follows uses Matrix's
                // default prepend order, so its offsets are applied in the text's own unrotated
                // coordinates, before the rotation.
                matrix.RotateAt(dir, new System.Drawing.PointF(center.X, center.Y));
                if (vertical == ShapeKind.LabelAlignment.Center && horizontal == ShapeKind.LabelAlignment.Center)
                {
                    // Center/Center shifts along the text's own y axis by the gap between the box
                    // center x and half the style width: center.X 60 with style width 100 gives
                    // -(60 - 50) = -10.
                    matrix.Translate(0, -(center.X - style.GetWidth() / 2));
                }
                else if (vertical == ShapeKind.LabelAlignment.Top && horizontal == ShapeKind.LabelAlignment.Center)
                {
                    matrix.Translate(bounds.Height / 2 - bounds.Width / 2, bounds.Height / 2 - (center.X - style.GetWidth() / 2) - 5);
                }
                else if (vertical == ShapeKind.LabelAlignment.Top && horizontal == ShapeKind.LabelAlignment.Left)
                {
                    matrix.Translate(bounds.Height / 2 - bounds.Width / 4, bounds.Height / 2 - center.X - 5);
                }
                else if (vertical == ShapeKind.LabelAlignment.Top && horizontal == ShapeKind.LabelAlignment.Right)
                {
                    // Top/Right has two offsets. If the style is wider than the bounds, the y
                    // shift is half the style height plus half the style width; otherwise it is
                    // half the height minus half the width.
                    if (style.GetWidth() > bounds.Width)
                    {
                        matrix.Translate(bounds.Height / 2 - bounds.Width / 2, style.GetHeight() / 2 + style.GetWidth() / 2);
                    }
                    else
                    {
                        matrix.Translate(bounds.Height / 2 - bounds.Width / 2, style.GetHeight() / 2 - style.GetWidth() / 2);
                    }
                }
                else if (vertical == ShapeKind.LabelAlignment.Top && horizontal == ShapeKind.LabelAlignment.Justify)
                {
                    matrix.Translate(bounds.Height / 2 - bounds.Width / 4, bounds.Height / 2 - center.X - 5);
                }
                else if (vertical == ShapeKind.LabelAlignment.Center && horizontal == ShapeKind.LabelAlignment.Left)
                {
                    matrix.Translate(0, -(center.X - bounds.Left));
                }
                else if (vertical == ShapeKind.LabelAlignment.Center && horizontal == ShapeKind.LabelAlignment.Right)
                {
                    matrix.Translate(0, -(center.X - style.GetWidth() + bounds.Left));
                }
                else if (vertical == ShapeKind.LabelAlignment.Center && horizontal == ShapeKind.LabelAlignment.Justify)
                {
                    matrix.Translate(0, -(center.X - bounds.Left));
                }
                else if (vertical == ShapeKind.LabelAlignment.Bottom && horizontal == ShapeKind.LabelAlignment.Left)
                {
                    // The Bottom rows branch on whether the bounds are wider than the style, and
                    // both of their offsets are negated. For example, Bottom/Left with bounds
                    // wider than the style moves x by -(h/2 - w/2) and y by -(h/2 + style width).
                    if (bounds.Width > style.GetWidth())
                    {
                        matrix.Translate(-(bounds.Height / 2f - bounds.Width / 2), -(bounds.Height / 2f + style.GetWidth()));
                    }
                    else
                    {
                        matrix.Translate(-(bounds.Height / 2f - bounds.Width / 2), -(bounds.Height / 2f + bounds.Width / 2 - bounds.Left));
                    }
                }
                else if (vertical == ShapeKind.LabelAlignment.Bottom && horizontal == ShapeKind.LabelAlignment.Center)
                {
                    if (bounds.Width > style.GetWidth())
                    {
                        matrix.Translate(-(bounds.Height / 2 - bounds.Width / 2), -(bounds.Height / 2 + style.GetWidth() / 2 - bounds.Left));
                    }
                    else
                    {
                        matrix.Translate(-(bounds.Height / 2 - bounds.Width / 2), -(bounds.Height / 2 - (style.GetWidth() / 2 - bounds.Width / 2) - bounds.Left));
                    }
                }
                else if (vertical == ShapeKind.LabelAlignment.Bottom && horizontal == ShapeKind.LabelAlignment.Right)
                {
                    if (bounds.Width > style.GetWidth())
                    {
                        matrix.Translate(-(bounds.Height / 2 - style.GetWidth()), -(bounds.Height / 2 + style.GetWidth() / 2 + bounds.Left));
                    }
                    else
                    {
                        matrix.Translate(-(bounds.Height / 2 - (style.GetWidth() - bounds.Width + 10)), -(bounds.Height / 2 - style.GetWidth() / 2 - bounds.Left));
                    }
                }
                else if (vertical == ShapeKind.LabelAlignment.Bottom && horizontal == ShapeKind.LabelAlignment.Justify)
                {
                    if (bounds.Width > style.GetWidth())
                    {
                        matrix.Translate(-(bounds.Height / 2 - bounds.Width / 2), -(bounds.Height / 2 + style.GetWidth()));
                    }
                    else
                    {
                        matrix.Translate(-(bounds.Height / 2 - bounds.Width / 2), -(bounds.Height / 2 + bounds.Width / 2 - bounds.Left));
                    }
                }
                else if (vertical == ShapeKind.LabelAlignment.Justify && horizontal == ShapeKind.LabelAlignment.Left)
                {
                    // Justify/Left and Justify/Justify use the same plain offset: center.X less
                    // half the box height on x, and center.Y less half the box width on y.
                    matrix.Translate(center.X - bounds.Height / 2, center.Y - bounds.Width / 2);
                }
                else if (vertical == ShapeKind.LabelAlignment.Justify && horizontal == ShapeKind.LabelAlignment.Center)
                {
                    // Justify/Center: a style narrower than the bounds shifts y by half the style
                    // width. Otherwise a quarter of the overflow is taken off x and added to y:
                    // style width 140 against bounds width 100 gives a shift of 10.
                    if (style.GetWidth() < bounds.Width)
                    {
                        matrix.Translate(center.X - bounds.Height / 2, center.Y - style.GetWidth() / 2);
                    }
                    else
                    {
                        float shift = (style.GetWidth() - bounds.Width) / 4;
                        matrix.Translate(center.X - bounds.Height / 2 - shift, center.Y + shift);
                    }
                }
                else if (vertical == ShapeKind.LabelAlignment.Justify && horizontal == ShapeKind.LabelAlignment.Right)
                {
                    if (style.GetWidth() < bounds.Width)
                    {
                        matrix.Translate(center.X - bounds.Height / 2, (bounds.Height / 2 - bounds.Width / 2) + style.GetWidth() / 2);
                    }
                    else
                    {
                        // Justify/Right with an overflow subtracts the whole excess width from x,
                        // not a fraction of it: 140 against 100 takes off 40.
                        float overflow = style.GetWidth() - bounds.Width;
                        matrix.Translate(center.X - bounds.Height / 2 - overflow, center.Y + style.GetWidth() / 2);
                    }
                }
                else if (vertical == ShapeKind.LabelAlignment.Justify && horizontal == ShapeKind.LabelAlignment.Justify)
                {
                    matrix.Translate(center.X - bounds.Height / 2, center.Y - bounds.Width / 2);
                }
                // The matrix is multiplied into the context's current transform. This method does
                // not restore that transform after Draw.
                context.MultiplyTransform(matrix);
            }

            // Draws with whatever transform the context now holds: unchanged for horizontal text,
            // rotated and shifted for the two vertical directions.
            layout.Draw(context);
        }

        private static void DrawPlainText(RenderTargets.RenderContext context, Styling4.ShapeStyle style, System.Drawing.RectangleF bounds, string text, int angle, System.Drawing.Font font, System.Drawing.Color fontColor, ShapeKind.LabelAlignment hAlign, ShapeKind.LabelAlignment vAlign)
        {
            // The typographic format leaves out the extra padding GDI+ normally adds around
            // measured and drawn text, so positions line up with MeasureText's results.
            System.Drawing.StringFormat format = new System.Drawing.StringFormat(System.Drawing.StringFormat.GenericTypographic);
            // This one-line size, measured with no practical width limit, feeds both the stacked
            // column height and the vertical shift in the 90-degree branch.
            System.Drawing.SizeF size = MeasureText(context, text, font, new System.Drawing.SizeF(2147483647, 2147483647));
            if (style.GetTextDirection() == LabelTextDirection.Stacked)
            {
                // Stacked text is placed in a fixed 12-unit column, so it wraps down a narrow
                // strip. stackHeight estimates the strip's height as the average character width
                // times 2n-1 slots: 4 characters measuring 40 wide give 40 / 4 * 7 = 70.
                float columnWidth = 12;
                int charCount = text.Length;
                int slotCount = charCount * 2 - 1;
                float stackHeight = size.Width / charCount * slotCount;
                if (vAlign == ShapeKind.LabelAlignment.Center && hAlign == ShapeKind.LabelAlignment.Center)
                {
                    // Each alignment pair picks the column's x and, for the Center and Bottom
                    // rows, its y. Apart from Left, which keeps bounds.X, x comes from
                    // bounds.Width alone: width 200 gives 200 / 2 - 6 = 94 for Center, and 200 - 6
                    // = 194 for Right.
                    bounds = new System.Drawing.RectangleF(bounds.Width / 2 - columnWidth / 2, bounds.Y, columnWidth, bounds.Height);
                }
                else if (vAlign == ShapeKind.LabelAlignment.Top && hAlign == ShapeKind.LabelAlignment.Left)
                {
                    bounds = new System.Drawing.RectangleF(bounds.X, bounds.Y, columnWidth, bounds.Height);
                }
                else if (vAlign == ShapeKind.LabelAlignment.Top && hAlign == ShapeKind.LabelAlignment.Center)
                {
                    bounds = new System.Drawing.RectangleF(bounds.Width / 2 - columnWidth / 2, bounds.Y, columnWidth, bounds.Height);
                }
                else if (vAlign == ShapeKind.LabelAlignment.Top && hAlign == ShapeKind.LabelAlignment.Right)
                {
                    bounds = new System.Drawing.RectangleF(bounds.Width - columnWidth / 2, bounds.Y, columnWidth, bounds.Height);
                }
                else if (vAlign == ShapeKind.LabelAlignment.Top && hAlign == ShapeKind.LabelAlignment.Justify)
                {
                    bounds = new System.Drawing.RectangleF(bounds.Width - columnWidth, bounds.Y, columnWidth, bounds.Height);
                }
                else if (vAlign == ShapeKind.LabelAlignment.Center && hAlign == ShapeKind.LabelAlignment.Left)
                {
                    // The Center rows start the column at half the box height less half the
                    // estimated stack height: height 100 with stackHeight 70 gives y = 15. The
                    // column still keeps the full box height.
                    bounds = new System.Drawing.RectangleF(bounds.X, bounds.Height / 2 - stackHeight / 2, columnWidth, bounds.Height);
                }
                else if (vAlign == ShapeKind.LabelAlignment.Center && hAlign == ShapeKind.LabelAlignment.Right)
                {
                    bounds = new System.Drawing.RectangleF(bounds.Width - columnWidth / 2, bounds.Height / 2 - stackHeight / 2, columnWidth, bounds.Height);
                }
                else if (vAlign == ShapeKind.LabelAlignment.Center && hAlign == ShapeKind.LabelAlignment.Justify)
                {
                    bounds = new System.Drawing.RectangleF(bounds.Width - columnWidth, bounds.Height / 2 - stackHeight / 2, columnWidth, bounds.Height);
                }
                else if (vAlign == ShapeKind.LabelAlignment.Bottom && hAlign == ShapeKind.LabelAlignment.Left)
                {
                    // The Bottom rows start the column at half the box height, whatever the text
                    // length.
                    bounds = new System.Drawing.RectangleF(bounds.X, bounds.Height / 2, columnWidth, bounds.Height);
                }
                else if (vAlign == ShapeKind.LabelAlignment.Bottom && hAlign == ShapeKind.LabelAlignment.Center)
                {
                    bounds = new System.Drawing.RectangleF(bounds.Width / 2 - columnWidth / 2, bounds.Height / 2, columnWidth, bounds.Height);
                }
                else if (vAlign == ShapeKind.LabelAlignment.Bottom && hAlign == ShapeKind.LabelAlignment.Right)
                {
                    bounds = new System.Drawing.RectangleF(bounds.Width - columnWidth / 2, bounds.Height / 2, columnWidth, bounds.Height);
                }
                else if (vAlign == ShapeKind.LabelAlignment.Bottom && hAlign == ShapeKind.LabelAlignment.Justify)
                {
                    bounds = new System.Drawing.RectangleF(bounds.Width - columnWidth, bounds.Height / 2, columnWidth, bounds.Height);
                }
                else if (vAlign == ShapeKind.LabelAlignment.Justify && hAlign == ShapeKind.LabelAlignment.Left)
                {
                    bounds = new System.Drawing.RectangleF(bounds.X, bounds.Y, columnWidth, bounds.Height);
                }
                else if (vAlign == ShapeKind.LabelAlignment.Justify && hAlign == ShapeKind.LabelAlignment.Center)
                {
                    bounds = new System.Drawing.RectangleF(bounds.Width / 2 - columnWidth / 2, bounds.Y, columnWidth, bounds.Height);
                }
                else if (vAlign == ShapeKind.LabelAlignment.Justify && hAlign == ShapeKind.LabelAlignment.Right)
                {
                    bounds = new System.Drawing.RectangleF(bounds.Width - columnWidth / 2, bounds.Y, columnWidth, bounds.Height);
                }
                else if (vAlign == ShapeKind.LabelAlignment.Justify && hAlign == ShapeKind.LabelAlignment.Justify)
                {
                    bounds = new System.Drawing.RectangleF(bounds.Width - columnWidth, bounds.Y, columnWidth, bounds.Height);
                }
            }
            else
            {
                // Text that is not stacked keeps its bounds and relies on StringFormat alignment
                // for both axes.
                format.Alignment = ToStringAlignment(hAlign);
                format.LineAlignment = ToStringAlignment(vAlign);
            }
            // Abs folds +90 and -90 into one branch; the sign survives in RotateTransform(-angle).
            // An angle of 0 draws straight into the bounds.
            switch (Math.Abs(angle))
            {
                case 90:
                    {
                        System.Drawing.Point center = new System.Drawing.Point((int)(bounds.Left + bounds.Width / 2), (int)(bounds.Top + bounds.Height / 2));
                        // The origin moves to the box center before the rotation, so the swapped
                        // rectangle built below, which is centered on the origin, lands centered
                        // on the original box. Bounds 40 wide and 100 high become (-50, -20, 100,
                        // 40), so the text runs along the long side.
                        context.TranslateTransform(center.X, center.Y);
                        context.RotateTransform(-angle);
                        // Top and Bottom slide the text along its own line by the box height less
                        // the text width plus 10, in opposite directions: height 100 with text 60
                        // wide moves it by 50.
                        if (vAlign == ShapeKind.LabelAlignment.Bottom)
                        {
                            context.TranslateTransform(-(bounds.Height - size.Width + 10), 0);
                        }
                        else if (vAlign == ShapeKind.LabelAlignment.Top)
                        {
                            context.TranslateTransform(bounds.Height - size.Width + 10, 0);
                        }
                        bounds = new System.Drawing.RectangleF(-(bounds.Height / 2), -(bounds.Width / 2), bounds.Height, bounds.Width);
                        context.DrawString(text, font, new System.Drawing.SolidBrush(fontColor), bounds, format);
                        // The context is reset to an identity transform rather than restored to a
                        // saved one, so any transform set before this call is cleared as well.
                        context.ResetTransform();
                    }
                    break;
                case 0:
                    {
                        context.DrawString(text, font, new System.Drawing.SolidBrush(fontColor), bounds, format);
                    }
                    break;
                default:
                    {
                        // Wrapping is turned off, and the measuring width is the box diagonal
                        // truncated to an int: a 30 by 40 box allows 50. The text is measured as
                        // one line no longer than fits from corner to corner.
                        double diagonal = Math.Sqrt(Math.Pow(bounds.Width, 2) + Math.Pow(bounds.Height, 2));
                        format.FormatFlags = System.Drawing.StringFormatFlags.NoWrap;
                        var measured = context.MeasureString(text, font, (int)diagonal, format);
                        context.TranslateTransform(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
                        context.RotateTransform(-angle);

                        // The text rectangle is centered on the origin, which the translate above
                        // placed at the box center, so the rotated text turns about its own
                        // middle.
                        System.Drawing.RectangleF textRect = new System.Drawing.RectangleF(-measured.Width / 2, -measured.Height / 2, measured.Width, measured.Height);
                        context.DrawString(text, font, new System.Drawing.SolidBrush(fontColor), textRect, format);
                        context.ResetTransform();
                    }
                    break;
            }
        }

        /// <summary>
        /// Center maps to Center, Left and Top to Near, and Right and Bottom to Far. Any other
        /// value, Justify included, falls back to Near, the same as Left or Top.
        /// </summary>
        public static System.Drawing.StringAlignment ToStringAlignment(ShapeKind.LabelAlignment alignment)
        {
            if (alignment == ShapeKind.LabelAlignment.Center)
            {
                return System.Drawing.StringAlignment.Center;
            }
            if (alignment == ShapeKind.LabelAlignment.Left || alignment == ShapeKind.LabelAlignment.Top)
            {
                return System.Drawing.StringAlignment.Near;
            }
            if (alignment == ShapeKind.LabelAlignment.Bottom || alignment == ShapeKind.LabelAlignment.Right)
            {
                return System.Drawing.StringAlignment.Far;
            }
            return System.Drawing.StringAlignment.Near;
        }

        /// <summary>
        /// Rounds up, then converts to int: 12.1 gives 13 and -1.5 gives -1.
        /// </summary>
        internal static int CeilToInt(double value)
        {
            return (int)Math.Ceiling(value);
        }

        /// <summary>
        /// Returns a tighter width than GDI+ reports. It draws the text into a scratch bitmap and
        /// scans from the right for the last inked column. Null or empty text returns width 0 and
        /// one line height. Text that matches the resource pattern takes a separate path, measured
        /// with trailing spaces and bracketed by a marker string; layoutSize limits only the other
        /// path.
        /// </summary>
        public static System.Drawing.SizeF MeasureText(RenderTargets.RenderContext context, string text, System.Drawing.Font font, System.Drawing.SizeF layoutSize)
        {
            // lineHeight, the font height rounded up, is the height returned for empty text and
            // also the one-line threshold: any measured height under 1.5 lines counts as a single
            // line.
            int lineHeight = CeilToInt(context.GetMeasurer().GetFontHeight(font));

            if (text == null || text.Length == 0)
            {
                return new System.Drawing.SizeF(0, lineHeight);
            }
            // The pattern comes from the resource lookup and is compiled on every call. The match
            // is tried on the whole text and again on its last character alone.
            Regex regex = new Regex(Resources2.FeatureFlags.IUuZohKNx(26222));
            if (regex.IsMatch(text) || regex.IsMatch(text.Substring(text.Length - 1)))
            {
                System.Drawing.SizeF size = context.MeasureString(text, font, new System.Drawing.PointF(0, 0), new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.MeasureTrailingSpaces));
                // A result taller than 1.5 lines is returned exactly as measured, trailing spaces
                // included.
                if (size.Height > lineHeight * 1.5)
                {
                    return size;
                }
                // A single line is measured with the marker string on both sides, and the marker
                // is also measured alone; the text width is the difference. A padded width of 50
                // with a marker width of 15 gives 50 - 30 = 20. These recursive calls follow
                // whichever path their own text selects.
                string hideStr = Resources2.FeatureFlags.IUuZohKNx(26248);
                string realStr = hideStr + text + hideStr;
                System.Drawing.SizeF maxSize = new System.Drawing.SizeF(2147483647, 2147483647);
                System.Drawing.SizeF hideStrSize = MeasureText(context, hideStr, font, maxSize);
                System.Drawing.SizeF realStrSize = MeasureText(context, realStr, font, maxSize);
                // A difference of zero or less falls back to a fifth of the line height, so a
                // 15-high line reports width 3. The height still comes from the first measurement.
                float textWidth = realStrSize.Width - 2 * hideStrSize.Width > 0 ? realStrSize.Width - 2 * hideStrSize.Width : lineHeight / 5f;
                return new System.Drawing.SizeF(textWidth, size.Height);
            }
            // For all other text, the typographic format with trailing spaces counted is measured
            // inside layoutSize.
            System.Drawing.StringFormat fmt = new System.Drawing.StringFormat(System.Drawing.StringFormat.GenericTypographic);
            fmt.FormatFlags |= System.Drawing.StringFormatFlags.MeasureTrailingSpaces;
            System.Drawing.SizeF realSize = context.MeasureString(text, font, layoutSize, fmt);
            bool padded = false;
            // For a single line, a resource string is appended and the layout width grows by one
            // line height to make room for it. The padded flag then makes the pixel scan sample
            // only the middle row.
            if (realSize.Height < lineHeight * 1.5)
            {
                text += Resources2.FeatureFlags.IUuZohKNx(26242);
                layoutSize.Width += lineHeight;
                realSize = context.MeasureString(text, font, layoutSize, fmt);
                padded = true;
            }

            // If the rounded height is under 1, or the width is under 1 (or NaN, which fails the
            // >= test), the pixel scan is skipped and the GDI+ measurement is returned as is.
            int height = CeilToInt(realSize.Height);
            if (height < 1 || !(realSize.Width >= 1))
            {
                return realSize;
            }
            // The scratch bitmap is a tenth of the measured width, truncated, and at least 10
            // pixels: a width of 250 gives 25, and 60 gives 10. The text is drawn so its right
            // edge meets the bitmap's right edge, so only the tail of the text falls inside.
            int num = (int)(realSize.Width * 0.1);
            if (num < 10)
            {
                num = 10;
            }
            System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(num, height);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp);
            float width = CeilToInt(realSize.Width);
            if (padded)
            {
                g.Clear(System.Drawing.Color.White);
                g.DrawString(text, font, System.Drawing.Brushes.Black, num - width, 0, fmt);
                // The scan walks columns from the right, taking 1 off width per column, until row
                // lineHeight / 2 shows a non-white red value. The column where it stops is
                // subtracted too: width 80 with ink in the third column from the edge ends at 77.
                for (int k = num - 1; k >= 0; k--)
                {
                    width--;
                    if (bmp.GetPixel(k, lineHeight / 2).R != 255)
                    {
                        break;
                    }
                }
            }
            else
            {
                g.Clear(System.Drawing.Color.White);
                System.Drawing.RectangleF r = new System.Drawing.RectangleF(num - width, 0, width, height);
                g.DrawString(text, font, System.Drawing.Brushes.Black, r, fmt);
                // Without padding, every row of each column is checked. The first column from the
                // right holding any non-white pixel stops the scan, and width++ gives that column
                // back, so only blank columns are removed: width 80 with two blank columns ends at
                // 78.
                for (int column = num - 1; column >= 0; column--)
                {
                    width--;
                    int row;
                    for (row = 0; row < height; row++)
                    {
                        if (bmp.GetPixel(column, row).R != 255)
                        {
                            break;
                        }
                    }
                    if (row < height)
                    {
                        width++;
                        break;
                    }
                }
            }
            // Both GDI+ objects are disposed before returning. The height is the rounded-up
            // measured height, while the width reflects the pixel trim.
            if (bmp != null) bmp.Dispose();
            if (g != null) g.Dispose();
            return new System.Drawing.SizeF(width, height);
        }

        /// <summary>
        /// Returns a quarter of the font's Size, in whatever unit the font uses: 8 gives 2.
        /// </summary>
        internal static float GetQuarterFontSize(System.Drawing.Font font)
        {
            return (float)(font.Size / 4);
        }

        /// <summary>
        /// Returns the bounds of a straight line shape together with its end decorations. It starts
        /// from the four corners of the style box; when IsEnabled returns false, it adds points
        /// marking each cap's widest part. For arrow-like caps these are two points across the line
        /// at the cap's base; with no cap they sit half a line width either side of the end;
        /// Diamond and Oval push one point outward past the end.
        /// </summary>
        internal static System.Drawing.RectangleF GetArrowBounds(Styling4.ShapeStyle style)
        {
            App.ShapeLines.ShapeLine line = style.GetLine();
            System.Collections.ArrayList pts = new System.Collections.ArrayList();
            pts.Add(new System.Drawing.PointF(style.GetLeft(), style.GetTop()));
            pts.Add(new System.Drawing.PointF(style.GetLeft(), style.GetBounds().Bottom));
            pts.Add(new System.Drawing.PointF(style.GetBounds().Right, style.GetTop()));
            pts.Add(new System.Drawing.PointF(style.GetBounds().Right, style.GetBounds().Bottom));
            if (!line.IsEnabled())
            {
                float lineWidth = line.GetLineWidth();
                float itemPadding = 0;
                float arrowPadding = 0;
                // The start cap's length comes from GetStartCapLength and its width from
                // GetStartCapWidth, as 2, 3 or 5 times the line width. Any other value leaves 0.
                switch (line.GetStartCapLength())
                {
                    case LineEndLength.Short:
                        arrowPadding = 2 * lineWidth;
                        break;
                    case LineEndLength.Medium:
                        arrowPadding = 3 * lineWidth;
                        break;
                    case LineEndLength.Long:
                        arrowPadding = 5 * lineWidth;
                        break;
                }
                switch (line.GetStartCapWidth())
                {
                    case LineEndWidth.Narrow:
                        itemPadding = 2 * lineWidth;
                        break;
                    case LineEndWidth.Medium:
                        itemPadding = 3 * lineWidth;
                        break;
                    case LineEndWidth.Wide:
                        itemPadding = 5 * lineWidth;
                        break;
                }

                // Arrow caps add two line widths to both sizes: a 2-wide line with Medium length
                // and width gives 3 * 2 + 4 = 10 for each.
                if (line.GetStartCap() == LineEndType.Arrow)
                {
                    itemPadding += 2 * lineWidth;
                    arrowPadding += 2 * lineWidth;
                }

                // wSquare is the box diagonal. wItem and hItem split a distance along that
                // diagonal into x and y parts: a 30 by 40 box (diagonal 50) with arrowPadding 10
                // gives 6 and 8. Only Triangle, Stealth and Arrow set them, so other caps keep
                // their base point at the corner.
                double wSquare = Math.Sqrt(Math.Pow(style.GetWidth(), 2) + Math.Pow(style.GetHeight(), 2));
                double wItem = 0, hItem = 0;

                switch (line.GetStartCap())
                {
                    case LineEndType.Triangle:
                    case LineEndType.Stealth:
                    case LineEndType.Arrow:
                        wItem = style.GetWidth() * arrowPadding / wSquare;
                        hItem = style.GetHeight() * arrowPadding / wSquare;
                        break;
                }

                // For directions 1 to 4 the start corner is top-left, bottom-left, bottom-right
                // and top-right, matching pBegin below. tailxb and tailyt step in from that corner
                // toward the box interior by wItem and hItem.
                double tailxb = style.Direction == 1 || style.Direction == 2 ? style.GetLeft() + wItem : style.GetBounds().Right - wItem;
                double tailyt = style.Direction == 1 || style.Direction == 4 ? style.GetTop() + hItem : style.GetBounds().Bottom - hItem;
                double pBeginX, pBeginY, pEndX, pEndY;
                switch (style.Direction)
                {
                    case 2:
                        pBeginX = style.GetBounds().X;
                        pBeginY = style.GetBounds().Bottom;
                        pEndX = style.GetBounds().Right;
                        pEndY = style.GetBounds().Y;
                        break;
                    case 3:
                        pBeginX = style.GetBounds().Right;
                        pBeginY = style.GetBounds().Bottom;
                        pEndX = style.GetBounds().X;
                        pEndY = style.GetBounds().Y;
                        break;
                    case 4:
                        pBeginX = style.GetBounds().Right;
                        pBeginY = style.GetBounds().Y;
                        pEndX = style.GetBounds().X;
                        pEndY = style.GetBounds().Bottom;
                        break;
                    case 1:
                    default:
                        pBeginX = style.GetBounds().X;
                        pBeginY = style.GetBounds().Y;
                        pEndX = style.GetBounds().Right;
                        pEndY = style.GetBounds().Bottom;
                        break;
                }
                double tailpw = itemPadding;
                // With no start cap, the two points sit half a line width either side of the start
                // corner. Otherwise they sit half of itemPadding either side of the stepped-in
                // base point, across the line from begin to end.
                System.Drawing.PointF[] points = line.GetStartCap() == LineEndType.None
                      ? GetPerpendicularPoints(pBeginX, pBeginY, pBeginX, pBeginY, lineWidth, pEndX, pEndY)
                      : GetPerpendicularPoints(pBeginX, pBeginY, tailxb, tailyt, tailpw, pEndX, pEndY);
                pts.AddRange(points);
                if (line.GetStartCap() == LineEndType.Diamond)
                {
                    // Diamond and Oval also add a point beyond the start corner, outside the box,
                    // at half the cap length along the diagonal. Their cross points above stayed
                    // at the corner itself, because wItem was 0 for them at that stage.
                    double padd2 = arrowPadding / 2;
                    wItem = style.GetWidth() * padd2 / wSquare;
                    hItem = style.GetHeight() * padd2 / wSquare;
                    double arrowx2 = style.Direction == 1 || style.Direction == 2 ? style.GetLeft() - wItem : style.GetBounds().Right + wItem;
                    double arrowy2 = style.Direction == 1 || style.Direction == 4 ? style.GetTop() - hItem : style.GetBounds().Bottom + hItem;
                    pts.Add(new System.Drawing.PointF((float)arrowx2, (float)arrowy2));
                }
                else if (line.GetStartCap() == LineEndType.Oval)
                {
                    double padd2 = arrowPadding / 2;
                    wItem = style.GetWidth() * padd2 / wSquare;
                    hItem = style.GetHeight() * padd2 / wSquare;
                    double arrowx2 = style.Direction == 1 || style.Direction == 2 ? style.GetLeft() - wItem : style.GetBounds().Right + wItem;
                    double arrowy2 = style.Direction == 1 || style.Direction == 4 ? style.GetTop() - hItem : style.GetBounds().Bottom + hItem;
                    pts.Add(new System.Drawing.PointF((float)arrowx2, (float)arrowy2));
                }

                // The end cap repeats the start-cap sizing with GetEndCapLength and
                // GetEndCapWidth: the same 2, 3 or 5 line-width multiples, plus two line widths
                // for Arrow.
                float endWidth = 0, endLength = 0;
                switch (line.GetEndCapLength())
                {
                    case LineEndLength.Short:
                        endLength = 2 * lineWidth;
                        break;
                    case LineEndLength.Medium:
                        endLength = 3 * lineWidth;
                        break;
                    case LineEndLength.Long:
                        endLength = 5 * lineWidth;
                        break;
                }
                switch (line.GetEndCapWidth())
                {
                    case LineEndWidth.Narrow:
                        endWidth = 2 * lineWidth;
                        break;
                    case LineEndWidth.Medium:
                        endWidth = 3 * lineWidth;
                        break;
                    case LineEndWidth.Wide:
                        endWidth = 5 * lineWidth;
                        break;
                }

                if (line.GetEndCap() == LineEndType.Arrow)
                {
                    endWidth += 2 * lineWidth;
                    endLength += 2 * lineWidth;
                }

                double wSquare2 = Math.Sqrt(Math.Pow(style.GetWidth(), 2) + Math.Pow(style.GetHeight(), 2));
                double wItem2 = 0, hItem2 = 0;

                switch (line.GetEndCap())
                {
                    case LineEndType.Triangle:
                    case LineEndType.Stealth:
                    case LineEndType.Arrow:
                        wItem2 = style.GetWidth() * endLength / wSquare2;
                        hItem2 = style.GetHeight() * endLength / wSquare2;
                        break;
                }

                // The end corner is the one opposite the start: direction 1 ends bottom-right, 2
                // top-right, 3 top-left and 4 bottom-left. tailxb2 and tailyt2 step back from that
                // corner toward the start.
                double tailxb2 = style.Direction == 3 || style.Direction == 4 ? style.GetLeft() + wItem2 : style.GetBounds().Right - wItem2;
                double tailyt2 = style.Direction == 3 || style.Direction == 2 ? style.GetTop() + hItem2 : style.GetBounds().Bottom - hItem2;
                double capX, capY, farX, farY;
                switch (style.Direction)
                {
                    case 1:
                        capX = style.GetBounds().Right;
                        capY = style.GetBounds().Bottom;
                        farX = style.GetLeft();
                        farY = style.GetTop();
                        break;
                    case 2:
                        capX = style.GetBounds().Right;
                        capY = style.GetTop();
                        farX = style.GetLeft();
                        farY = style.GetBounds().Bottom;
                        break;
                    case 4:
                        capX = style.GetLeft();
                        capY = style.GetBounds().Bottom;
                        farX = style.GetBounds().Right;
                        farY = style.GetTop();
                        break;
                    case 3:
                    default:
                        capX = style.GetLeft();
                        capY = style.GetTop();
                        farX = style.GetBounds().Right;
                        farY = style.GetBounds().Bottom;
                        break;
                }
                double tailpw2 = endWidth;
                System.Drawing.PointF[] points2 = line.GetEndCap() == LineEndType.None
                    ? GetPerpendicularPoints(capX, capY, capX, capY, lineWidth, farX, farY)
                    : GetPerpendicularPoints(capX, capY, tailxb2, tailyt2, tailpw2, farX, farY);
                pts.AddRange(points2);
                if (line.GetEndCap() == LineEndType.Diamond)
                {
                    double halfLength = endLength / 2;
                    wItem2 = style.GetWidth() * halfLength / wSquare2;
                    hItem2 = style.GetHeight() * halfLength / wSquare2;
                    double arrowx = style.Direction == 3 || style.Direction == 4 ? style.GetLeft() - wItem2 : style.GetBounds().Right + wItem2;
                    double arrowy = style.Direction == 3 || style.Direction == 2 ? style.GetTop() - hItem2 : style.GetBounds().Bottom + hItem2;

                    pts.Add(new System.Drawing.PointF((float)arrowx, (float)arrowy));
                }
                else if (line.GetEndCap() == LineEndType.Oval)
                {
                    double halfLength = endLength / 2;
                    wItem2 = style.GetWidth() * halfLength / wSquare2;
                    hItem2 = style.GetHeight() * halfLength / wSquare2;
                    double arrowx = style.Direction == 3 || style.Direction == 4 ? style.GetLeft() - wItem2 : style.GetBounds().Right + wItem2;
                    double arrowy = style.Direction == 3 || style.Direction == 2 ? style.GetTop() - hItem2 : style.GetBounds().Bottom + hItem2;

                    pts.Add(new System.Drawing.PointF((float)arrowx, (float)arrowy));
                    // Oval end caps add four more points: half the cap length left and right of
                    // the end corner, and half the cap width above and below it. This covers a
                    // round cap in both axes, even on a nearly flat line.
                    pts.Add(new System.Drawing.PointF((float)(capX - endLength / 2), (float)capY));
                    pts.Add(new System.Drawing.PointF((float)(capX + endLength / 2), (float)capY));
                    pts.Add(new System.Drawing.PointF((float)capX, (float)(capY - endWidth / 2)));
                    pts.Add(new System.Drawing.PointF((float)capX, (float)(capY + endWidth / 2)));
                }
            }

            // ToPointArray removes null entries before converting. Every entry added here is a
            // PointF, so all corner and cap points reach GetBoundingRect.
            return GetBoundingRect(ToPointArray(pts));
        }

        /// <summary>
        /// Returns the two points at distance width / 2 from the center, on the line through it
        /// that is perpendicular to start-end. Horizontal and vertical segments are handled
        /// directly. Otherwise the code intersects that line with a circle of radius width / 2.
        /// Start (0,0), end (10,10), center (0,0) and width 2 give about (-0.707, 0.707) and
        /// (0.707, -0.707).
        /// </summary>
        private static System.Drawing.PointF[] GetPerpendicularPoints(double startX, double startY, double centerX, double centerY, double width, double endX, double endY)
        {
            // Equal y values mean a horizontal segment, so the points sit straight above and below
            // the center. This check also catches a start equal to the end.
            if (endY == startY)
                return new System.Drawing.PointF[] { new System.Drawing.PointF((float)centerX, (float)(centerY - width / 2)), new System.Drawing.PointF((float)centerX, (float)(centerY + width / 2)) };
            if (endX == startX)
                return new System.Drawing.PointF[] { new System.Drawing.PointF((float)(centerX - width / 2), (float)centerY), new System.Drawing.PointF((float)(centerX + width / 2), (float)centerY) };

            // Both coordinates differ here, so the slope is finite and non-zero, and -1 / slope is
            // defined.
            double slope = (endY - startY) / (endX - startX);
            double k = -1 / slope;
            double intercept = centerY - k * centerX;

            // Substituting y = kx + b into (x - cx)^2 + (y - cy)^2 = r^2 gives these coefficients.
            // The line passes through the circle's center, so the discriminant is positive for any
            // width above 0; a width of 0 returns the center twice.
            double qa = 1 + k * k;
            double qb = 2 * k * intercept - 2 * centerX - 2 * centerY * k;
            double qc = centerX * centerX + centerY * centerY + intercept * intercept - width / 2 * width / 2 - 2 * centerY * intercept;
            double x1 = (-qb - Math.Sqrt(qb * qb - 4 * qa * qc)) / (2 * qa);
            double x2 = (-qb + Math.Sqrt(qb * qb - 4 * qa * qc)) / (2 * qa);
            double y1 = k * x1 + intercept;
            double y2 = k * x2 + intercept;

            return new System.Drawing.PointF[] { new System.Drawing.PointF((float)x1, (float)y1), new System.Drawing.PointF((float)x2, (float)y2) };
        }

        /// <summary>
        /// Encloses the points in an integer-aligned rectangle. Left and top are truncated toward
        /// zero, and width and height are rounded up from there with a minimum of 1. Points (1.5,
        /// 2.5) and (10.2, 7.1) give (1, 2, 10, 6). Points after the first that equal (0,0) are
        /// skipped, and an empty array gives (0, 0, 1, 1).
        /// </summary>
        internal static System.Drawing.RectangleF GetBoundingRect(System.Drawing.PointF[] vpts)
        {
            float minX = 0;
            float maxX = 0;
            float minY = 0;
            float maxY = 0;
            if (vpts.Length > 0)
            {
                minX = vpts[0].X;
                maxX = vpts[0].X;
                minY = vpts[0].Y;
                maxY = vpts[0].Y;
            }
            for (int i = 1; i < vpts.Length; i++)
            {
                System.Drawing.PointF point = vpts[i];
                if (point == System.Drawing.PointF.Empty)
                    continue;
                if (point.X < minX)
                    minX = point.X;
                if (point.X > maxX)
                    maxX = point.X;
                if (point.Y < minY)
                    minY = point.Y;
                if (point.Y > maxY)
                    maxY = point.Y;
            }
            float left = (int)minX;
            float top = (int)minY;
            float w2 = (int)Math.Ceiling(maxX - left);
            if (w2 == 0)
                w2 = 1;
            float h2 = (int)Math.Ceiling(maxY - top);
            if (h2 == 0)
                h2 = 1;
            return new System.Drawing.RectangleF(left, top, w2, h2);
        }

        /// <summary>
        /// Removes null entries from the passed list in place, so the caller's ArrayList changes.
        /// The i-- keeps the index on the item that shifts into the removed slot. Any entry that is
        /// not a PointF throws InvalidCastException when it is unboxed.
        /// </summary>
        internal static System.Drawing.PointF[] ToPointArray(System.Collections.ArrayList lts)
        {
            for (int i = 0; i < lts.Count; i++)
            {
                if (lts[i] == null)
                {
                    lts.RemoveAt(i);
                    i--;
                }
            }

            System.Drawing.PointF[] tvpts = new System.Drawing.PointF[lts.Count];
            for (int i = 0; i < lts.Count; i++)
            {
                tvpts[i] = (System.Drawing.PointF)lts[i];
            }
            return tvpts;
        }

        /// <summary>
        /// Sizes a box from the two adjustments with index 327 and 328. Each value is divided by
        /// 21600 and scaled by the width or height; without any adjustments, fixed factors are
        /// used. The signs of the two values decide how the adjusted sizes combine with the style
        /// bounds, and the result is then inflated by the line width.
        /// </summary>
        internal static System.Drawing.RectangleF GetRotatedBounds(Styling4.ShapeStyle style)
        {
            float adjustWidth = 0;
            float adjustHeight = 0;
            // These defaults hold when adjustments exist but none has index 327 or 328. 1111 /
            // 21600 and 26041 / 21600 equal the factors used in the no-adjustment branch below.
            float adjustX = 1111;
            float adjustY = 26041;
            System.Collections.ArrayList adjustments = style.Geometry.Adjustments;
            if (adjustments.Count > 0)
            {
                foreach (Adjustments.ShapeAdjustment lt in adjustments)
                {
                    if (lt.GetIndex() == 327)
                        adjustX = System.Convert.ToSingle(lt.GetValue());
                    if (lt.GetIndex() == 328)
                        adjustY = System.Convert.ToSingle(lt.GetValue());
                }
                // Width 200 with adjustX 10800 gives adjustWidth 100, and height 50 with adjustY
                // 32400 gives adjustHeight 75. Abs keeps the sizes positive, while adjustX and
                // adjustY keep their signs for the branch choice below.
                adjustWidth = Math.Abs(style.GetWidth() * (adjustX / 21600));
                adjustHeight = Math.Abs(style.GetHeight() * (adjustY / 21600));
            }
            else
            {
                adjustX = 1111;
                adjustY = 26041;
                adjustWidth = Math.Abs(style.GetWidth() * (float)0.051435184);
                adjustHeight = Math.Abs(style.GetHeight() * (float)1.2056018);
            }
            System.Drawing.RectangleF result;
            result = default(System.Drawing.RectangleF);
            // With both values positive, each side takes the adjusted size when it is strictly
            // larger than the style size, and the style size when it is strictly smaller. If an
            // adjusted size equals the style size, no branch matches and result stays the default
            // zero-size rectangle at (0,0) until the inflate.
            if (adjustX > 0 && adjustY > 0)
            {
                if (adjustWidth > style.GetWidth() && adjustHeight > style.GetHeight())
                {
                    result = new System.Drawing.RectangleF(style.GetLeft(), style.GetTop(), adjustWidth, adjustHeight);
                }
                else if (adjustWidth > style.GetWidth() && adjustHeight < style.GetHeight())
                {
                    result = new System.Drawing.RectangleF(style.GetLeft(), style.GetTop(), adjustWidth, style.GetBounds().Height);
                }
                else if (adjustWidth < style.GetWidth() && adjustHeight > style.GetHeight())
                {
                    result = new System.Drawing.RectangleF(style.GetLeft(), style.GetTop(), style.GetBounds().Width, adjustHeight);
                }
                else if (adjustWidth < style.GetWidth() && adjustHeight < style.GetHeight())
                {
                    result = new System.Drawing.RectangleF(style.GetLeft(), style.GetTop(), style.GetBounds().Width, style.GetBounds().Height);
                }
            }
            else if (adjustX < 0 && adjustY > 0)
            {
                if (adjustHeight > style.GetHeight())
                {
                    result = new System.Drawing.RectangleF(style.GetLeft(), style.GetTop(), adjustWidth + style.GetBounds().Width + 1, adjustHeight);
                }
                else
                {
                    result = new System.Drawing.RectangleF(style.GetLeft(), style.GetTop(), adjustWidth + style.GetBounds().Width + 1, style.GetBounds().Height);
                }
            }
            else if (adjustX < 0 && adjustY < 0)
            {
                result = new System.Drawing.RectangleF(style.GetLeft(), style.GetTop(), adjustWidth + style.GetBounds().Width + 1, adjustHeight + style.GetBounds().Height);
            }
            else if (adjustWidth > style.GetWidth())
            {
                result = new System.Drawing.RectangleF(style.GetLeft(), style.GetTop(), adjustWidth, adjustHeight + style.GetBounds().Height + 1);
            }
            else
            {
                result = new System.Drawing.RectangleF(style.GetLeft(), style.GetTop(), style.GetBounds().Width, adjustHeight + style.GetBounds().Height + 1);
            }
            // Inflate grows the box by the line width on each side: a 2-wide line moves left and
            // top by 2 and adds 4 to both width and height.
            result.Inflate(style.GetLine().GetLineWidth(), style.GetLine().GetLineWidth());
            return result;
        }

        /// <summary>
        /// Shifts each RGB channel by offset (truncated to an int), clamps the result to 0..255,
        /// then scales by factor and truncates; alpha passes through unchanged. R 200 with offset
        /// 80.7 and factor 0.5 gives 280, clamped to 255, then 127. A factor above 1 can push a
        /// channel past 255, and Color.FromArgb then throws ArgumentException.
        /// </summary>
        private static System.Drawing.Color AdjustColor(FillContext fill, float factor, float offset)
        {
            System.Drawing.Color oldColor = fill.GetColor();
            float alpha = oldColor.A;
            float red = oldColor.R + (int)offset;
            red = (float)(Math.Max(0, Math.Min(red, 255)) * factor);
            float green = oldColor.G + (int)offset;
            green = (float)(Math.Max(0, Math.Min(green, 255)) * factor);
            float blue = oldColor.B + (int)offset;
            blue = (float)(Math.Max(0, Math.Min(blue, 255)) * factor);
            return System.Drawing.Color.FromArgb((int)alpha, (int)red, (int)green, (int)blue);
        }

        /// <summary>
        /// Picks a cap width g and length h, builds the GDI+ cap for the end type, and assigns it
        /// to the pen's start or end. For lines at most 1 wide, g depends only on the type (8 for
        /// Arrow, 4 for the other listed types); thicker lines use 3 or 5 whatever the type. GDI+
        /// scales cap sizes by the pen width, so a 4-wide Wide/Long triangle spans 20 by 20.
        /// </summary>
        private static void SetLineCap(System.Drawing.Pen pen, LineEndType paint, LineEndWidth capSize, LineEndLength capLength, bool isStart, App.ShapeLines.ShapeLine line)
        {
            float g = 0, h = 0;
            if (line.GetLineWidth() <= 1)
            {
                if (capSize == LineEndWidth.Narrow)
                {
                    switch (paint)
                    {
                        case LineEndType.Triangle:
                            g = 4;
                            break;
                        case LineEndType.Stealth:
                            g = 4;
                            break;
                        case LineEndType.Diamond:
                            g = 4;
                            break;
                        case LineEndType.Oval:
                            g = 4;
                            break;
                        case LineEndType.Arrow:
                            g = 8;
                            break;
                    }
                }
                else if (capSize == LineEndWidth.Medium)
                {
                    switch (paint)
                    {
                        case LineEndType.Triangle:
                            g = 4;
                            break;
                        case LineEndType.Stealth:
                            g = 4;
                            break;
                        case LineEndType.Diamond:
                            g = 4;
                            break;
                        case LineEndType.Oval:
                            g = 4;
                            break;
                        case LineEndType.Arrow:
                            g = 8;
                            break;
                    }
                }
                else
                {
                    switch (paint)
                    {
                        case LineEndType.Triangle:
                            g = 4;
                            break;
                        case LineEndType.Stealth:
                            g = 4;
                            break;
                        case LineEndType.Diamond:
                            g = 4;
                            break;
                        case LineEndType.Oval:
                            g = 4;
                            break;
                        case LineEndType.Arrow:
                            g = 8;
                            break;
                    }
                }

                // h for thin lines: Short gives 4 (8 for Arrow); Medium gives 6 for Triangle, 4
                // for Stealth, Diamond and Oval, and 10 for Arrow; any other length gives 6, or 10
                // for Arrow. Unlisted types keep 0.
                if (capLength == LineEndLength.Short)
                {
                    switch (paint)
                    {
                        case LineEndType.Triangle:
                            h = 4;
                            break;
                        case LineEndType.Stealth:
                            h = 4;
                            break;
                        case LineEndType.Diamond:
                            h = 4;
                            break;
                        case LineEndType.Oval:
                            h = 4;
                            break;
                        case LineEndType.Arrow:
                            h = 8;
                            break;
                    }
                }
                else if (capLength == LineEndLength.Medium)
                {
                    switch (paint)
                    {
                        case LineEndType.Triangle:
                            h = 6;
                            break;
                        case LineEndType.Stealth:
                            h = 4;
                            break;
                        case LineEndType.Diamond:
                            h = 4;
                            break;
                        case LineEndType.Oval:
                            h = 4;
                            break;
                        case LineEndType.Arrow:
                            h = 10;
                            break;
                    }
                }
                else
                {
                    switch (paint)
                    {
                        case LineEndType.Triangle:
                            h = 6;
                            break;
                        case LineEndType.Stealth:
                            h = 6;
                            break;
                        case LineEndType.Diamond:
                            h = 6;
                            break;
                        case LineEndType.Oval:
                            h = 6;
                            break;
                        case LineEndType.Arrow:
                            h = 10;
                            break;
                    }
                }
            }
            else
            {
                // Lines wider than 1 get g of 3 for Narrow or Medium and 5 otherwise. The length
                // follows the same rule: 3 for Short or Medium, 5 otherwise.
                if (capSize == LineEndWidth.Narrow)
                {
                    g = 3;
                }
                else if (capSize == LineEndWidth.Medium)
                {
                    g = 3;
                }
                else
                {
                    g = 5;
                }
                if (capLength == LineEndLength.Short)
                {
                    h = 3;
                }
                else if (capLength == LineEndLength.Medium)
                {
                    h = 3;
                }
                else
                {
                    h = 5;
                }
            }

            switch (paint)
            {
                case LineEndType.Triangle:
                    {
                        // An AdjustableArrowCap takes width g and height h in pen-width multiples,
                        // producing a filled triangle with its tip at the line end.
                        AdjustableArrowCap cmCap = new AdjustableArrowCap(g, h);
                        if (isStart)
                        {
                            pen.CustomStartCap = cmCap;
                        }
                        else
                        {
                            pen.CustomEndCap = cmCap;
                        }
                        break;
                    }
                case LineEndType.Stealth:
                    {
                        AdjustableArrowCap cmCap = new AdjustableArrowCap(g, h);
                        // A MiddleInset of 0.9 pulls the arrowhead's base far toward its tip,
                        // which gives the notched stealth shape; Triangle keeps the default inset
                        // of 0.
                        cmCap.MiddleInset = (float)0.9;
                        if (isStart)
                        {
                            pen.CustomStartCap = cmCap;
                        }
                        else
                        {
                            pen.CustomEndCap = cmCap;
                        }
                    }
                    break;
                case LineEndType.Diamond:
                    {
                        // The diamond is a filled path centered on the line end, in cap
                        // coordinates where x runs across the line and y along it. g 4 and h 6 put
                        // its corners at ±2 across and ±3 along.
                        GraphicsPath diamondPath = new GraphicsPath();
                        System.Drawing.PointF[] diamondPoints = new System.Drawing.PointF[]
                        {
                    new System.Drawing.PointF(-g / 2, 0),
                    new System.Drawing.PointF(0,-h / 2),
                    new System.Drawing.PointF(g / 2,0),
                    new System.Drawing.PointF(0,h / 2),
                        };
                        diamondPath.AddPolygon(diamondPoints);
                        CustomLineCap cmCap2 = new CustomLineCap(diamondPath, null);
                        if (isStart)
                        {
                            pen.CustomStartCap = cmCap2;
                        }
                        else
                        {
                            pen.CustomEndCap = cmCap2;
                        }
                    }
                    break;
                case LineEndType.Oval:
                    {
                        GraphicsPath ovalPath = new GraphicsPath();
                        // Oval: an ellipse g across and h along the line, centered on the end
                        // point and used as the cap's fill path.
                        System.Drawing.RectangleF rect = new System.Drawing.RectangleF(-g / 2, -h / 2, g, h);
                        ovalPath.AddEllipse(rect);
                        CustomLineCap cmCap3 = new CustomLineCap(ovalPath, null);
                        if (isStart)
                        {
                            pen.CustomStartCap = cmCap3;
                        }
                        else
                        {
                            pen.CustomEndCap = cmCap3;
                        }
                    }
                    break;
                case LineEndType.Arrow:
                    // Arrow caps are stroked, not filled. Two lines from (±g/2, -h) meet at the
                    // tip (0,0), with flat base, round joins and round stroke ends. Both sizes
                    // first grow by 0.5, so the thin-line Short defaults of 8 and 8 become 8.5 and
                    // 8.5.
                    g += (float)0.5;
                    h += (float)0.5;
                    GraphicsPath path2 = new GraphicsPath();
                    path2.AddLine(new System.Drawing.PointF(g / 2, -h), new System.Drawing.PointF(0, 0));
                    path2.AddLine(new System.Drawing.PointF(-g / 2, -h), new System.Drawing.PointF(0, 0));
                    CustomLineCap cmCap4 = new CustomLineCap(null, path2);
                    cmCap4.BaseCap = LineCap.Flat;
                    cmCap4.StrokeJoin = LineJoin.Round;
                    cmCap4.SetStrokeCaps(System.Drawing.Drawing2D.LineCap.Round, System.Drawing.Drawing2D.LineCap.Round);
                    if (isStart)
                    {
                        pen.CustomStartCap = cmCap4;
                    }
                    else
                    {
                        pen.CustomEndCap = cmCap4;
                    }
                    break;
            }
        }

        /// <summary>
        /// Widens the style box to make room for caps on lines at most 1 wide. One cap type drives
        /// the result: the end cap when there is one, else the start cap, else Triangle. For wider
        /// lines every branch leaves rect as the default zero-size rectangle at (0,0). fbegin and
        /// fend record which ends are capped.
        /// </summary>
        internal static System.Drawing.RectangleF GetDecorationBounds(Styling4.ShapeStyle style)
        {
            System.Drawing.RectangleF rect = new System.Drawing.RectangleF();
            bool fbegin = false;
            bool fend = false;
            LineEndType capType = LineEndType.Triangle;
            if (style.GetLine().GetStartCap() != LineEndType.None)
            {
                capType = style.GetLine().GetStartCap();
                fbegin = true;
            }
            if (style.GetLine().GetEndCap() != LineEndType.None)
            {
                capType = style.GetLine().GetEndCap();
                fend = true;
            }

            float lineWidth = style.GetLine().GetLineWidth();
            System.Drawing.RectangleF bounds = style.GetBounds();
            float left = style.GetLeft();
            float top = style.GetTop();

            switch (capType)
            {
                case LineEndType.Diamond:
                    if (lineWidth <= 1)
                    {
                        // For a flat line (height at most one line width), the height becomes 12
                        // line widths and the width gains 5 line widths per capped end. A 100-long
                        // line of width 1 with caps on both ends gives 110 by 12.
                        if (bounds.Height <= lineWidth)
                        {
                            float capHeight = 12 * lineWidth;
                            if (fbegin && fend)
                            {
                                rect = new System.Drawing.RectangleF(left, top, bounds.Width + lineWidth * 5 * 2, capHeight);
                            }
                            else
                            {
                                rect = new System.Drawing.RectangleF(left, top, bounds.Width + lineWidth * 5, capHeight);
                            }
                        }
                        else if (bounds.Width <= lineWidth)
                        {
                            float capWidth = 12 * lineWidth;
                            if (fbegin && fend)
                            {
                                rect = new System.Drawing.RectangleF(left, top, capWidth, bounds.Height + 5 * lineWidth * 2);
                            }
                            else
                            {
                                rect = new System.Drawing.RectangleF(left, top, capWidth, bounds.Height + 5 * lineWidth);
                            }
                        }
                        else
                        {
                            // Diagonal boxes with a Diamond cap grow by 4 line widths on every
                            // side; the matching Oval branch below uses 5.
                            rect = new System.Drawing.RectangleF(left, top, bounds.Width + 2 * (4 * lineWidth), bounds.Height + 2 * (4 * lineWidth));
                        }
                    }
                    break;
                case LineEndType.Oval:
                    if (lineWidth <= 1)
                    {
                        if (bounds.Height <= lineWidth)
                        {
                            float capHeight = 12 * lineWidth;
                            if (fbegin && fend)
                            {
                                rect = new System.Drawing.RectangleF(left, top, bounds.Width + lineWidth * 5 * 2, capHeight);
                            }
                            else
                            {
                                rect = new System.Drawing.RectangleF(left, top, bounds.Width + lineWidth * 5, capHeight);
                            }
                        }
                        else if (bounds.Width <= lineWidth)
                        {
                            float capWidth = 12 * lineWidth;
                            if (fbegin && fend)
                            {
                                rect = new System.Drawing.RectangleF(left, top, capWidth, bounds.Height + 5 * lineWidth * 2);
                            }
                            else
                            {
                                rect = new System.Drawing.RectangleF(left, top, capWidth, bounds.Height + 5 * lineWidth);
                            }
                        }
                        else
                        {
                            rect = new System.Drawing.RectangleF(left, top, bounds.Width + 2 * (5 * lineWidth), bounds.Height + 2 * (5 * lineWidth));
                        }
                    }
                    break;
                case LineEndType.Arrow:
                    if (lineWidth <= 1)
                    {
                        if (bounds.Height <= lineWidth)
                        {
                            float capHeight = 12 * lineWidth;
                            // An Arrow on a flat line adds half a line width plus 1 to the width,
                            // and the height becomes 12 line widths: 100 long at width 1 gives
                            // 101.5 by 12.
                            rect = new System.Drawing.RectangleF(left, top, bounds.Width + lineWidth / 2 + 1, capHeight);
                        }
                        else if (bounds.Width <= lineWidth)
                        {
                            float capWidth = 12 * lineWidth;
                            rect = new System.Drawing.RectangleF(left, top, capWidth, bounds.Height + lineWidth / 2 + 1);
                        }
                        else if (style.GetWidth() > style.GetHeight())
                        {
                            rect = new System.Drawing.RectangleF(left, top, bounds.Width + 10, bounds.Height + 2 + 2 * (4 * lineWidth));
                        }
                        else if (style.GetWidth() < style.GetHeight())
                        {
                            rect = new System.Drawing.RectangleF(left, top, bounds.Width + 2 * (4 * lineWidth), bounds.Height);
                        }
                        else
                        {
                            rect = new System.Drawing.RectangleF(left, top, bounds.Width, bounds.Height);
                        }
                    }
                    break;
                case LineEndType.Stealth:
                    if (lineWidth <= 1)
                    {
                        if (bounds.Height <= lineWidth)
                        {
                            // Stealth on flat lines uses 9 line widths of height. On vertical
                            // lines the width becomes 9 line widths, but the length gains nothing.
                            float capHeight = 9 * lineWidth;
                            rect = new System.Drawing.RectangleF(left, top, bounds.Width + lineWidth / 2 + 1, capHeight);
                        }
                        else if (bounds.Width <= lineWidth)
                        {
                            float capWidth = 9 * lineWidth;
                            rect = new System.Drawing.RectangleF(left, top, capWidth, bounds.Height);
                        }
                        else if (style.GetWidth() > style.GetHeight())
                        {
                            rect = new System.Drawing.RectangleF(left, top, bounds.Width, bounds.Height + 2 * (4 * lineWidth));
                        }
                        else if (style.GetWidth() < style.GetHeight())
                        {
                            rect = new System.Drawing.RectangleF(left, top, bounds.Width + 2 * (4 * lineWidth), bounds.Height);
                        }
                        else
                        {
                            rect = new System.Drawing.RectangleF(left, top, bounds.Width, bounds.Height);
                        }
                    }
                    break;
                case LineEndType.Triangle:
                default:
                    if (lineWidth <= 1)
                    {
                        if (bounds.Height <= lineWidth)
                        {
                            float capHeight = 9 * lineWidth;
                            rect = new System.Drawing.RectangleF(left, top, bounds.Width + lineWidth / 2 + 1, capHeight);
                        }
                        else if (bounds.Width <= lineWidth)
                        {
                            float capWidth = 9 * lineWidth;
                            rect = new System.Drawing.RectangleF(left, top, capWidth, bounds.Height);
                        }
                        else if (style.GetWidth() > style.GetHeight())
                        {
                            // Triangle, and any type without its own case, grows diagonal boxes
                            // across their short side by 8 line widths when both ends are capped
                            // and by 4 otherwise, even when neither end is capped.
                            if (fbegin && fend)
                            {
                                rect = new System.Drawing.RectangleF(left, top, bounds.Width, bounds.Height + 2 * (4 * lineWidth));
                            }
                            else
                            {
                                rect = new System.Drawing.RectangleF(left, top, bounds.Width, bounds.Height + 4 * lineWidth);
                            }
                        }
                        else if (style.GetWidth() < style.GetHeight())
                        {
                            if (fbegin && fend)
                            {
                                rect = new System.Drawing.RectangleF(left, top, bounds.Width + 2 * (4 * lineWidth), bounds.Height);
                            }
                            else
                            {
                                rect = new System.Drawing.RectangleF(left, top, bounds.Width + 4 * lineWidth, bounds.Height);
                            }
                        }
                        else
                        {
                            rect = new System.Drawing.RectangleF(left, top, bounds.Width, bounds.Height);
                        }
                    }
                    break;
            }
            return rect;
        }

        /// <summary>
        /// Widens the style box for a line with an offset adjustment and end caps. The offset comes
        /// from the first adjustment only when its index is 327. Cap lengths come from GetCapSize.
        /// A wide box gains height for the caps, and gains width only when the offset reaches past
        /// half the width; a tall box does the same with the axes swapped.
        /// </summary>
        internal static System.Drawing.RectangleF GetOffsetBounds(Styling4.ShapeStyle style)
        {
            float startLength = 0;
            float capWidth = 0;
            float endLength = 0;
            float extraWidth = 0;
            float extraHeight = 0;
            float offset = 0;
            if (style.Geometry.Adjustments.Count > 0)
            {
                if (((Adjustments.ShapeAdjustment)style.Geometry.Adjustments[0]).GetIndex() == 327)
                {
                    // The offset is the longer side times the value's distance from 10800, divided
                    // by 21600. Width 200, height 50 and value 16200 give 200 * 5400 / 21600 = 50;
                    // values below 10800 give a negative offset.
                    offset = (style.GetWidth() > style.GetHeight() ? style.GetWidth() : style.GetHeight()) * (Convert.ToSingle(((Adjustments.ShapeAdjustment)style.Geometry.Adjustments[0]).GetValue()) - 10800) / 21600;
                }
                else
                {
                    offset = 0;
                }
            }
            else
            {
                offset = 0;
            }

            // Both calls share capWidth, so the end cap's call may overwrite what the start cap
            // wrote. The lengths stay separate in startLength and endLength, and an uncapped end
            // contributes 0.
            if (style.GetLine().GetStartCap() != LineEndType.None)
                GetCapSize(style.GetLine().GetStartCap(), style.GetLine().GetStartCapWidth(), style.GetLine().GetStartCapLength(), style.GetLine(), ref capWidth, ref startLength);
            if (style.GetLine().GetEndCap() != LineEndType.None)
                GetCapSize(style.GetLine().GetEndCap(), style.GetLine().GetEndCapWidth(), style.GetLine().GetEndCapLength(), style.GetLine(), ref capWidth, ref endLength);

            if (style.GetWidth() > style.GetHeight())
            {
                float lineWidth = style.GetLine().GetLineWidth();
                if (!(style.GetHeight() < startLength) && style.GetHeight() >= endLength)
                {
                    extraHeight += lineWidth + startLength + endLength + 1;
                }
                else
                {
                    extraHeight += lineWidth + 2 * (startLength > endLength ? startLength : endLength);
                }

                // An offset beyond half the width adds the overshoot plus half a line width:
                // offset -130 on a 200-wide box with line width 2 adds 130 - 100 + 1 = 31.
                if (offset > style.GetWidth() / 2 || offset < -style.GetWidth() / 2)
                {
                    extraWidth += System.Math.Abs(offset) - style.GetWidth() / 2 + lineWidth / 2;
                }
            }
            else
            {
                // Tall boxes always gain the line width plus both cap lengths in width, with no
                // extra 1 and no test against the height.
                float lineWidth = style.GetLine().GetLineWidth();
                extraWidth += lineWidth + startLength + endLength;
                if (offset > style.GetHeight() / 2 || offset < -style.GetHeight() / 2)
                {
                    extraHeight += System.Math.Abs(offset) - style.GetHeight() / 2 + lineWidth / 2;
                }
            }

            System.Drawing.RectangleF ret = new System.Drawing.RectangleF(style.GetLeft(), style.GetTop(), style.GetBounds().Width + extraWidth, style.GetBounds().Height + extraHeight);
            return ret;
        }

        /// <summary>
        /// Computes the axis-aligned size of the box rotated by GetRotation: width |w cos a| + |h
        /// sin a| and height |w sin a| + |h cos a|, written with the complement 90 - a. A 100 by 50
        /// box at 30 gives 111.6 by 93.3. The box keeps the unrotated left and top, and is then
        /// inflated by the line width.
        /// </summary>
        internal static System.Drawing.RectangleF GetRotatedBoundingBox(Styling4.ShapeStyle style)
        {
            System.Drawing.RectangleF box;
            double angle = AngleConversion.AngleMath.ToRadians(style.GetRotation());
            double complement = AngleConversion.AngleMath.ToRadians(90 - style.GetRotation());
            float widthSin = (float)(style.GetWidth() * Math.Sin(angle));
            float widthCos = (float)(style.GetWidth() * Math.Cos(angle));
            float heightCos = (float)(style.GetHeight() * Math.Cos(complement));
            float heightSin = (float)(style.GetHeight() * Math.Sin(complement));

            float boxWidth = 0;
            float boxHeight = 0;
            boxWidth = System.Math.Abs(widthCos) + System.Math.Abs(heightCos);
            boxHeight = System.Math.Abs(widthSin) + System.Math.Abs(heightSin);

            box = new System.Drawing.RectangleF(style.GetLeft(), style.GetTop(), boxWidth, boxHeight);
            box.Inflate(style.GetLine().GetLineWidth(), style.GetLine().GetLineWidth());
            return box;
        }

        /// <summary>
        /// Works like GetOffsetBounds, but takes the offset from the first adjustment whenever
        /// Geometry is non-null, whatever that adjustment's index. The caps add both lengths with
        /// no extra 1, and the offset test uses &gt;= on the absolute value.
        /// </summary>
        internal static System.Drawing.RectangleF GetLabelBounds(Styling4.ShapeStyle style)
        {
            float startLength = 0;
            float capWidth = 0;
            float endLength = 0;
            float extraHeight = 0;
            float extraWidth = 0;
            float offset = 0;
            float lineWidth = style.GetLine().GetLineWidth();
            if (style.Geometry != null)
                offset = (style.GetWidth() > style.GetHeight() ? style.GetWidth() : style.GetHeight()) * (Convert.ToSingle(((Adjustments.ShapeAdjustment)style.Geometry.Adjustments[0]).GetValue()) - 10800) / 21600;
            else
                offset = (style.GetWidth() > style.GetHeight() ? style.GetWidth() : style.GetHeight()) * 10800 / 21600;
            if (style.GetLine().GetStartCap() != LineEndType.None)
                GetCapSize(style.GetLine().GetStartCap(), style.GetLine().GetStartCapWidth(), style.GetLine().GetStartCapLength(), style.GetLine(), ref capWidth, ref startLength);
            if (style.GetLine().GetEndCap() != LineEndType.None)
                GetCapSize(style.GetLine().GetEndCap(), style.GetLine().GetEndCapWidth(), style.GetLine().GetEndCapLength(), style.GetLine(), ref capWidth, ref endLength);
            if (style.GetWidth() > style.GetHeight())
            {
                extraHeight += lineWidth + startLength + endLength;
                if (System.Math.Abs(offset) >= style.GetWidth() / 2)
                {
                    extraWidth += lineWidth / 2 + System.Math.Abs(offset) - style.GetWidth() / 2;
                }
                else
                {
                    extraWidth += 0;
                }
            }
            else
            {
                // Tall boxes assign the width growth rather than adding to it; the result is the
                // same, because extraWidth is still 0 here.
                extraWidth = lineWidth + startLength + endLength;
                if (System.Math.Abs(offset) >= style.GetHeight() / 2)
                {
                    extraHeight += lineWidth / 2 + System.Math.Abs(offset) - style.GetHeight() / 2;
                }
            }

            System.Drawing.RectangleF ret = new System.Drawing.RectangleF(style.GetLeft(), style.GetTop(), style.GetBounds().Width + extraWidth, style.GetBounds().Height + extraHeight);
            return ret;
        }

        /// <summary>
        /// Reports cap sizes through ref parameters for the bounds methods, writing only the
        /// outputs that a branch touches, so untouched values stay as the caller set them. For thin
        /// lines the length follows SetLineCap's h table, so Medium Triangle gives 6 and Long Arrow
        /// 10. Thicker lines get 3 for Narrow or Medium and 5 otherwise.
        /// </summary>
        private static void GetCapSize(LineEndType paint, LineEndWidth capSize, LineEndLength capLength, App.ShapeLines.ShapeLine line, ref float width, ref float length)
        {
            if (line.GetLineWidth() <= 1)
            {
                if (capSize == LineEndWidth.Narrow)
                {
                    switch (paint)
                    {
                        case LineEndType.Triangle:
                            width = 4;
                            break;
                        case LineEndType.Stealth:
                            width = 4;
                            break;
                        case LineEndType.Diamond:
                            width = 4;
                            break;
                        case LineEndType.Oval:
                            width = 4;
                            break;
                        case LineEndType.Arrow:
                            width = 8;
                            break;
                    }
                }
                else if (capSize == LineEndWidth.Medium)
                {
                    switch (paint)
                    {
                        case LineEndType.Triangle:
                            width = 4;
                            break;
                        case LineEndType.Stealth:
                            width = 4;
                            break;
                        case LineEndType.Diamond:
                            width = 4;
                            break;
                        case LineEndType.Oval:
                            width = 4;
                            break;
                        case LineEndType.Arrow:
                            width = 8;
                            break;
                    }
                }
                else
                {
                    switch (paint)
                    {
                        case LineEndType.Triangle:
                            length = 4;
                            break;
                        case LineEndType.Stealth:
                            length = 4;
                            break;
                        case LineEndType.Diamond:
                            length = 4;
                            break;
                        case LineEndType.Oval:
                            length = 4;
                            break;
                        case LineEndType.Arrow:
                            length = 8;
                            break;
                    }
                }

                if (capLength == LineEndLength.Short)
                {
                    switch (paint)
                    {
                        case LineEndType.Triangle:
                            length = 4;
                            break;
                        case LineEndType.Stealth:
                            length = 4;
                            break;
                        case LineEndType.Diamond:
                            length = 4;
                            break;
                        case LineEndType.Oval:
                            length = 4;
                            break;
                        case LineEndType.Arrow:
                            length = 8;
                            break;
                    }
                }
                else if (capLength == LineEndLength.Medium)
                {
                    switch (paint)
                    {
                        case LineEndType.Triangle:
                            length = 6;
                            break;
                        case LineEndType.Stealth:
                            length = 4;
                            break;
                        case LineEndType.Diamond:
                            length = 4;
                            break;
                        case LineEndType.Oval:
                            length = 4;
                            break;
                        case LineEndType.Arrow:
                            length = 10;
                            break;
                    }
                }
                else
                {
                    switch (paint)
                    {
                        case LineEndType.Triangle:
                            length = 6;
                            break;
                        case LineEndType.Stealth:
                            length = 6;
                            break;
                        case LineEndType.Diamond:
                            length = 6;
                            break;
                        case LineEndType.Oval:
                            length = 6;
                            break;
                        case LineEndType.Arrow:
                            length = 10;
                            break;
                    }
                }
            }
            else
            {
                if (capSize == LineEndWidth.Narrow)
                {
                    width = 3;
                }
                else if (capSize == LineEndWidth.Medium)
                {
                    width = 3;
                }
                else
                {
                    width = 5;
                }
                if (capLength == LineEndLength.Short)
                {
                    length = 3;
                }
                else if (capLength == LineEndLength.Medium)
                {
                    length = 3;
                }
                else
                {
                    length = 5;
                }
            }
        }

        /// <summary>
        /// Reads four adjustments as start and end coordinates, each computed as value / 21600 *
        /// width or height; the division runs first, so the result depends on GetValue's numeric
        /// type. When there is at least one adjustment, entries 0 to 3 must all exist. The box
        /// changes only when every coordinate is positive and both y values exceed the height.
        /// </summary>
        internal static System.Drawing.RectangleF GetSliceBounds(Styling4.ShapeStyle style)
        {
            float startX = 0;
            float startY = 0;
            float endX = 0;
            float endY = 0;
            float width;
            float height;
            float lineWidth;

            style.GetLeft();
            style.GetTop();
            width = style.GetWidth();
            height = style.GetHeight();
            lineWidth = style.GetLine().GetLineWidth();
            if (style.Geometry.Adjustments.Count > 0)
            {
                startX = ((Adjustments.ShapeAdjustment)style.Geometry.Adjustments[0]).GetValue() / 21600 * width;
                startY = ((Adjustments.ShapeAdjustment)style.Geometry.Adjustments[1]).GetValue() / 21600 * height;
                endX = ((Adjustments.ShapeAdjustment)style.Geometry.Adjustments[2]).GetValue() / 21600 * width;
                endY = ((Adjustments.ShapeAdjustment)style.Geometry.Adjustments[3]).GetValue() / 21600 * height;
            }
            style.GetFlipV();
            style.GetFlipH();
            // In that case the width gains one line width, and the height becomes startY plus the
            // line width, so the box reaches down to the start point. Any other case returns left
            // and top with the plain width and height.
            if (startX > 0 && startY > 0 && endX > 0 && endY > 0 && startY > height && endY > height)
            {
                width = width + lineWidth;
                height = startY + lineWidth;
            }
            System.Drawing.RectangleF ret = new System.Drawing.RectangleF(style.GetLeft(), style.GetTop(), width, height);
            return ret;
        }

        /// <summary>
        /// Runs once, before the first use of any static member: Bootstrap.Initialize is called
        /// first, then DefaultFont is created at size 8 from the family name the resource lookup
        /// returns. If either step throws, the type fails to initialize, and every later use throws
        /// TypeInitializationException.
        /// </summary>
        static GraphicsHelper()
        {
            Runtime3.Bootstrap.Initialize();
            DefaultFont = new System.Drawing.Font(Resources2.FeatureFlags.IUuZohKNx(26272), 8);
        }
    }
}
