/*
 * Fills a 17-byte top-10 filter payload with dvoIq65sW 170 unless FeatureFlags.iew(18184) is true.
 */
using System;
using System.Text;
using Aspose.Cells;
using Aspose.Cells.Tables;

namespace Biff.Records.Top10Filter
{
    internal class Top10FilterRecord : BinaryPartRecords.RecordBase
    {
        internal Top10FilterRecord()
        {
            base.dvoIq65sW = 170;
        }

        internal void FillFilterData(Aspose.Cells.Top10Filter filter)
        {
            if (Resources2.FeatureFlags.iew(18184))
                return;
            // auto filter top 10
            aRHKwoGEL = new byte[17];
            // The flag bits are 0x1 for top, 0x2 for percent and 0x4 when a criteria is present; a
            // top percent filter with no criteria gives 0x3. Items and Criteria are stored as
            // doubles at 1 and 9, and with no criteria bytes 9-16 stay zero.
            byte flags = 0;
            if (filter.IsTop)
                flags |= 0x1;
            if (filter.IsPercent)
                flags |= 0x2;
            if (filter.Criteria != null)
                flags |= 0x4;
            aRHKwoGEL[0] = flags;
            Array.Copy(BitConverter.GetBytes((double)(filter.Items)), 0, aRHKwoGEL, 1, 8);
            if (filter.Criteria != null)
                Array.Copy(BitConverter.GetBytes((double)(filter.Criteria)), 0, aRHKwoGEL, 9, 8);
        }
    }
}
