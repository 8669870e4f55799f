namespace Aspose.Cells
{
    /// <summary>
    /// The data binding of an XML map.
    /// </summary>
    public class XmlDataBinding
    {
    }
}
