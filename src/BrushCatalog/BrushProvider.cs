/*
 * Chooses the brush used to fill or outline a shape from the stored brush kind. Gradient brushes
 * are built on each call, from the bounds or from the outline path. Texture, hatch and pattern
 * kinds return brushes already held in fields, and any other kind falls back to a new white solid
 * brush. SetImageTexture sets up a texture fill and switches the kind to Texture. GetOutlineBrush
 * reads the outline factory field directly, so GetOutlineBrushBuilder must run before a gradient
 * outline is requested.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace BrushCatalog
{
    internal class BrushProvider
    {
        private GradientBrushes.GradientBrushFactory gradientFactory;

        private FillBrushKinds.BrushKind brushKind;

        private PictureFills.PictureFillSettings textureFill;

        private HatchBrush hatchBrush;

        private TextureBrush textureBrush;

        private TextureBrush patternBrush;

        private Diagrams.Gradients.GradientBrushFactory outlineBrushFactory;

        private Diagrams.Styling.NodeStyle style;

        public BrushProvider(Diagrams.Styling.NodeStyle style)
        {
            this.style = style;
            this.textureFill = new PictureFills.PictureFillSettings();
        }

        /// <summary>
        /// Returns the picture-fill settings and recreates them if the field is null; the
        /// constructor already creates one, so this normally returns that instance.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal PictureFills.PictureFillSettings GetTextureBuilder()
        {
            if (this.textureFill == null)
            {
                this.textureFill = new PictureFills.PictureFillSettings();
            }
            return this.textureFill;
        }

        /// <summary>
        /// Creates the outline gradient factory on the first call and returns the same instance on
        /// later calls.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal Diagrams.Gradients.GradientBrushFactory GetOutlineBrushBuilder()
        {
            if (this.outlineBrushFactory == null)
            {
                this.outlineBrushFactory = new Diagrams.Gradients.GradientBrushFactory();
            }
            return this.outlineBrushFactory;
        }

        internal void SetImageTexture(Image image, GraphicsPath path)
        {
            this.brushKind = FillBrushKinds.BrushKind.Texture;
            // The cast throws InvalidCastException if CreateBrush returns any brush other than a
            // TextureBrush.
            this.textureBrush = (TextureBrush)this.textureFill.CreateBrush(image, path);
        }

        /// <summary>
        /// Only the gradient kind uses bounds; texture, hatch and pattern kinds return the same
        /// stored instance on every call, while the default case allocates a new white brush each
        /// time.
        /// </summary>
        public Brush GetBrush(RectangleF bounds)
        {
            Brush result;
            switch (this.brushKind)
            {
                case FillBrushKinds.BrushKind.Gradient:
                    result = this.gradientFactory.CreateBrush(bounds, false);
                    break;
                case FillBrushKinds.BrushKind.Texture:
                    result = this.textureBrush;
                    break;
                case FillBrushKinds.BrushKind.Hatch:
                    result = this.hatchBrush;
                    break;
                case FillBrushKinds.BrushKind.Pattern:
                    result = this.patternBrush;
                    break;
                default:
                    result = new SolidBrush(Color.White);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Works like GetBrush, except that a gradient comes from the outline factory using the
        /// path, pen, invert flag and size.
        /// </summary>
        public Brush GetOutlineBrush(GraphicsPath path, Pen pen, bool invert, float size)
        {
            Brush result;
            switch (this.brushKind)
            {
                case FillBrushKinds.BrushKind.Gradient:
                    result = this.outlineBrushFactory.CreateBrush(path, pen, invert, size);
                    break;
                case FillBrushKinds.BrushKind.Texture:
                    result = this.textureBrush;
                    break;
                case FillBrushKinds.BrushKind.Hatch:
                    result = this.hatchBrush;
                    break;
                case FillBrushKinds.BrushKind.Pattern:
                    result = this.patternBrush;
                    break;
                default:
                    result = new SolidBrush(Color.White);
                    break;
            }
            return result;
        }
    }
}
