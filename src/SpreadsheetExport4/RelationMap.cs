/// <summary>
/// The relationships of a workbook package.
/// </summary>
internal class RelationMap
{
    internal RelationMap(Aspose.Cells.Workbook workbook)
    {
    }
}
