/*
 * Holds a font together with indent and margin integers as a simple settings object; the three
 * values are only stored and handed back through properties, with nothing in this class applying
 * them.
 */
namespace CellFontStyles
{
    /// <summary>
    /// Font information
    /// </summary>
    internal class FontSettings
    {
        /// <summary>
        /// Indent and margin start at zero until a caller sets them.
        /// </summary>
        private int indent = 0;
        private int margin = 0;
        private Aspose.Cells.Font font;

        /// <summary>
        /// Constructor.
        /// </summary>
        public FontSettings()
        {
            // The font is taken from a newly built Style, so it starts with that style's default
            // font settings.
            Aspose.Cells.Style style = new Aspose.Cells.Style();
            this.font = style.Font;
        }

        /// <summary>
        /// The font of the text.
        /// </summary>
        public Aspose.Cells.Font Font
        {
            get { return this.font; }
            // Stores the value as given with no check, so a null font can be assigned.
            set { this.font = value; }
        }
        public int Indent
        {
            get { return this.indent; }
            set { this.indent = value; }
        }
        public int Margin
        {
            get { return this.margin; }
            set { this.margin = value; }
        }
    }
}
