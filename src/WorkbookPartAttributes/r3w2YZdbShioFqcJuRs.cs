namespace WorkbookPartAttributes
{
    /// <summary>
    /// An attribute node of the workbook part.
    /// </summary>
    internal class r3w2YZdbShioFqcJuRs
    {
        // The name of the attribute and its value.
        internal string tIpNrcHcq;

        internal string dnb;

        internal r3w2YZdbShioFqcJuRs(string name, string value)
        {
            tIpNrcHcq = name;
            dnb = value;
        }
    }
}
