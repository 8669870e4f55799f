using Aspose.Cells;
using System.Xml;

namespace CommentHost
{
    /// <summary>
    /// Reads the comments of a worksheet.
    /// </summary>
    internal class CommentReader
    {
        internal CommentReader(Worksheet worksheet)
        {
        }

        /// <summary>
        /// Reads past the element that the loader hands over: which element of the sheet it is
        /// does not show, as the loader's element names do not match the readers it calls.
        /// </summary>
        internal void Read(XmlTextReader reader)
        {
            reader.Skip();
        }
    }
}
