/*
 * Holds a piece of text with its font, color and overflow mode, plus public layout fields for
 * bounds and size that other code fills in.
 */
namespace TextElements
{
    using System.Drawing;
    using System.Runtime.CompilerServices;

    internal class TextLabel
    {
        internal RectangleF Bounds;
        internal OverflowMode Overflow;
        internal SizeF Size;
        private Font font;
        private string text;
        private Color color;

        internal TextLabel(string text, Font font, Color color, OverflowMode overflow)
        {
            // Bounds starts as an empty rectangle at the origin, while Size is left at its
            // default.
            Bounds = new RectangleF(0f, 0f, 0f, 0f);
            this.text = "";
            this.text = text;
            this.font = font;
            this.color = color;
            Overflow = overflow;
            // A Wrap request falls back to Clip when the text is null or empty, so such a label
            // never starts out wrapping.
            if (overflow == OverflowMode.Wrap)
                if (text == null || text == "")
                    Overflow = OverflowMode.Clip;
        }

        public string Text
        {
            get { return text; }
            // Setting Text later does not repeat the Wrap-to-Clip check made in the constructor.
            set { text = value; }
        }

        public Font Font
        {
            get { return font; }
        }

        public Color Color
        {
            get { return color; }
        }
    }
}
