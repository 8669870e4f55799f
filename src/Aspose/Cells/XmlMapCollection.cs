namespace Aspose.Cells
{
    /// <summary>
    /// The XML maps of the workbook.
    /// </summary>
    public class XmlMapCollection : System.Collections.CollectionBase
    {
    }
}
