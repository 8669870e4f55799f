namespace Aspose.Cells
{
    /// <summary>
    /// The font of a cell, a style or a chart text.
    /// </summary>
    public class Font
    {
        internal Font(WorksheetCollection worksheets, object parent, bool isDefault)
        {
        }
    }
}
