/// <summary>
/// The relationships of a workbook package.
/// </summary>
internal class RelationMap
{
    private Aspose.Cells.Workbook workbook;

    internal RelationMap(Aspose.Cells.Workbook workbook)
    {
        this.workbook = workbook;
    }

    /// <summary>
    /// The workbook the relationships belong to.
    /// </summary>
    internal Aspose.Cells.Workbook Workbook => workbook;
}
