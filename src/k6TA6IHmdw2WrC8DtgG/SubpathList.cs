using System.Collections;

namespace k6TA6IHmdw2WrC8DtgG
{
    /// <summary>
    /// The subpaths of a filled path shape.
    /// </summary>
    internal class SubpathList
    {
        private ArrayList items = new ArrayList();

        /// <summary>
        /// The subpaths (kh.Subpath) in the order they are drawn.
        /// </summary>
        internal ArrayList GetItems()
        {
            return items;
        }

        internal void Add(kh.Subpath subpath)
        {
            items.Add(subpath);
        }
    }
}
