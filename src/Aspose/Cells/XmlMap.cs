namespace Aspose.Cells
{
    /// <summary>
    /// An XML map of the workbook.
    /// </summary>
    public class XmlMap
    {
    }
}
