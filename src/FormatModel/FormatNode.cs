namespace FormatModel
{
    /// <summary>
    /// A format that a workbook reader reads.
    /// </summary>
    internal class FormatNode
    {
        internal FormatNode()
        {
        }
    }
}
