using System.Collections;

namespace SubpathLists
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

        internal void Add(FilledSubpaths.Subpath subpath)
        {
            items.Add(subpath);
        }
    }
}
