using System.Collections;

namespace SubpathSegments
{
    /// <summary>
    /// One segment of a subpath.
    /// </summary>
    /// <remarks>
    /// Its command and its points (System.Drawing.Point items in the subpath's own width and
    /// height): a begin holds its start point, a line its end point at index 1, a Bezier its
    /// control and end points at 1 to 3.
    /// </remarks>
    internal class PathSegment
    {
        internal s.PathCommand Command;

        internal ArrayList Points = new ArrayList();

        internal s.PathCommand GetCommand() { return this.Command; }

        internal ArrayList GetPoints() { return this.Points; }
    }
}
