namespace ShapeProperties
{
    /// <summary>
    /// The text body settings of a shape style read from drawing XML: wrapping, insets, anchoring and fill.
    /// </summary>
    /// <remarks>
    /// The values are kept as the style's attributes give them; the shape importer converts
    /// them when it applies the style.
    /// </remarks>
    internal class TextBodySettings
    {
        /// <summary>Whether the text wraps.</summary>
        internal string CnLNKiM8i;

        /// <summary>The four text insets (lengths).</summary>
        internal string dvb;

        internal string BDDuI4NBA;

        internal string dvc;

        internal string pGZ8de8uX;

        /// <summary>The horizontal and vertical anchoring of the text.</summary>
        internal string dvd;

        internal string yaNLW86B5;

        /// <summary>The kind of fill, and the name of its image.</summary>
        internal string YriPa81n3;

        internal string o3VUhY3YB;

        /// <summary>A setting that can turn off the shape's text autosizing.</summary>
        internal string dve;

        /// <summary>The line: its style, width, colour and dash.</summary>
        internal string dvf;

        internal string JlDIjULoF;

        internal System.Drawing.Color dvg;

        internal string dvh;

        /// <summary>Further line settings as written.</summary>
        internal string dvi;

        internal string dvj;
    }
}
