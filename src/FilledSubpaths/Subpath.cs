using System.Collections;

namespace FilledSubpaths
{
    /// <summary>
    /// One subpath of a filled path shape: its size and its segments.
    /// </summary>
    internal class Subpath
    {
        private float width;

        private float height;

        // The segments (SubpathSegments.PathSegment) in drawing order.
        private ArrayList segments = new ArrayList();

        /// <summary>
        /// The width of the subpath's own coordinate space.
        /// </summary>
        internal float GetWidth()
        {
            return this.width;
        }

        /// <summary>
        /// The height of the subpath's own coordinate space.
        /// </summary>
        internal float GetHeight()
        {
            return this.height;
        }

        internal ArrayList GetSegments()
        {
            return this.segments;
        }
    }
}
