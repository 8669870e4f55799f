using System.Collections;
using Aspose.Cells;
using Aspose.Cells.Rendering;
using PrintLayout;

namespace SheetImageExport
{
    /// <summary>
    /// One laid-out page of a worksheet, ready to be drawn.
    /// </summary>
    internal class PageItem
    {
        internal PageItem(Worksheet sheet, PageEntry entry, int index, int pageCount, ArrayList pages, ImageOrPrintOptions options, SheetImageRenderer renderer)
        {
        }
    }
}
