namespace Spreadsheet.Import
{
    /// <summary>
    /// The header of a picture of a binary sheet.
    /// </summary>
    internal class PictureHeader
    {
    }
}
