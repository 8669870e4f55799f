/*
 * Builds GDI+ brushes from a data-point fill and fills rectangles with them. Gradient fills turn
 * the target bounds into a rectangular path for the fill's gradient, solid fills use the
 * foreground or background colour, and CreateFadedBrush darkens by scaling the colour. Brushes
 * returned to callers are theirs to dispose; FillBackground disposes its own.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using ColorChannelTests;
using FillStyle = DataPointFormatting.DataPointFormat;

namespace Brushes
{
    internal struct BrushFactory
    {
        public static void FillBackground(RenderTargets.RenderContext context, RectangleF bounds, FillStyle fill)
        {
            // A Formatting of 0 draws nothing; any other value fills the whole rectangle and
            // disposes the brush at once.
            if (fill.Formatting != 0)
            {
                using (Brush brush = BrushFactory.CreateFillBrush(fill, bounds))
                {
                    context.FillRectangle(brush, bounds);
                }
            }
        }

        public static Brush CreateFillBrush(FillStyle fill, RectangleF bounds)
        {
            return BrushFactory.CreateBrush(fill, bounds, false);
        }

        public static Brush CreateBrush(FillStyle fill, RectangleF bounds, bool useBackground)
        {
            Brush result = null;
            // Gradient brushes get the rectangle as a path and a factor of 1, and useBackground is
            // handed on to the gradient as well.
            if (fill.IsGradient())
            {
                GraphicsPath graphicsPath = new GraphicsPath();
                graphicsPath.AddRectangle(bounds);
                result = fill.GetGradient().CreateBrush(graphicsPath, useBackground, 1f);
            }
            else if (useBackground)
            {
                result = new SolidBrush(fill.BackgroundColor);
            }
            else
            {
                result = new SolidBrush(fill.ForegroundColor);
            }
            return result;
        }

        public static Brush CreateFadedBrush(FillStyle fill, RectangleF bounds, float factor)
        {
            Brush result;
            if (Resources2.FeatureFlags.IsSet(8920))
            {
                result = null;
            }
            else
            {
                Brush brush = null;
                if (fill.IsGradient())
                {
                    GraphicsPath graphicsPath = new GraphicsPath();
                    graphicsPath.AddRectangle(bounds);
                    brush = fill.GetGradient().CreateBrush(graphicsPath, false, factor);
                }
                else
                {
                    // Each RGB channel is multiplied by factor and truncated, and alpha becomes
                    // 255 because FromArgb gets three values. For example, (200, 100, 50) at 0.5
                    // gives (100, 50, 25). A factor that pushes a channel past 255 or below 0
                    // makes FromArgb throw ArgumentException.
                    Color color = Color.FromArgb((int)(ColorUtil.GetRed(fill.ForegroundColor) * factor), (int)(ColorUtil.GetGreen(fill.ForegroundColor) * factor), (int)(ColorUtil.GetBlue(fill.ForegroundColor) * factor));
                    // Without this, an empty foreground would scale to opaque black; instead it
                    // stays empty.
                    if (ColorUtil.IsEmpty(fill.ForegroundColor))
                    {
                        color = Color.Empty;
                    }
                    brush = new SolidBrush(color);
                }
                result = brush;
            }
            return result;
        }
    }
}
