using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace GradientBrushes
{
    /// <summary>
    /// Turns stored colours, a style and a variant into a LinearGradientBrush, or falls back to a
    /// solid brush.
    /// </summary>
    internal class GradientBrushFactory
    {
        private Color startColor;

        private Color endColor;

        private GradientDirections.GradientStyle gradientStyle;

        private GradientVariants.GradientVariant gradientVariant;

        private ColorBlend colorBlend;

        private int angle;

        private float focus;

        private float scale;

        private bool useAngle;

        public Brush CreateBrush(RectangleF bounds, bool swapColors)
        {
            Brush result;
            // LinearGradientBrush throws on an empty rectangle, so zero or negative sizes get a
            // plain white brush instead. A NaN height also takes this route.
            if (bounds.Width <= 0f || !(bounds.Height > 0f))
            {
                result = new SolidBrush(Color.White);
            }
            else
            {
                Color fromColor = this.startColor;
                Color toColor = this.endColor;
                // Swapping exchanges the two colours before every style below, reversing the whole
                // gradient.
                if (swapColors)
                {
                    fromColor = this.endColor;
                    toColor = this.startColor;
                }
                LinearGradientBrush linearGradientBrush = null;
                // An explicit angle overrides the style and variant, using the stored focus and
                // scale for the bell curve.
                if (this.useAngle)
                {
                    // isAngleScaleable false keeps the angle literal instead of adjusting it to
                    // the rectangle's aspect.
                    linearGradientBrush = new LinearGradientBrush(bounds, fromColor, toColor, (float)this.angle, false);
                    // TileFlipXY mirrors the gradient outside bounds, so painting beyond the
                    // rectangle shows no hard seam.
                    linearGradientBrush.WrapMode = WrapMode.TileFlipXY;
                    linearGradientBrush.SetSigmaBellShape(this.focus, this.scale);
                }
                else
                {
                    switch (this.gradientStyle)
                    {
                        // DiagonalUp passes its colours in the opposite order to the other styles
                        // because -45 degrees runs the gradient from bottom-left.
                        case GradientDirections.GradientStyle.DiagonalUp:
                            switch (this.gradientVariant)
                            {
                                case GradientVariants.GradientVariant.StartToEnd:
                                    linearGradientBrush = new LinearGradientBrush(bounds, toColor, fromColor, -45f, true);
                                    linearGradientBrush.WrapMode = WrapMode.TileFlipXY;
                                    // A focus of 1 peaks the bell at the far end, giving an
                                    // edge-to-edge fade. A focus of 0.5 in the Center variants
                                    // peaks in the middle, fading out to both edges.
                                    linearGradientBrush.SetSigmaBellShape(1f, 1f);
                                    break;
                                case GradientVariants.GradientVariant.EndToStart:
                                    linearGradientBrush = new LinearGradientBrush(bounds, fromColor, toColor, -45f, true);
                                    linearGradientBrush.WrapMode = WrapMode.TileFlipXY;
                                    linearGradientBrush.SetSigmaBellShape(1f, 1f);
                                    break;
                                case GradientVariants.GradientVariant.CenterStartToEnd:
                                    linearGradientBrush = new LinearGradientBrush(bounds, toColor, fromColor, -45f, true);
                                    linearGradientBrush.WrapMode = WrapMode.TileFlipXY;
                                    linearGradientBrush.SetSigmaBellShape(0.5f, 1f);
                                    break;
                                case GradientVariants.GradientVariant.CenterEndToStart:
                                    linearGradientBrush = new LinearGradientBrush(bounds, fromColor, toColor, -45f, true);
                                    linearGradientBrush.WrapMode = WrapMode.TileFlipXY;
                                    linearGradientBrush.SetSigmaBellShape(0.5f, 1f);
                                    break;
                            }
                            break;
                        case GradientDirections.GradientStyle.DiagonalDown:
                            switch (this.gradientVariant)
                            {
                                case GradientVariants.GradientVariant.StartToEnd:
                                    linearGradientBrush = new LinearGradientBrush(bounds, fromColor, toColor, 45f, true);
                                    linearGradientBrush.WrapMode = WrapMode.TileFlipXY;
                                    linearGradientBrush.SetSigmaBellShape(1f, 1f);
                                    break;
                                case GradientVariants.GradientVariant.EndToStart:
                                    linearGradientBrush = new LinearGradientBrush(bounds, toColor, fromColor, 45f, true);
                                    linearGradientBrush.WrapMode = WrapMode.TileFlipXY;
                                    linearGradientBrush.SetSigmaBellShape(1f, 1f);
                                    break;
                                case GradientVariants.GradientVariant.CenterStartToEnd:
                                    linearGradientBrush = new LinearGradientBrush(bounds, fromColor, toColor, 45f, true);
                                    linearGradientBrush.WrapMode = WrapMode.TileFlipXY;
                                    linearGradientBrush.SetSigmaBellShape(0.5f, 1f);
                                    break;
                                case GradientVariants.GradientVariant.CenterEndToStart:
                                    linearGradientBrush = new LinearGradientBrush(bounds, toColor, fromColor, 45f, true);
                                    linearGradientBrush.WrapMode = WrapMode.TileFlipXY;
                                    linearGradientBrush.SetSigmaBellShape(0.5f, 1f);
                                    break;
                            }
                            break;
                        case GradientDirections.GradientStyle.Vertical:
                            switch (this.gradientVariant)
                            {
                                case GradientVariants.GradientVariant.StartToEnd:
                                    linearGradientBrush = new LinearGradientBrush(bounds, fromColor, toColor, 90f, true);
                                    linearGradientBrush.WrapMode = WrapMode.TileFlipXY;
                                    linearGradientBrush.SetSigmaBellShape(1f, 1f);
                                    break;
                                case GradientVariants.GradientVariant.EndToStart:
                                    linearGradientBrush = new LinearGradientBrush(bounds, toColor, fromColor, 90f, true);
                                    linearGradientBrush.WrapMode = WrapMode.TileFlipXY;
                                    linearGradientBrush.SetSigmaBellShape(1f, 1f);
                                    break;
                                case GradientVariants.GradientVariant.CenterStartToEnd:
                                    linearGradientBrush = new LinearGradientBrush(bounds, fromColor, toColor, 90f, true);
                                    linearGradientBrush.WrapMode = WrapMode.TileFlipXY;
                                    linearGradientBrush.SetSigmaBellShape(0.5f, 1f);
                                    break;
                                case GradientVariants.GradientVariant.CenterEndToStart:
                                    linearGradientBrush = new LinearGradientBrush(bounds, toColor, fromColor, 90f, true);
                                    linearGradientBrush.WrapMode = WrapMode.TileFlipXY;
                                    linearGradientBrush.SetSigmaBellShape(0.5f, 1f);
                                    break;
                            }
                            break;
                        case GradientDirections.GradientStyle.Horizontal:
                            switch (this.gradientVariant)
                            {
                                case GradientVariants.GradientVariant.StartToEnd:
                                    linearGradientBrush = new LinearGradientBrush(bounds, fromColor, toColor, 0f, true);
                                    linearGradientBrush.WrapMode = WrapMode.TileFlipXY;
                                    linearGradientBrush.SetSigmaBellShape(1f, 1f);
                                    break;
                                case GradientVariants.GradientVariant.EndToStart:
                                    linearGradientBrush = new LinearGradientBrush(bounds, toColor, fromColor, 0f, true);
                                    linearGradientBrush.WrapMode = WrapMode.TileFlipXY;
                                    linearGradientBrush.SetSigmaBellShape(1f, 1f);
                                    break;
                                case GradientVariants.GradientVariant.CenterStartToEnd:
                                    linearGradientBrush = new LinearGradientBrush(bounds, fromColor, toColor, 0f, true);
                                    linearGradientBrush.WrapMode = WrapMode.TileFlipXY;
                                    linearGradientBrush.SetSigmaBellShape(0.5f, 1f);
                                    break;
                                case GradientVariants.GradientVariant.CenterEndToStart:
                                    linearGradientBrush = new LinearGradientBrush(bounds, toColor, fromColor, 0f, true);
                                    linearGradientBrush.WrapMode = WrapMode.TileFlipXY;
                                    linearGradientBrush.SetSigmaBellShape(0.5f, 1f);
                                    break;
                            }
                            break;
                    }
                }
                // A style or variant outside the cases above leaves the brush null, and the start
                // colour is then used as a solid fill.
                if (linearGradientBrush != null)
                {
                    // A stored ColorBlend replaces the two-colour bell blend, so its colours and
                    // positions win over the bell shape.
                    if (this.colorBlend != null)
                    {
                        linearGradientBrush.InterpolationColors = this.colorBlend;
                    }
                    result = linearGradientBrush;
                }
                else
                {
                    result = new SolidBrush(fromColor);
                }
            }
            return result;
        }
    }
}
