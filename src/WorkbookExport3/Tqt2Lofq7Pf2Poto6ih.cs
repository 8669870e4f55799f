namespace WorkbookExport3
{
    /// <summary>
    /// The table styles record of a binary workbook.
    /// </summary>
    internal class Tqt2Lofq7Pf2Poto6ih
    {
        internal Tqt2Lofq7Pf2Poto6ih(Aspose.Cells.Tables.TableStyleCollection styles)
        {
        }
    }
}
