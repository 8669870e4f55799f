namespace WorkbookSaving
{
    /// <summary>
    /// The state of writing one sheet of a binary workbook.
    /// </summary>
    internal class BiffWriteContext
    {
    }
}
