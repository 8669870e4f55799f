/*
 * Holds a cell's text alignment and indent, starting at General alignment with indent 0.
 */
namespace CellAlignment
{
    internal class CellAlignmentSettings
    {
        internal Aspose.Cells.TextAlignmentType Alignment;
        internal int Indent;

        public CellAlignmentSettings()
        {
            Alignment = Aspose.Cells.TextAlignmentType.General;
        }
    }
}
