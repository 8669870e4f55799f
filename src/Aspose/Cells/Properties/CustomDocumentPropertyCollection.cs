namespace Aspose.Cells.Properties
{
    /// <summary>
    /// The custom document properties of a workbook.
    /// </summary>
    public class CustomDocumentPropertyCollection : DocumentPropertyCollection
    {
    }
}
