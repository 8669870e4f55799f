namespace d0ZgDOdmuB6rGnTdtHF
{
    /// <summary>
    /// An attribute node of the workbook part.
    /// </summary>
    internal class r3w2YZdbShioFqcJuRs
    {
    }
}
