/*
 * Builds the eight-byte body of chart record 0x1020. The constructor sets bytes 0, 2, 4 and 6 to
 * 1. WriteAxisOptions then overwrites parts of the body from an Axis's crossing, tick spacing and
 * ordering settings, and ResetAxisFlags zeroes byte 6.
 */
using System;
using System.Data;

namespace AxisRecords
{
    internal class AxisRecord : BiffRecordBase.BiffRecord
    {
        internal AxisRecord()
            : base()
        {
            this.SetRecordId(0x1020);
            this.SetRecordLength(8);
            this.bzz = new byte[8];
            bzz[0] = 0x01;
            bzz[2] = 0x01;
            bzz[4] = 0x01;
            bzz[6] = 0x01;
        }
        internal void ResetAxisFlags(Aspose.Cells.FileFormatType fmt, int disp)
        {
            bzz[6] = 0;
        }
        internal void WriteAxisOptions(Aspose.Cells.Charts.Axis axis)
        {
            // Nothing is written when iew(21716) returns true.
            if (Resources2.FeatureFlags.iew(21716))
            {
                return;
            }
            // Byte 6 is a bit field: bit 1 is set for maximum crossing, bit 2 for reversed plot
            // order, and bit 0 is cleared when the axis is not between categories.
            if (axis.CrossType == Aspose.Cells.Charts.CrossType.Maximum)
            {
                bzz[6] |= (byte)(1 << 1);
            }
            else if (axis.CrossType == Aspose.Cells.Charts.CrossType.Custom)
            {
                if (axis.CategoryType != Aspose.Cells.Charts.CategoryType.TimeScale)
                    System.Array.Copy((System.Array)System.BitConverter.GetBytes((ushort)axis.CrossAt), (System.Array)bzz, 2);
            }
            // Values are truncated to 16 bits, so 70000 becomes 4464.
            System.Array.Copy((System.Array)System.BitConverter.GetBytes((ushort)axis.TickLabelSpacing), 0, (System.Array)bzz, 2, 2);
            System.Array.Copy((System.Array)System.BitConverter.GetBytes((ushort)axis.TickMarkSpacing), 0, (System.Array)bzz, 4, 2);
            if (axis.IsPlotOrderReversed) bzz[6] |= (byte)(1 << 2);
            if (!axis.AxisBetweenCategories)
            {
                bzz[6] &= unchecked((byte)~1);
            }
        }
    }
}
