namespace Aspose.Cells.Properties
{
    /// <summary>
    /// The built-in document properties of a workbook.
    /// </summary>
    public class BuiltInDocumentPropertyCollection : DocumentPropertyCollection
    {
    }
}
