using System.Collections;

namespace PdfWriterSettings
{
    /// <summary>
    /// The settings of a PDF being written, such as its default font.
    /// </summary>
    internal class PdfSettings
    {
        // Whether characters are checked against their fonts, for the document written last.
        private static bool checkFontCompatibility;

        private object security;

        private object securityOptions;

        private bool sortNamesByScript;

        private bool checkFont;

        private Aspose.Cells.Rendering.PdfBookmarkEntry bookmarks;

        private string defaultFontName;

        private SheetImageExport.FontMapping defaultFont;

        private Hashtable namedDestinationPageIndex = new Hashtable();

        /// <summary>
        /// Whether characters that a font lacks are looked for in other fonts (the setting of the
        /// document being written); font lookups then try fonts with wider coverage first.
        /// </summary>
        internal static bool ChecksFontCompatibility()
        {
            return checkFontCompatibility;
        }

        /// <summary>
        /// The encryption of the document; null for none.
        /// </summary>
        internal void SetSecurity(object value)
        {
            this.security = value;
        }

        internal object GetSecurity()
        {
            return this.security;
        }

        /// <summary>
        /// What readers of an encrypted document may do.
        /// </summary>
        internal void SetPdfSecurityOptions(object value)
        {
            this.securityOptions = value;
        }

        internal void SetSortNamesByScript(bool value)
        {
            this.sortNamesByScript = value;
        }

        internal void SetCheckFont(bool value)
        {
            this.checkFont = value;
            checkFontCompatibility = value;
        }

        /// <summary>
        /// The root of the bookmarks of the document; null for none.
        /// </summary>
        internal Aspose.Cells.Rendering.PdfBookmarkEntry GetBookmarks()
        {
            return this.bookmarks;
        }

        internal void SetBookmarks(Aspose.Cells.Rendering.PdfBookmarkEntry value)
        {
            this.bookmarks = value;
        }

        /// <summary>
        /// The name of the font used where a text's own font is missing; null for none.
        /// </summary>
        internal string GetDefaultFont()
        {
            return this.defaultFontName;
        }

        /// <summary>
        /// The default font as the document holds it.
        /// </summary>
        internal void SetDefaultFont(SheetImageExport.FontMapping value)
        {
            this.defaultFont = value;
        }

        /// <summary>
        /// The page index of each named destination of the document.
        /// </summary>
        internal Hashtable GetNamedDestinationPageIndex()
        {
            return this.namedDestinationPageIndex;
        }
    }
}
