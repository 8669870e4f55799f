using System.Collections;

namespace SheetImageExport
{
    /// <summary>
    /// What a PDF document holds besides its pages: its links, its named destinations and its
    /// outline (bookmarks).
    /// </summary>
    internal class PdfDocument
    {
        private ArrayList items = new ArrayList();

        private Hashtable destinations = new Hashtable();

        private ArrayList outlines = new ArrayList();

        /// <summary>
        /// The links of the document's pages (BookmarkItem).
        /// </summary>
        internal ArrayList Items
        {
            get { return this.items; }
        }

        /// <summary>
        /// The places that links lead to (OutlineTarget), by name.
        /// </summary>
        internal Hashtable Destinations
        {
            get { return this.destinations; }
        }

        /// <summary>
        /// The entries of the outline in order (OutlineEntry), each with its level.
        /// </summary>
        internal ArrayList Outlines
        {
            get { return this.outlines; }
        }

        /// <summary>
        /// The document's links and destinations.
        /// </summary>
        internal PdfDocument GetLinks()
        {
            return this;
        }

        /// <summary>
        /// The document's outline.
        /// </summary>
        internal PdfDocument GetOutlines()
        {
            return this;
        }

        /// <summary>
        /// Adds an outline entry under the last entry of the level above it.
        /// </summary>
        internal void AddEntry(string text, int level, OutlineTarget target, bool isOpen)
        {
            this.outlines.Add(new OutlineEntry(text, level < 0 ? 0 : level, target, isOpen));
        }

        /// <summary>
        /// One entry of the outline.
        /// </summary>
        internal class OutlineEntry
        {
            internal string Text;

            internal int Level;

            internal OutlineTarget Target;

            internal bool IsOpen;

            internal OutlineEntry(string text, int level, OutlineTarget target, bool isOpen)
            {
                this.Text = text;
                this.Level = level;
                this.Target = target;
                this.IsOpen = isOpen;
            }
        }
    }
}
