/*
 * Builds the four-byte body of record 4164 from a Chart. Bytes 0-1 take the chart's plot options
 * with layout and group bits added, and byte 2 encodes how empty cells are plotted. The
 * constructor calls WritePlotOptions right away, and WritePlotOptions stores the low byte of the
 * result back on the chart.
 */
using System;
using System.Data;

namespace PlotOptionsRecords
{
    internal class PlotOptionsRecord : BiffRecordBase.BiffRecord
    {
        internal long ReservedLong;

        /// <summary>
        /// The sheet properties record (type 4164) of the chart, four bytes long.
        /// </summary>
        internal PlotOptionsRecord(Aspose.Cells.Charts.Chart chart)
        {
            SetRecordId(4164);
            SetRecordLength((short) 4);
            bzz = new byte[4];
            // If iew(21724) is true, the body stays four zero bytes.
            WritePlotOptions(chart);
        }

        internal void WritePlotOptions(Aspose.Cells.Charts.Chart chart)
        {
            if (Resources2.FeatureFlags.iew(21724))
            {
                return;
            }
            bzz = new byte[4];
            int options = chart.GetPlotOptions();
            // Bits 3 and 4 are added when the plot area is not auto placed or its OcVin2ErS is
            // false, and bit 0 when there is more than one chart group. Example: options 0 with
            // both conditions met gives 0x19.
            if (!chart.PlotArea.IsAutoPlaced() || !chart.PlotArea.OcVin2ErS())
            {
                options |= 1 << 3;
                options |= 1 << 4;
            }
            if (chart.GetChartGroups().Count > 1)
            {
                options |= 1;
            }
            System.Array.Copy((System.Array)System.BitConverter.GetBytes((ushort)options), 0, (System.Array)bzz, 0, 2);
            chart.SetPlotOptions((byte)options);
            // Zero writes 1 and Interpolated writes 2; any other type leaves byte 2 at 0.
            switch (chart.PlotEmptyCellsType)
            {
                case Aspose.Cells.Charts.PlotEmptyCellsType.Zero:
                    bzz[2] = 0x01;
                    break;
                case Aspose.Cells.Charts.PlotEmptyCellsType.Interpolated:
                    bzz[2] = 0x02;
                    break;
            }
        }
    }
}
