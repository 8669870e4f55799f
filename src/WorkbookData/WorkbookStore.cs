/*
 * Holds the shared state of reading one workbook package: lookup tables, a row list, layout
 * information and the dpi that lengths convert at. The constructor needs a non-null workbook,
 * since it reads the dpi from it. AddEntry stores named entries as dependency nodes in Items, and
 * Lookup resolves them against that table.
 */
using System.Collections;
using System.Windows.Forms;
using Aspose.Cells;

namespace WorkbookData
{
	internal class WorkbookStore
	{
		internal double Scale;

		internal Workbook Workbook;

		internal Hashtable Formats;

		internal Hashtable Styles;

        internal Hashtable Items;

        internal Hashtable Fonts;

        internal Hashtable Colors;
        internal Hashtable Names;
        internal Hashtable Links;
        internal Hashtable Comments;

        /// <summary>
        /// The constructor leaves Options and Title null.
        /// </summary>
        internal PackageArchives.PackageArchive Options;

        internal Hashtable Hyperlinks;

        internal Hashtable Tables;

        internal ArrayList Rows;

        internal WorkbookLayoutInfo.LayoutInfo Layout;

        internal string Title;

        internal Hashtable Cache;

        /// <summary>
        /// The state of reading the package of one workbook: the tables the readers fill, and
        /// the resolution that lengths are converted at (the workbook's default dpi).
        /// </summary>
        internal WorkbookStore(Workbook workbook)
        {
            this.Workbook = workbook;
            // Scale is read once here, from the workbook's worksheets.
            this.Scale = workbook.Worksheets.GetDefaultDpi();
            this.Formats = new Hashtable();
            this.Styles = new Hashtable();
            this.Items = new Hashtable();
            this.Fonts = new Hashtable();
            this.Colors = new Hashtable();
            this.Names = new Hashtable();
            this.Links = new Hashtable();
            this.Comments = new Hashtable();
            this.Hyperlinks = new Hashtable();
            this.Tables = new Hashtable();
            this.Rows = new ArrayList();
            this.Layout = new WorkbookLayoutInfo.LayoutInfo();
            this.Cache = new Hashtable();
        }

        internal string Lookup(string key)
        {
            Dependencies.DependencyNode node = (Dependencies.DependencyNode)this.Items[key];
            // The Hashtable indexer gives null for an absent key, so an unknown key returns null
            // instead of throwing.
            if (node == null)
            {
                return null;
            }
            // The node is resolved with the whole Items table passed in.
            return node.Resolve(this.Items);
        }

        internal void AddEntry(string a, string b, ArrayList dependencies)
        {
            // Hashtable.Add throws on a null or duplicate key, so each key can be added only once.
            this.Items.Add(a, new Dependencies.DependencyNode(b, dependencies));
        }
	}
}
