namespace WorkbookPartAttributes
{
    /// <summary>
    /// An attribute node of the workbook part.
    /// </summary>
    internal class WorkbookPartAttribute
    {
        // The name of the attribute and its value.
        internal string tIpNrcHcq;

        internal string dnb;

        internal WorkbookPartAttribute(string name, string value)
        {
            tIpNrcHcq = name;
            dnb = value;
        }
    }
}
