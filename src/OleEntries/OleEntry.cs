namespace OleEntries
{
    /// <summary>
    /// One embedded object read from the workbook's package.
    /// </summary>
    /// <remarks>
    /// The sheet's list of objects names each by the id of the shape that shows it; the drawing
    /// reader matches a shape to its entry by that id and takes the rest from the entry.
    /// </remarks>
    internal class OleEntry
    {
        /// <summary>The id of the shape that shows the object, as written.</summary>
        internal string epq;

        /// <summary>The path of the part that holds the embedded object; null for a link.</summary>
        internal string S9nuFOOsw;

        /// <summary>The formula of a linked object's source; null for an embedded one.</summary>
        internal string umU8XMI4o;

        /// <summary>How a linked object is updated, as written.</summary>
        internal string epr;

        /// <summary>Whether the object's picture is refreshed when the book opens.</summary>
        internal bool eps;

        /// <summary>The id of the shape that shows the object.</summary>
        internal int aMBPAMQwZ;

        /// <summary>The relationship of the object's part.</summary>
        internal string GFVUjaaAV;

        /// <summary>The program that serves the object.</summary>
        internal string epp;

        /// <summary>How the object is shown (its content or an icon), as written.</summary>
        internal string XMjKJ1ysn;
    }
}
