namespace uHqP13C2O0eBWfh1BpD
{
    /// <summary>
    /// A chart node of the workbook part.
    /// </summary>
    internal class FormatNode
    {
    }
}
