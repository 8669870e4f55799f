namespace Aspose.Cells
{
    /// <summary>
    /// A dynamic filter of an auto filter column.
    /// </summary>
    public class DynamicFilter
    {
    }
}
