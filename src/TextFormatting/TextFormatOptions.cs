/*
 * Holds the layout choices for a piece of text: horizontal and vertical string alignment, layout
 * flags and a prefix mode, each written through its own setter.
 */
using System.Drawing;
using System.Drawing.Text;

namespace TextFormatting
{
    internal class TextFormatOptions
    {
        /// <summary>
        /// Both alignments start at StringAlignment.Near, the enum's zero value, until a setter
        /// changes them.
        /// </summary>
        private StringAlignment horizontalAlignment;

        private StringAlignment verticalAlignment;

        /// <summary>
        /// Starts at the enum's zero value, since neither the constructor nor a field initializer
        /// sets it.
        /// </summary>
        private TextLayoutFlags.FormatFlags formatFlags;

        private LabelTextDirections.LabelTextDirection prefixMode;

        [System.Runtime.CompilerServices.SpecialName]
        public StringAlignment GetHorizontalAlignment()
        {
            return this.horizontalAlignment;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetHorizontalAlignment(StringAlignment alignment)
        {
            this.horizontalAlignment = alignment;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public StringAlignment GetVerticalAlignment()
        {
            return this.verticalAlignment;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetVerticalAlignment(StringAlignment alignment)
        {
            this.verticalAlignment = alignment;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetFormatFlags(TextLayoutFlags.FormatFlags flags)
        {
            this.formatFlags = flags;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetPrefixMode(LabelTextDirections.LabelTextDirection mode)
        {
            this.prefixMode = mode;
        }

        public TextFormatOptions()
        {
            // The prefix mode is the one field the constructor gives a starting value, so a new
            // instance begins with Hide rather than the enum's default.
            this.prefixMode = LabelTextDirections.LabelTextDirection.Hide;
        }
    }
}
