namespace bUWi9OMxHBhH34aEOFO
{
    /// <summary>
    /// A fill format read from drawing XML.
    /// </summary>
    internal class CellFormat
    {
    }
}
