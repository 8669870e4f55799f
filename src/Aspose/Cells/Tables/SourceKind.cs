namespace Aspose.Cells.Tables
{
    /// <summary>
    /// The data source of a table.
    /// </summary>
    internal enum SourceKind
    {
        Worksheet,
        SharePoint,
        Xml,
        QueryTable,
    }
}
