namespace SheetImageExport
{
    /// <summary>
    /// A font as it is embedded in a PDF document.
    /// </summary>
    internal class FontMapping
    {
        private PdfDocument document;

        private string fontName;

        /// <summary>
        /// The font of the name, for the document.
        /// </summary>
        internal FontMapping(PdfDocument document, string fontName)
        {
            this.document = document;
            this.fontName = fontName;
        }

        internal PdfDocument Document
        {
            get { return this.document; }
        }

        internal string FontName
        {
            get { return this.fontName; }
        }
    }
}
