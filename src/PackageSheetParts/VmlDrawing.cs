using System.Collections;
using Aspose.Cells.Drawing;

namespace PackageSheetParts
{
    /// <summary>
    /// A legacy drawing part of a sheet part being written (the drawing of its comments and
    /// controls, or of its header and footer pictures): what it holds, its file name, its
    /// relationships and embedded parts, and the ids its shapes go under.
    /// </summary>
    internal class VmlDrawing
    {
        // The content to write (null when the part is not written), its file name, its
        // relationships, its embedded parts, the controls it draws and the relationship ids of
        // the pictures it shows, by the picture's key.
        internal object Content;

        internal string BXp606pKd;

        internal ArrayList KJ2osZbtb = new ArrayList();

        internal ArrayList NkHguJRcY = new ArrayList();

        internal ArrayList emc = new ArrayList();

        internal Hashtable QKNi19bau = new Hashtable();

        // The ids the shapes of the part go under, by shape.
        private Hashtable objectIds = new Hashtable();

        internal object s2xA2CFJP => Content;

        internal void SetObjectId(Shape shape, string id)
        {
            objectIds[shape] = id;
        }

        /// <summary>
        /// The id the shape goes under in the part, or null.
        /// </summary>
        internal string eG3ZrPuqS(Shape shape)
        {
            return (string)objectIds[shape];
        }
    }
}
