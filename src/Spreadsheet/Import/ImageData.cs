namespace Spreadsheet.Import
{
    /// <summary>
    /// The data of a picture of a binary sheet.
    /// </summary>
    internal class ImageData
    {
    }
}
