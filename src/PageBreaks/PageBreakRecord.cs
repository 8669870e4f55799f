/*
 * Writes vertical page breaks into a record with id 26: a 16-bit count, then six bytes per break
 * holding column, start row and end row. Breaks are ordered by a SortedList using
 * PageBreakComparer, whose Add throws ArgumentException when two breaks compare equal.
 */
using System;
using System.Collections;
namespace PageBreaks
{
    internal class PageBreakRecord : BiffRecordBase.BiffRecord
    {
        internal PageBreakRecord(Aspose.Cells.FileFormatType formatType)
        {
            //nitialize method
            Runtime3.Bootstrap.Initialize();
            this.SetRecordId(26);
            TargetFormat = formatType;
        }
        internal void WriteBreaks(Aspose.Cells.VerticalPageBreakCollection breaks)
        {
            int Count = breaks.Count;
            // For example, three breaks give 2 + 18 = 20 bytes, with break k starting at offset 2
            // + 6k.
            this.SetRecordLength((short)(2 + 6 * Count));
            bzz = new byte[GetRecordLength()];
            //1.2. Count
            Array.Copy(BitConverter.GetBytes((int)Count), 0, bzz, 0, 2);

            SortedList items = new SortedList(new PageBreakComparison.PageBreakComparer());

            for (int i = 0; i < Count; i++)
            {
                Aspose.Cells.VerticalPageBreak pageBreak = breaks[i];
                items.Add(pageBreak, pageBreak);
            }

            int loop = 0;
            foreach (Aspose.Cells.VerticalPageBreak each in items.Values)
            {
                Array.Copy(BitConverter.GetBytes((UInt16)(each.Column)), 0, bzz, 6 * loop + 2, 2);
                Array.Copy(BitConverter.GetBytes((UInt16)(each.StartRow)), 0, bzz, 6 * loop + 4, 2);
                Array.Copy(BitConverter.GetBytes((UInt16)(each.EndRow)), 0, bzz, 6 * loop + 6, 2);
                loop++;
            }
        }
    }
}
