namespace SheetHyperlinkWriting
{
    /// <summary>
    /// A hyperlink of a sheet being written.
    /// </summary>
    internal class WrittenHyperlink
    {
        // The hyperlink, the id of the relationship to its target (null for a place in the
        // workbook) and its kind; the address goes into the record itself when the kind is 2.
        internal Aspose.Cells.Hyperlink eG3ZrPuqS;

        internal string elc;

        internal int yuLuQhaa2;

        internal WrittenHyperlink(Aspose.Cells.Hyperlink hyperlink, string relationId, int kind)
        {
            eG3ZrPuqS = hyperlink;
            elc = relationId;
            yuLuQhaa2 = kind;
        }
    }
}
