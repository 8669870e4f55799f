using System.Runtime.InteropServices;

namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// Represents the fill of a shape or chart element: solid, gradient, texture or pattern.
    /// </summary>
    [ComVisible(true)]
    public class FillFormat
    {
        private WorksheetCollection worksheets;

        /// <summary>
        /// The area or shape that owns this fill.
        /// </summary>
        private object parent;

        private FillType type = FillType.Automatic;

        private FormatSetType setType = FormatSetType.IsPatternSet;

        private bool isSpecified = true;

        private SolidFill solidFill;

        private PatternFill patternFill;

        private GradientFill gradientFill;

        private TextureFill textureFill;

        internal FillFormat(WorksheetCollection worksheets, object parent)
        {
            this.worksheets = worksheets;
            this.parent = parent;
        }

        /// <summary>
        /// The kind of fill; a pattern or texture fill also becomes the kind that was last set.
        /// </summary>
        public FillType Type
        {
            get { return this.type; }
            set
            {
                this.type = value;
                if (value == FillType.Pattern)
                    this.setType = FormatSetType.IsPatternSet;
                else if (value == FillType.Texture)
                    this.setType = FormatSetType.IsTextureSet;
            }
        }

        /// <summary>
        /// Which of the pattern and the texture was set last.
        /// </summary>
        internal FormatSetType SetType
        {
            get { return this.setType; }
        }

        /// <summary>
        /// False when the fill was left to the default style.
        /// </summary>
        internal bool IsSpecified
        {
            get { return this.isSpecified; }
            set { this.isSpecified = value; }
        }

        public FillPattern Pattern
        {
            get { return this.PatternFill.Pattern; }
            set
            {
                this.PatternFill.Pattern = value;
                this.setType = FormatSetType.IsPatternSet;
            }
        }

        public SolidFill SolidFill
        {
            get
            {
                if (this.solidFill == null)
                    this.solidFill = new SolidFill(this);
                return this.solidFill;
            }
        }

        public PatternFill PatternFill
        {
            get
            {
                if (this.patternFill == null)
                    this.patternFill = new PatternFill(this);
                return this.patternFill;
            }
        }

        public GradientFill GradientFill
        {
            get
            {
                if (this.gradientFill == null)
                    this.gradientFill = new GradientFill(this.worksheets, this);
                return this.gradientFill;
            }
        }

        public TextureFill TextureFill
        {
            get
            {
                if (this.textureFill == null)
                    this.textureFill = new TextureFill();
                return this.textureFill;
            }
        }

        /// <summary>
        /// The picture bytes of the texture, null when there is no texture.
        /// </summary>
        public byte[] ImageData
        {
            get { return this.textureFill == null ? null : this.textureFill.ImageData; }
        }

        /// <summary>
        /// Whether the owner is filled: for a shape the "filled" flag of its drawing properties
        /// (bit 4 of 447, set unless a no-fill was written), otherwise any fill but None.
        /// </summary>
        internal bool HasVisibleFill
        {
            get
            {
                Shape shape = this.parent as Shape;
                if (shape == null)
                    return this.type != FillType.None;
                return shape.GetShapeRecord().GetProperties().GetFlag(447, 4, true);
            }
        }

        /// <summary>
        /// The area that owns this fill, or null when a shape owns it.
        /// </summary>
        internal Area method_0()
        {
            return this.parent as Area;
        }

        internal Workbook GetWorkbook()
        {
            return this.worksheets == null ? null : this.worksheets.GetWorkbook();
        }

        /// <summary>
        /// Copies the kind, the solid and pattern fills; the gradient and the texture are shared.
        /// </summary>
        internal void CopyFrom(FillFormat a)
        {
            this.type = a.type;
            this.setType = a.setType;
            this.isSpecified = a.isSpecified;
            if (a.solidFill != null)
                this.SolidFill.CopyFrom(a.solidFill);
            if (a.patternFill != null)
                this.PatternFill.CopyFrom(a.patternFill);
            this.gradientFill = a.gradientFill;
            this.textureFill = a.textureFill;
        }
    }
}
