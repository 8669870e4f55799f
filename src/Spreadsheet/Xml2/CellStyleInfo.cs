namespace Spreadsheet.Xml2
{
    /// <summary>
    /// A named cell style of the style sheet.
    /// </summary>
    internal class CellStyleInfo
    {
        internal CellStyleInfo()
        {
        }
    }
}
