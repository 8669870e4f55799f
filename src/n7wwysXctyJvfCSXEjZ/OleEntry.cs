namespace n7wwysXctyJvfCSXEjZ
{
    /// <summary>
    /// One embedded object read from the workbook's package.
    /// </summary>
    internal class OleEntry
    {
    }
}
