namespace NPpo36NZX5PbNx8uQWib
{
    /// <summary>
    /// The format of one sheet read from a sheet part: its worksheet, default column width and
    /// row and column definitions.
    /// </summary>
    internal class CellFormat
    {
    }
}
