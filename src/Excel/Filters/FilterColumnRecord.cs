/*
 * Builds a binary record for one autofilter column's list of chosen values, then writes it
 * followed by one child record per value. InitFromColumn fills a fixed 60-byte body with the area
 * bounds, field index, a flag and two item counts, and builds the child records. WriteTo writes
 * this body through the base class and then each child in order, so no children are written until
 * InitFromColumn has run.
 */
using System;
using Aspose.Cells;

namespace Excel.Filters
{
    internal class FilterColumnRecord : BiffRecordBase.BiffRecord
    {
        /// <summary>
        /// Children are ordered as plain values, then the blank entry, then date groups, which
        /// matches the order of the two counts in the body.
        /// </summary>
        private BiffRecordBase.BiffRecord[] childRecords;

        internal FilterColumnRecord()
        {
            SetRecordId(2174);
        }

        internal override void WriteTo(BiffStreams.LittleEndianWriter a)
        {
            base.WriteTo(a);
            if (childRecords != null)
            {
                foreach (BiffRecordBase.BiffRecord record in childRecords)
                    record.WriteTo(a);
            }
        }

        internal void InitFromColumn(Aspose.Cells.FilterColumn a)
        {
            childRecords = null;
            // The cast requires the column's filter to be a MultipleFilterCollection; any other
            // filter type throws InvalidCastException.
            MultipleFilterCollection multipleFilterCollection = (MultipleFilterCollection)a.Filter;
            SetRecordLength(60);
            bzz = new byte[(int)GetRecordLength()];
            // WriteArea fills bytes 0 to 11 and returns 12, so the field index lands at byte 12
            // and the flag at byte 14.
            int index1 = WriteArea(a);
            bzz[index1] = (byte)a.FieldIndex;
            int startIndex = index1 + 2;
            if (a.method_0())
                bzz[startIndex] = (byte)1;
            // The offsets come out as 18 and then 26, so the two counts sit at bytes 26 and 30 and
            // the -1 at bytes 40 to 43, all within 60.
            int index2 = startIndex + 4;
            int index3 = index2 + 8;
            int length1 = multipleFilterCollection.Count;
            int length2 = 0;
            foreach (object obj in multipleFilterCollection)
            {
                if (obj is DateTimeGroupItem)
                    ++length2;
            }
            // For example, 5 items with 2 date groups and MatchBlank set give length3 = 3 + 1 = 4
            // and length2 = 2, so six children.
            int length3 = length1 - length2;
            if (multipleFilterCollection.MatchBlank)
                ++length3;
            Array.Copy((Array)BitConverter.GetBytes(length3), 0, (Array)bzz, index3, 4);
            int startIndex1 = index3 + 4;
            Array.Copy((Array)BitConverter.GetBytes(length2), 0, (Array)bzz, startIndex1, 4);
            int index4 = startIndex1 + 4;
            bzz[index4] = (byte)8;
            int startIndex2 = index4 + 1;
            int startIndex3 = startIndex2 + 5;
            Array.Copy((Array)BitConverter.GetBytes(-1), 0, (Array)bzz, startIndex3, 4);
            // Sized exactly to both counts; the three loops below fill it in the counted order,
            // leaving index5 equal to the length.
            childRecords = new BiffRecordBase.BiffRecord[length3 + length2];
            int index5 = 0;
            foreach (object obj in multipleFilterCollection)
            {
                if (!(obj is DateTimeGroupItem))
                {
                    FilterItemRecords.FilterItemRecord itemRecord = new FilterItemRecords.FilterItemRecord();
                    itemRecord.WriteValue(a, obj);
                    childRecords[index5++] = itemRecord;
                }
            }
            if (multipleFilterCollection.MatchBlank)
            {
                FilterItemRecords.FilterItemRecord itemRecord = new FilterItemRecords.FilterItemRecord();
                itemRecord.WriteBlanks(a);
                childRecords[index5++] = itemRecord;
            }
            foreach (object obj in multipleFilterCollection)
            {
                if (obj is DateTimeGroupItem)
                {
                    FilterItemRecords.FilterItemRecord itemRecord = new FilterItemRecords.FilterItemRecord();
                    itemRecord.WriteDateGroup(a, (DateTimeGroupItem)obj);
                    childRecords[index5++] = itemRecord;
                }
            }
        }

        /// <summary>
        /// Each int bound is copied as its first two BitConverter bytes, which are the low bytes on
        /// little-endian hosts.
        /// </summary>
        private int WriteArea(Aspose.Cells.FilterColumn a)
        {
            bzz[0] = (byte)126;
            bzz[1] = (byte)8;
            bzz[2] = (byte)1;
            CellArea cellArea = a.method_4().GetAutoFilter().method_7();
            Array.Copy((Array)BitConverter.GetBytes(cellArea.StartRow), 0, (Array)bzz, 4, 2);
            Array.Copy((Array)BitConverter.GetBytes(cellArea.EndRow), 0, (Array)bzz, 6, 2);
            Array.Copy((Array)BitConverter.GetBytes(cellArea.StartColumn), 0, (Array)bzz, 8, 2);
            Array.Copy((Array)BitConverter.GetBytes(cellArea.EndColumn), 0, (Array)bzz, 10, 2);
            return 12;
        }
    }
}
