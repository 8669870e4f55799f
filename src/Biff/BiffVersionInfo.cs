namespace Biff
{
    /// <summary>
    /// The version of a binary workbook that is read or written, with the workbook it belongs to.
    /// </summary>
    internal class BiffVersionInfo
    {
        internal BiffVersionInfo(Aspose.Cells.WorksheetCollection worksheets, BiffVersion.FileVersion version)
        {
        }
    }
}
