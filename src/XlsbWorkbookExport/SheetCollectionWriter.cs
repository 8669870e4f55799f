using System;
using System.Collections;
using Aspose.Cells;

namespace XlsbWorkbookExport
{
    /// <summary>
    /// Writes the sheets of a workbook.
    /// </summary>
    internal class SheetCollectionWriter : BinaryPartRecords.RecordBase
    {
        /// <summary>
        /// The record of the workbook's references to sheets of its link targets: their count,
        /// then for each the link target and the first and last sheet.
        /// </summary>
        internal SheetCollectionWriter(WorksheetCollection worksheets)
        {
            RecordType = 362;
            ArrayList entries = new ArrayList();
            worksheets.GetExternSheets().ExportTo(entries);
            int count = entries.Count / 3;
            byte[] data = new byte[4 + count * 12];
            Array.Copy(BitConverter.GetBytes(count), 0, data, 0, 4);
            for (int i = 0; i < count * 3; i++)
            {
                Array.Copy(BitConverter.GetBytes(Convert.ToInt32(entries[i])), 0, data, 4 + i * 4, 4);
            }
            Data = data;
        }
    }
}
