namespace Spreadsheet.Import
{
    /// <summary>
    /// The header of an external part of a binary sheet.
    /// </summary>
    internal class DataHeader
    {
    }
}
