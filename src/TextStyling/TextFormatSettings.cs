/*
 * Collects the alignment, trimming and direction settings for laying out text, with alignment
 * readable and writable.
 */
namespace TextStyling
{
    using System;
    using System.Drawing;
using LabelTextDirections;
using TextLayoutFlags;

    internal class TextFormatSettings
    {
        private StringAlignment horizontalAlignment;
        private StringAlignment verticalAlignment;
        private FormatFlags trimming;
        private LabelTextDirection flags;

        public TextFormatSettings()
        {
            // Direction starts as Default, while both alignments and trimming keep their type
            // defaults until set.
            flags = LabelTextDirection.Default;
        }

        public StringAlignment HorizontalAlignment
        {
            get { return horizontalAlignment; }
            set { horizontalAlignment = value; }
        }

        public StringAlignment VerticalAlignment
        {
            get { return verticalAlignment; }
            set { verticalAlignment = value; }
        }

        /// <summary>
        /// Trimming and Flags only have setters, so their stored values cannot be read back through
        /// this class.
        /// </summary>
        public FormatFlags Trimming
        {
            set { trimming = value; }
        }

        public LabelTextDirection Flags
        {
            set { flags = value; }
        }
    }
}
