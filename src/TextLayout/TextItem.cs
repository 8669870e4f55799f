/*
 * Carries one run of text with its font, color and run kind, plus a bounds rectangle and a
 * measured size that both start at zero.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace TextLayout
{
    internal class TextItem
    {
        internal RectangleF bounds;

        internal TextRuns.RunKind textMode;

        internal SizeF measuredSize;

        private Font font;

        private string text;

        private Color color;

        internal TextItem(string text, Font font, Color color, TextRuns.RunKind mode)
        {
            this.bounds = new RectangleF(0f, 0f, 0f, 0f);
            this.text = "";
            this.text = text;
            this.font = font;
            this.color = color;
            this.textMode = mode;
            // A Text run whose string is null or empty is recorded as Empty instead, so an item
            // built with mode Text and empty text ends with textMode Empty; other kinds are kept
            // as given.
            if (mode == TextRuns.RunKind.Text)
            {
                if (text == null || text == "")
                {
                    this.textMode = TextRuns.RunKind.Empty;
                }
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public string GetText()
        {
            return this.text;
        }

        /// <summary>
        /// This does not recheck textMode, so the change to Empty happens only in the constructor.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetText(string value)
        {
            this.text = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public Font GetFont()
        {
            return this.font;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public Color GetColor()
        {
            return this.color;
        }
    }
}
