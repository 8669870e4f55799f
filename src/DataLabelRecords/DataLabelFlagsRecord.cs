/*
 * Builds a two-byte BIFF record, id 0x100c, whose first byte is a bit set of the data-label parts
 * that are shown. WriteFlags only ORs bits in, so calling it twice adds bits and never clears
 * them.
 */
namespace DataLabelRecords
{
    using Aspose.Cells;
    using Aspose.Cells.Charts;
    using BiffRecordBase;
    using System;

    internal class DataLabelFlagsRecord : BiffRecord
    {
        internal DataLabelFlagsRecord()
        {
            base.SetRecordId(0x100c);
            base.SetRecordLength(2);
            this.bzz = new byte[2];
        }

        internal void WriteFlags(DataLabels labels, FileFormatType fileFormat)
        {
            // A true iew(0x5558) skips writing and leaves both bytes at zero.
            if (Resources2.FeatureFlags.iew(0x5558))
            {
                return;
            }
            if (labels.ShowValue)
            {
                this.bzz[0] = (byte) (this.bzz[0] | 1);
            }
            // The percentage bit 2, and bit 4 for category name alongside it, apply only to pie
            // charts.
            if (labels.ShowPercentage && ChartCollection.IsPieType(labels.buh()))
            {
                this.bzz[0] = (byte) (this.bzz[0] | 2);
                if (labels.ShowCategoryName)
                {
                    this.bzz[0] = (byte) (this.bzz[0] | 4);
                }
            }
            if (labels.ShowCategoryName)
            {
                this.bzz[0] = (byte) (this.bzz[0] | 0x10);
            }
            // Series name on an area chart sets the same 0x10 bit as category name, so the record
            // cannot tell the two apart.
            if (labels.ShowSeriesName && ChartCollection.IsAreaType(labels.bso().Type))
            {
                this.bzz[0] = (byte) (this.bzz[0] | 0x10);
            }
            if (labels.ShowBubbleSize && ChartCollection.IsBubbleType(labels.buh()))
            {
                this.bzz[0] = (byte) (this.bzz[0] | 0x20);
            }
        }
    }
}
