namespace SpreadsheetExport4
{
    /// <summary>
    /// A picture or shape collected for the package, with the data of its image.
    /// </summary>
    internal class DrawingObject
    {
    }
}
