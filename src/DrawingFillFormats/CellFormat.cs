namespace DrawingFillFormats
{
    /// <summary>
    /// A fill format read from drawing XML.
    /// </summary>
    /// <remarks>
    /// It holds the attributes of a named picture of the document (a fill image, or the frame
    /// of a picture or object): its name, the path of its part in the package and the settings
    /// of the link to it, as the style and shape readers give them.
    /// </remarks>
    internal class CellFormat
    {
        private string name;

        private string value;

        private string path;

        private string linkKind;

        private string linkUse;

        /// <summary>
        /// The name the picture is found by.
        /// </summary>
        internal string ncvNJrB6V()
        {
            return this.name;
        }

        internal void kJAZvga2x(string value)
        {
            this.name = value;
        }

        /// <summary>
        /// The first attribute of a picture frame, as written.
        /// </summary>
        internal string method_0()
        {
            return this.value;
        }

        internal void method_1(string value)
        {
            this.value = value;
        }

        /// <summary>
        /// The path of the picture's part in the package.
        /// </summary>
        internal string method_2()
        {
            return this.path;
        }

        internal void method_3(string value)
        {
            this.path = value;
        }

        /// <summary>
        /// The kind of the link to the part and how it is used, as the converters give them.
        /// </summary>
        internal void duz(string value)
        {
            this.linkKind = value;
        }

        internal void method_4(string value)
        {
            this.linkUse = value;
        }
    }
}
