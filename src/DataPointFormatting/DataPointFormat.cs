/*
 * Holds the fill settings of one chart element (a data point, the chart area, the plot area, the
 * walls, the floor, or the up or down bars) and turns them into GDI+ brushes that fill paths
 * through the chart's render context. Callers set Formatting, the colours and InvertIfNegative.
 * When a brush is needed, CreateBrushForPath first runs UpdateColors. In Automatic mode, and
 * behind a feature check, UpdateColors derives the foreground colour once from the theme, based on
 * the chart's style number and the fill kind. Gradient, picture and texture fills go to the owned
 * PointFillFormat, which also takes back the brushes it built; plain fills use a SolidBrush scaled
 * by a brightness factor and disposed after use. IsVisuallyEqual compares two formats by their
 * settings or, for custom fills, by rendering both into bitmaps.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ChartAreaFormats;
using Data2;
using RenderTargets;
using HynZdlbwNsoBlAkkYP1;
using J1QU7QbkEFMckQuvbXe;
using kf;
using Resources2;
using Runtime3;
using ChartFormattingModes;
using tTBZwqbxS2qnusNw64p;
using yFvoVRb7tNETPKdCt7F;
using ChartDataPoints;
using ChartArea = ChartRenderModels.ChartModel;

namespace DataPointFormatting
{
    /// <summary>
    /// One instance per formatted element; the fillKind passed at construction decides which theme
    /// rules apply and whether the owner is treated as a data point.
    /// </summary>
    internal class DataPointFormat : IDisposable, IDataPointFormat
    {
        /// <summary>
        /// Used instead of the foreground colour for plain fills when ShouldInvertFill is true;
        /// starts as Color.Empty.
        /// </summary>
        private Color backgroundColor;

        /// <summary>
        /// Main solid colour; in Automatic mode it is overwritten by UpdateColors or ApplyAreaColor
        /// the first time a brush is built.
        /// </summary>
        private Color foregroundColor;

        /// <summary>
        /// Point-level setting, read only while inheritInvertIfNegative is false.
        /// </summary>
        private bool invertIfNegative;

        /// <summary>
        /// Makes Dispose(bool) act once; later calls do nothing.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Created in the constructor with a back reference to this format; it builds and takes
        /// back brushes for gradient, picture and texture fills and is disposed with this object.
        /// </summary>
        private PointFillFormat fillFormat;

        private FillKind fillKind;

        /// <summary>
        /// Starts as Automatic; the plot-area branch of UpdateColors can switch it to None.
        /// </summary>
        private FormattingMode formatting;

        /// <summary>
        /// True from construction until InvertIfNegative is first assigned; nothing in this class
        /// sets it back to true.
        /// </summary>
        internal bool inheritInvertIfNegative;

        /// <summary>
        /// Supplies the style number, the theme and the render context used for every fill.
        /// </summary>
        private ChartArea chartArea;

        /// <summary>
        /// Cast to DataPoint only when fillKind is DataPoint; for other kinds it is stored but not
        /// read here.
        /// </summary>
        private object owner;

        /// <summary>
        /// Makes the theme colour derivation one-shot, so later brush requests reuse the colour
        /// already derived.
        /// </summary>
        private bool colorsPending;

        /// <summary>
        /// With empty colours (alpha 0) and Automatic mode, a new format reports IsTransparent as
        /// true until a colour is set or derived.
        /// </summary>
        internal DataPointFormat(ChartArea chartArea, object owner, FillKind fillKind)
        {
            Bootstrap.Initialize();
            colorsPending = true;
            this.chartArea = chartArea;
            this.owner = owner;
            this.fillKind = fillKind;
            foregroundColor = Color.Empty;
            backgroundColor = Color.Empty;
            invertIfNegative = false;
            inheritInvertIfNegative = true;
            formatting = FormattingMode.Automatic;
            // The fill format receives this object so it can read the owning format's settings.
            fillFormat = new PointFillFormat(this);
        }

        internal FillKind GetFillKind()
        {
            return fillKind;
        }

        public bool InvertIfNegative
        {
            get
            {
                return invertIfNegative;
            }
            set
            {
                // Any assignment, even false, detaches the point from the series setting, so the
                // series' InvertIfNegative is no longer consulted.
                invertIfNegative = value;
                inheritInvertIfNegative = false;
            }
        }

        public Color BackgroundColor
        {
            get
            {
                // Only the getter hides the colour in None mode; the stored value survives and
                // comes back if Formatting changes again.
                if (formatting == FormattingMode.None)
                {
                    return Color.Empty;
                }
                return backgroundColor;
            }
            set
            {
                backgroundColor = value;
            }
        }

        public IFillFormat FillFormat
        {
            get
            {
                return fillFormat;
            }
        }

        public Color ForegroundColor
        {
            get
            {
                // CreateBrushForPath and IsTransparent read the field, not this property, so the
                // None masking applies only to callers of the property.
                if (formatting == FormattingMode.None)
                {
                    return Color.Empty;
                }
                return foregroundColor;
            }
            set
            {
                foregroundColor = value;
            }
        }

        public FormattingMode Formatting
        {
            get
            {
                return formatting;
            }
            set
            {
                // Changing the mode does not reset colorsPending; UpdateColors derives colours
                // only if the mode is Automatic when it runs.
                formatting = value;
            }
        }

        internal bool IsGradient()
        {
            return formatting == FormattingMode.Gradient;
        }

        /// <summary>
        /// Returns the same result as IsGradient.
        /// </summary>
        internal bool method_2() => IsGradient();

        /// <summary>
        /// True while the point follows the series-level InvertIfNegative setting.
        /// </summary>
        internal bool InheritsInvertIfNegative => inheritInvertIfNegative;

        /// <summary>
        /// The fill that draws the gradient.
        /// </summary>
        internal PointFillFormat GetGradient()
        {
            return fillFormat;
        }

        /// <summary>
        /// True for Gradient, Picture and Texture; false for Automatic, None and any other mode.
        /// </summary>
        internal bool HasCustomFill()
        {
            if (formatting != FormattingMode.Gradient && formatting != FormattingMode.Picture)
            {
                if (formatting != FormattingMode.Texture)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A custom fill never counts as transparent. None always does. A plain fill counts as
        /// transparent when the foreground alpha is 250 or less: alpha 250 gives true, alpha 251
        /// gives false.
        /// </summary>
        internal bool IsTransparent()
        {
            if (HasCustomFill())
            {
                return false;
            }
            if (formatting == FormattingMode.None)
            {
                return true;
            }
            // Reads the raw field, so an Automatic format whose colour has not been derived yet
            // still has Color.Empty (alpha 0) here and reports true.
            if (foregroundColor.A <= 250)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Two plain fills are equal when mode and both masked colours match, so two None formats
        /// are equal whatever colours they store. A plain fill never equals a custom one. Two
        /// custom fills are rendered and compared pixel by pixel.
        /// </summary>
        public bool IsVisuallyEqual(DataPointFormat other)
        {
            Bitmap bitmap = null;
            Graphics graphics = null;
            RectangleF rectangleF = default(RectangleF);
            Brush brush = null;
            // The settings comparison and the rendering of this format's bitmap run only when this
            // feature check returns false.
            if (!FeatureFlags.iew(9964))
            {
                if (!HasCustomFill() && !other.HasCustomFill())
                {
                    if (Formatting != other.Formatting)
                    {
                        return false;
                    }
                    if (!BackgroundColor.Equals(other.BackgroundColor))
                    {
                        return false;
                    }
                    if (!ForegroundColor.Equals(other.ForegroundColor))
                    {
                        return false;
                    }
                    return true;
                }
                if (HasCustomFill() != other.HasCustomFill())
                {
                    return false;
                }
                // Both brushes are built for the same 100 by 100 rectangle, so gradients and
                // textures are laid out on identical geometry before the pixel comparison.
                bitmap = new Bitmap(100, 100);
                graphics = Graphics.FromImage(bitmap);
                rectangleF = new RectangleF(0f, 0f, 100f, 100f);
                brush = CreateBrushForRect(rectangleF);
                graphics.FillRectangle(brush, rectangleF);
            }
            Bitmap otherBitmap = new Bitmap(100, 100);
            Graphics otherGraphics = Graphics.FromImage(otherBitmap);
            Brush otherBrush = other.CreateBrushForRect(rectangleF);
            otherGraphics.FillRectangle(otherBrush, rectangleF);
            BitmapComparer comparer = new BitmapComparer();
            // The verdict comes from BitmapComparer on the two rendered bitmaps; the GDI+ objects
            // are disposed after the result is taken.
            bool result = comparer.Mo2NBLa3m(bitmap, otherBitmap);
            brush.Dispose();
            otherBrush.Dispose();
            graphics.Dispose();
            otherGraphics.Dispose();
            bitmap.Dispose();
            otherBitmap.Dispose();
            return result;
        }

        /// <summary>
        /// Applies the colour only in Automatic mode. It leaves colorsPending set, so when the
        /// UpdateColors feature check is on, the first brush request replaces this colour with the
        /// theme-derived one.
        /// </summary>
        internal void SetAutomaticColor(Color color)
        {
            if (formatting == FormattingMode.Automatic)
            {
                ForegroundColor = color;
            }
        }

        /// <summary>
        /// These four methods forward to SetAutomaticColor and add no behaviour of their own.
        /// </summary>
        internal void Mo2NBLa3m(Color color) => SetAutomaticColor(color);

        internal void SetColor(Color color) => SetAutomaticColor(color);

        internal void LonZKh2CN(Color color) => SetAutomaticColor(color);

        internal void SetForegroundColor(Color color) => SetAutomaticColor(color);

        /// <summary>
        /// Both forward to IsVisuallyEqual.
        /// </summary>
        internal bool dSJN7OMu2(DataPointFormat other) => IsVisuallyEqual(other);

        internal bool fh9ZDJdd9(DataPointFormat other) => IsVisuallyEqual(other);

        /// <summary>
        /// Runs only when its feature check returns true, the mode is Automatic and colours are
        /// still pending. Every colour it derives is forced to alpha 255.
        /// </summary>
        internal void UpdateColors()
        {
            if (!FeatureFlags.iew(9968))
            {
                return;
            }
            if (formatting != FormattingMode.Automatic)
            {
                return;
            }
            if (!colorsPending)
            {
                return;
            }
            // Read once from the theme and reused by the branches that shade or copy a base
            // colour.
            Color baseColor = chartArea.method_16().GetTheme().GetThemeColor(FeatureFlags.IUuZohKNx(252798));
            switch (fillKind)
            {
                case FillKind.ChartArea:
                    // Chart-area styles fall into three bands: up to 32, 33 to 40, and above 40;
                    // for example style 35 takes the second theme slot.
                    if (chartArea.GetStyle() <= 32)
                    {
                        foregroundColor = chartArea.method_16().GetTheme().GetThemeColor(FeatureFlags.IUuZohKNx(252808));
                        // FromArgb(255, c) keeps the RGB of the theme colour but makes it fully
                        // opaque, so IsTransparent reports false for it.
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() <= 40)
                    {
                        foregroundColor = chartArea.method_16().GetTheme().GetThemeColor(FeatureFlags.IUuZohKNx(252818));
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else
                    {
                        foregroundColor = baseColor;
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    break;
                case FillKind.PlotArea:
                    // When the chart area's Cf9ZKVHor check is true, the plot area switches to
                    // None and draws nothing. Because the mode is no longer Automatic, later calls
                    // will not derive colours again.
                    if (chartArea.Cf9ZKVHor())
                    {
                        formatting = FormattingMode.None;
                    }
                    else
                    {
                        ApplyAreaColor(onRule: true);
                    }
                    break;
                case FillKind.Walls:
                case FillKind.Floor:
                    // Walls and floor pass false, so for styles up to 32 they keep whatever
                    // foreground colour they already had.
                    ApplyAreaColor(onRule: false);
                    break;
                // Down bars use cye with 0.25 or 0.05. Up bars use 0.85 or 0.95 and Tint for
                // the indexed slots, so the two bar kinds get contrasting shades from the same
                // style.
                case FillKind.DownBars:
                    // Styles come in groups of eight: 1–8, 9–16, 17–24 and 25–32. In each group
                    // the first style shades the base colour, the second shades it lightly, and
                    // the other six pick a theme slot offset from 1 to 6. Style 5 gives offset 3,
                    // so it takes the slot after the returned index plus 3, shaded by 0.25.
                    if (chartArea.GetStyle() == 1)
                    {
                        foregroundColor = chartArea.method_16().GetTheme().Shade(baseColor, 0.25);
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() == 2)
                    {
                        foregroundColor = chartArea.method_16().GetTheme().Shade(baseColor, 0.05);
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() <= 8)
                    {
                        int num = chartArea.GetStyle() - 2;
                        foregroundColor = chartArea.method_16().GetTheme().GetThemeColor(FeatureFlags.IUuZohKNx(252828) + num);
                        foregroundColor = chartArea.method_16().GetTheme().Shade(foregroundColor, 0.25);
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() == 9)
                    {
                        foregroundColor = chartArea.method_16().GetTheme().Shade(baseColor, 0.25);
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() == 10)
                    {
                        foregroundColor = chartArea.method_16().GetTheme().Shade(baseColor, 0.05);
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() <= 16)
                    {
                        int num2 = chartArea.GetStyle() - 10;
                        foregroundColor = chartArea.method_16().GetTheme().GetThemeColor(FeatureFlags.IUuZohKNx(252844) + num2);
                        foregroundColor = chartArea.method_16().GetTheme().Shade(foregroundColor, 0.25);
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() == 17)
                    {
                        foregroundColor = chartArea.method_16().GetTheme().Shade(baseColor, 0.25);
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() == 18)
                    {
                        foregroundColor = chartArea.method_16().GetTheme().Shade(baseColor, 0.05);
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() <= 24)
                    {
                        int num3 = chartArea.GetStyle() - 18;
                        foregroundColor = chartArea.method_16().GetTheme().GetThemeColor(FeatureFlags.IUuZohKNx(252860) + num3);
                        foregroundColor = chartArea.method_16().GetTheme().Shade(foregroundColor, 0.25);
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() == 25)
                    {
                        foregroundColor = chartArea.method_16().GetTheme().Shade(baseColor, 0.25);
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() == 26)
                    {
                        foregroundColor = chartArea.method_16().GetTheme().Shade(baseColor, 0.05);
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() <= 32)
                    {
                        int num4 = chartArea.GetStyle() - 26;
                        foregroundColor = chartArea.method_16().GetTheme().GetThemeColor(FeatureFlags.IUuZohKNx(252876) + num4);
                        foregroundColor = chartArea.method_16().GetTheme().Shade(foregroundColor, 0.25);
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() <= 40)
                    {
                        foregroundColor = chartArea.method_16().GetTheme().GetThemeColor(FeatureFlags.IUuZohKNx(252892));
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() == 41)
                    {
                        foregroundColor = chartArea.method_16().GetTheme().Shade(baseColor, 0.25);
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() == 42)
                    {
                        foregroundColor = chartArea.method_16().GetTheme().GetThemeColor(FeatureFlags.IUuZohKNx(252902));
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() <= 48)
                    {
                        // Styles 43 to 48 give offsets 1 to 6. No branch matches styles above 48,
                        // so the foreground colour is left unchanged there.
                        int num5 = chartArea.GetStyle() - 42;
                        foregroundColor = chartArea.method_16().GetTheme().GetThemeColor(FeatureFlags.IUuZohKNx(252912) + num5);
                        foregroundColor = chartArea.method_16().GetTheme().Shade(foregroundColor, 0.25);
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    break;
                case FillKind.UpBars:
                    if (chartArea.GetStyle() == 1)
                    {
                        foregroundColor = chartArea.method_16().GetTheme().Shade(baseColor, 0.85);
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() == 2)
                    {
                        foregroundColor = chartArea.method_16().GetTheme().Shade(baseColor, 0.95);
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() <= 8)
                    {
                        // Here the offset runs from 1 to 6, as for down bars, but the slot colour
                        // is tinted rather than shaded.
                        int num6 = chartArea.GetStyle() - 2;
                        foregroundColor = chartArea.method_16().GetTheme().GetThemeColor(FeatureFlags.IUuZohKNx(252928) + num6);
                        foregroundColor = chartArea.method_16().GetTheme().Tint(foregroundColor, 0.25);
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() == 9)
                    {
                        foregroundColor = chartArea.method_16().GetTheme().Shade(baseColor, 0.85);
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() == 10)
                    {
                        foregroundColor = chartArea.method_16().GetTheme().Shade(baseColor, 0.95);
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() <= 16)
                    {
                        int num7 = chartArea.GetStyle() - 10;
                        foregroundColor = chartArea.method_16().GetTheme().GetThemeColor(FeatureFlags.IUuZohKNx(252944) + num7);
                        foregroundColor = chartArea.method_16().GetTheme().Tint(foregroundColor, 0.25);
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() == 17)
                    {
                        foregroundColor = chartArea.method_16().GetTheme().Shade(baseColor, 0.85);
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() == 18)
                    {
                        foregroundColor = chartArea.method_16().GetTheme().Shade(baseColor, 0.95);
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() <= 24)
                    {
                        int num8 = chartArea.GetStyle() - 18;
                        foregroundColor = chartArea.method_16().GetTheme().GetThemeColor(FeatureFlags.IUuZohKNx(252960) + num8);
                        foregroundColor = chartArea.method_16().GetTheme().Tint(foregroundColor, 0.25);
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() == 25)
                    {
                        foregroundColor = chartArea.method_16().GetTheme().Shade(baseColor, 0.85);
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() == 26)
                    {
                        foregroundColor = chartArea.method_16().GetTheme().Shade(baseColor, 0.95);
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() <= 32)
                    {
                        int num9 = chartArea.GetStyle() - 26;
                        foregroundColor = chartArea.method_16().GetTheme().GetThemeColor(FeatureFlags.IUuZohKNx(252976) + num9);
                        foregroundColor = chartArea.method_16().GetTheme().Tint(foregroundColor, 0.25);
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() == 33)
                    {
                        // Unlike down bars, styles 33 to 40 follow the same group pattern as the
                        // earlier groups.
                        foregroundColor = chartArea.method_16().GetTheme().Shade(baseColor, 0.85);
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() == 34)
                    {
                        foregroundColor = chartArea.method_16().GetTheme().Shade(baseColor, 0.95);
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() <= 40)
                    {
                        int num10 = chartArea.GetStyle() - 34;
                        foregroundColor = chartArea.method_16().GetTheme().GetThemeColor(FeatureFlags.IUuZohKNx(252992) + num10);
                        foregroundColor = chartArea.method_16().GetTheme().Tint(foregroundColor, 0.25);
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() == 41)
                    {
                        foregroundColor = chartArea.method_16().GetTheme().Shade(baseColor, 0.85);
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() == 42)
                    {
                        // Style 42 uses the base colour unmodified, apart from forcing full
                        // opacity.
                        foregroundColor = baseColor;
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    else if (chartArea.GetStyle() <= 48)
                    {
                        int num11 = chartArea.GetStyle() - 42;
                        foregroundColor = chartArea.method_16().GetTheme().GetThemeColor(FeatureFlags.IUuZohKNx(253008) + num11);
                        foregroundColor = chartArea.method_16().GetTheme().Tint(foregroundColor, 0.25);
                        foregroundColor = Color.FromArgb(255, foregroundColor);
                    }
                    break;
            }
            // Cleared for every fill kind, including data points, which have no case above, and
            // for styles no branch matched; derivation is not retried.
            colorsPending = false;
        }

        /// <summary>
        /// Sets the colour for plot area, walls and floor from the style number. For styles up to
        /// 32 it acts only when onRule is true; otherwise the caller's colour is kept.
        /// </summary>
        private void ApplyAreaColor(bool onRule)
        {
            // When this feature check returns true, no area colour is applied and the foreground
            // stays as it was.
            if (FeatureFlags.iew(9972))
            {
                return;
            }
            if (chartArea.GetStyle() <= 32)
            {
                if (!onRule)
                {
                    return;
                }
                foregroundColor = chartArea.method_16().GetTheme().GetThemeColor(FeatureFlags.IUuZohKNx(253024));
                foregroundColor = Color.FromArgb(255, foregroundColor);
            }
            else if (chartArea.GetStyle() <= 34)
            {
                foregroundColor = chartArea.method_16().GetTheme().GetThemeColor(FeatureFlags.IUuZohKNx(253034));
                foregroundColor = chartArea.method_16().GetTheme().Shade(foregroundColor, 0.2);
                foregroundColor = Color.FromArgb(255, foregroundColor);
            }
            else if (chartArea.GetStyle() <= 40)
            {
                // Styles 35 to 40 give offsets 1 to 6; for example style 37 gives offset 3 into
                // the theme slots, then a 0.2 shade.
                int num = chartArea.GetStyle() - 34;
                foregroundColor = chartArea.method_16().GetTheme().GetThemeColor(FeatureFlags.IUuZohKNx(253044) + num);
                foregroundColor = chartArea.method_16().GetTheme().Shade(foregroundColor, 0.2);
                foregroundColor = Color.FromArgb(255, foregroundColor);
            }
            else
            {
                // Any style above 40 uses one theme slot shaded by 0.95.
                foregroundColor = chartArea.method_16().GetTheme().GetThemeColor(FeatureFlags.IUuZohKNx(253060));
                foregroundColor = chartArea.method_16().GetTheme().Shade(foregroundColor, 0.95);
                foregroundColor = Color.FromArgb(255, foregroundColor);
            }
        }

        internal void AddRectangle(Rectangle rectangle)
        {
            // The integer rectangle becomes a float rectangle, then it is filled at brightness 1.
            AddRectangleF(new RectangleF(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height));
        }

        internal void AddRectangleF(RectangleF rectangle)
        {
            GraphicsPath graphicsPath = new GraphicsPath();
            // Wrapping the rectangle in a path lets rectangle and path fills share the same brush
            // and render path.
            graphicsPath.AddRectangle(rectangle);
            FillPath(graphicsPath, 1f);
        }

        internal void AddPath(GraphicsPath path)
        {
            FillPath(path, 1f);
        }

        internal void Fill(RectangleF rectangle) => AddRectangleF(rectangle);

        /// <summary>
        /// Fills the path at full brightness (the 3-D side wall, where the floor and back wall
        /// are darkened).
        /// </summary>
        internal void FillOpaque(GraphicsPath path) => AddPath(path);

        /// <summary>
        /// Uses the painted path also as the geometry for building the brush.
        /// </summary>
        internal void FillPath(GraphicsPath path, float brightness)
        {
            FillPathUsingShape(path, brightness, path);
        }

        /// <summary>
        /// path is the area painted; shape is the geometry the brush is built from, so a brush can
        /// be laid out over a different shape from the one drawn.
        /// </summary>
        internal void FillPathUsingShape(GraphicsPath path, float brightness, GraphicsPath shape)
        {
            // Nothing is drawn in None mode or when either path is null.
            if (Formatting != FormattingMode.None)
            {
                if (path != null)
                {
                    if (shape != null)
                    {
                        Brush brush = CreateBrushForPath(shape, brightness);
                        RenderContext renderContext = chartArea.GetRenderContext();
                        renderContext.FillPath(brush, path);
                        // The brush is released right after the single fill, either back to the
                        // fill format or by disposal.
                        ReleaseBrush(brush);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The rectangle becomes a path, and the brush is built at brightness 1.
        /// </summary>
        internal Brush CreateBrushForRect(RectangleF rectangle)
        {
            GraphicsPath graphicsPath = new GraphicsPath();
            graphicsPath.AddRectangle(rectangle);
            return CreateBrushForPath(graphicsPath, 1f);
        }

        internal Brush CreateBrush(GraphicsPath path)
        {
            return CreateBrushForPath(path, 1f);
        }

        /// <summary>
        /// Returns null when its feature check returns true. Otherwise it derives any pending theme
        /// colours first, so the colour fields are current before they are read.
        /// </summary>
        internal Brush CreateBrushForPath(GraphicsPath path, float brightness)
        {
            Brush result = null;
            if (!FeatureFlags.iew(9976))
            {
                // Must precede the colour reads below; without it an Automatic format would paint
                // with Color.Empty.
                UpdateColors();
                bool useAlternateForeground = ShouldInvertFill();
                result = null;
                if (HasCustomFill())
                {
                    // Custom fills are built by the fill format, which receives the invert
                    // decision and the brightness.
                    result = fillFormat.fh9ZDJdd9(path, useAlternateForeground, brightness);
                }
                else
                {
                    Color color = foregroundColor;
                    // For a plain fill, the background colour replaces the foreground when the
                    // point is inverted.
                    if (useAlternateForeground)
                    {
                        color = backgroundColor;
                    }
                    // The brightness scales only R, G and B, and alpha is kept. For example, a
                    // colour of (255, 200, 100, 50) at brightness 0.5 becomes (255, 100, 50, 25).
                    // With values above 1 each channel is capped at 255.
                    result = new SolidBrush(Color.FromArgb(color.A, Math.Min(255, (int)(color.R * brightness)), Math.Min(255, (int)(color.G * brightness)), Math.Min(255, (int)(color.B * brightness))));
                }
            }
            return result;
        }

        /// <summary>
        /// Chooses between handing back and disposing based on the current mode, so the mode must
        /// not change between creating a brush and releasing it.
        /// </summary>
        private void ReleaseBrush(Brush brush)
        {
            if (HasCustomFill())
            {
                fillFormat.cqi(brush);
                return;
            }
            brush.Dispose();
        }

        /// <summary>
        /// Only data-point fills can invert; every other kind returns false. For data points the
        /// owner must be a DataPoint, or the cast throws InvalidCastException.
        /// </summary>
        internal bool ShouldInvertFill()
        {
            bool result = false;
            // Once detached from the series, only the point's own flag counts.
            if (fillKind == FillKind.DataPoint && !inheritInvertIfNegative)
            {
                DataPoint dataPoint = (DataPoint)owner;
                if (InvertIfNegative && dataPoint.method_7())
                {
                    result = true;
                }
            }
            else if (fillKind == FillKind.DataPoint && inheritInvertIfNegative)
            {
                DataPoint dataPoint2 = (DataPoint)owner;
                // While inheriting, the flag comes from the area reached through the point's
                // method_1().method_0().GetArea(). In both paths method_7() must also be true; for
                // example, an inherited true flag with method_7() false gives no inversion.
                if (dataPoint2.method_1().method_0().GetArea().InvertIfNegative && dataPoint2.method_7())
                {
                    result = true;
                }
            }
            return result;
        }

        ~DataPointFormat()
        {
            // Runs with false, so the fill format is not touched from the finalizer.
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // After an explicit dispose the finalizer no longer needs to run.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the explicit path disposes the owned fill format; both paths mark the object
        /// disposed, so repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    if (fillFormat != null)
                    {
                        fillFormat.Dispose();
                    }
                }
                disposed = true;
            }
        }
    }
}
