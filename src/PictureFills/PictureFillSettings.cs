using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace PictureFills
{
    /// <summary>
    /// Holds the picture-fill settings and turns an image into a brush sized to a path's bounding
    /// box; most setters only clamp and store.
    /// </summary>
    class PictureFillSettings
    {
        //model
        private int resolution;
        private bool useTiling;
        private double offsetX;
        private double offsetY;
        private double opacity;
        private double fillPercent;
        private PictureOutlineCaps.PictureOutlineCap lineCap;
        private PictureFillModes.FillStyle fillStyle;
        private Texturing.ScaleMode scaleMode;//图片填充类型
        private double rotation;
        private double skewX;
        private double skewY;
        private double jitter;
        private double scale=1;


        //method
        public PictureFillSettings()
        {
            this.resolution = 0;
            this.useTiling = false;
            this.lineCap = PictureOutlineCaps.PictureOutlineCap.Default;
            this.fillStyle = PictureFillModes.FillStyle.None;
            this.scaleMode = Texturing.ScaleMode.Stretch;
            this.scale = 1;

        }
        public void SetUseTiling(bool value)
        {
            this.useTiling = value;
        }
        public void SetOffsetX(double value)
        {
            // Offsets are limited to -2112..2112; a larger value is pinned to the nearer limit,
            // not rejected.
            this.offsetX = Clamp(value, -2112, 2112);
        }
        public void SetOffsetY(double value)
        {
            this.offsetY = Clamp(value, -2112, 2112);
        }
        public void SetOpacity(double value)
        {
            // Opacity and fill percent are percentages, kept within 0..100.
            this.opacity = Clamp(value, 0, 100);
        }
        public void SetFillPercent(double value)
        {
            this.fillPercent = Clamp(value, 0, 100);
        }
        public void SetLineCap(PictureOutlineCaps.PictureOutlineCap value)
        {
            this.lineCap = value;
        }
        public void SetFillStyle(PictureFillModes.FillStyle value)
        {
            this.fillStyle = value;
        }
        public void SetScaleMode(Texturing.ScaleMode value)
        {
            this.scaleMode = value;
        }
        /// <summary>
        /// Rotation, skew and jitter share the range -100..100.
        /// </summary>
        public void SetRotation(double value)
        {
            this.rotation = Clamp(value, -100, 100);
        }
        public void SetSkewX(double value)
        {
            this.skewX = Clamp(value, -100, 100);
        }
        public void SetSkewY(double value)
        {
            this.skewY = Clamp(value, -100, 100);
        }
        public void SetJitter(double value)
        {
            this.jitter = Clamp(value, -100, 100);
        }
        /// <summary>
        /// Inclusive clamp: min and max themselves pass through unchanged, and it assumes min &lt;=
        /// max.
        /// </summary>
        private double Clamp(double value,double min,double max)
        {
            if (value < min) return min;
            else if (value > max) return max;
            return value;
        }
        /// <summary>
        /// Negative scale becomes 0 and anything above one billion is capped. A scale of 0 gives
        /// the fit-width size.
        /// </summary>
        public void SetScale(double value)
        {
            if (value < 0) scale = 0;
            else if (value > 1000000000) scale = 1000000000;
            else scale = value;
        }
        /// <summary>
        /// 使画布平铺图像
        /// </summary>
        internal System.Drawing.Brush CreateBrush(Image image, GraphicsPath path)
        {
            // Tiling ignores scaleMode and draws the image at its own size, repeated from the
            // path's top-left corner.
            if (this.useTiling)
            {
                RectangleF rectangleF = PathBoundsHelpers.PathBounds.E1lZEIVSc(path);
                TextureBrush textureBrush = new TextureBrush(image, WrapMode.Tile);
                Matrix matrix = new Matrix();
                // Without this translation the tile grid would start at the canvas origin rather
                // than at the shape.
                matrix.Translate(rectangleF.X, rectangleF.Y);
                textureBrush.Transform = matrix;

                return textureBrush;
            }
            else
            {
                if (this.scaleMode == Texturing.ScaleMode.Stretch)
                {
                    RectangleF rectangleF = PathBoundsHelpers.PathBounds.E1lZEIVSc(path);
                    // The path bounds are truncated to whole pixels; a bounds box less than one
                    // pixel wide or tall yields a zero size, which Bitmap rejects.
                    Bitmap bitmap = new Bitmap((int)rectangleF.Width, (int)rectangleF.Height);
                    Graphics graphics = Graphics.FromImage(bitmap);
                    RectangleF rectangleF1 = new RectangleF(0, 0, bitmap.Width, bitmap.Height);
                    RectangleF rectangleF2 = new RectangleF(0, 0, image.Width, image.Height);
                    // Stretch squeezes the whole source image into the bounds, so the aspect ratio
                    // is not kept.
                    graphics.DrawImage(image, rectangleF1, rectangleF2, GraphicsUnit.Pixel);

                    TextureBrush textureBrush = new TextureBrush(bitmap);

                    return textureBrush;
                }
                else if (this.scaleMode == Texturing.ScaleMode.FitWidth || this.scale <= 0)
                {
                    RectangleF rectangleF = PathBoundsHelpers.PathBounds.E1lZEIVSc(path);
                    // Width matches the bounds and height follows the image's aspect ratio, e.g. a
                    // 200x100 image in 400-wide bounds gives a 400x200 tile.
                    Bitmap bitmap = new Bitmap((int)rectangleF.Width, (int)(image.Height * rectangleF.Width / image.Width));
                    Graphics graphics = Graphics.FromImage(bitmap);
                    RectangleF rectangleF1 = new RectangleF(0, 0, bitmap.Width, bitmap.Height);
                    RectangleF rectangleF2 = new RectangleF(0, 0, image.Width, image.Height);
                    graphics.DrawImage(image, rectangleF1, rectangleF2, GraphicsUnit.Pixel);

                    // Remainder of bounds height over tile height. With bounds height 500 and tile
                    // height 200, yang is 100 and the tile is shifted up by 100, so a tile edge
                    // meets the bottom of the bounds.
                    int yang = (int)rectangleF.Height % bitmap.Height;
                    TextureBrush textureBrush = new TextureBrush(bitmap);
                    Matrix matrix = new Matrix();
                    matrix.Translate(rectangleF.X, rectangleF.Y - (bitmap.Height - yang));
                    textureBrush.Transform = matrix;

                    return textureBrush;

                }
                else
                {
                    RectangleF rectangleF = PathBoundsHelpers.PathBounds.E1lZEIVSc(path);
                    // As in FitWidth, but the tile height is also divided by scale, so a scale of
                    // 2 halves it.
                    Bitmap bitmap = new Bitmap((int)rectangleF.Width, (int)(image.Height * rectangleF.Width / image.Width / scale));
                    Graphics graphics = Graphics.FromImage(bitmap);
                    RectangleF rectangleF1 = new RectangleF(0, 0, bitmap.Width, bitmap.Height);
                    RectangleF rectangleF2 = new RectangleF(0, 0, image.Width, image.Height);
                    graphics.DrawImage(image, rectangleF1, rectangleF2, GraphicsUnit.Pixel);

                    int yang = (int)rectangleF.Height % bitmap.Height;
                    TextureBrush textureBrush = new TextureBrush(bitmap);
                    Matrix matrix = new Matrix();
                    matrix.Translate(rectangleF.X, rectangleF.Y - (bitmap.Height - yang));
                    textureBrush.Transform = matrix;

                    return textureBrush;
                }
            }
        }
    }
}
