/*
 * Holds state for one legend entry. The constructor sets only Tag and Kind; the other fields keep
 * their defaults (null, false, zero) until assigned.
 */
namespace ChartCache
{
    using Aspose.Cells.Charts;
    using System;

    internal class LegendEntryData
    {
        internal object Tag;
        internal byte Kind;
        internal bool IsVisible;
        internal byte[] Payload;
        internal int Index;
        internal int RowCount;
        internal LegendEntry Legend;

        internal LegendEntryData(object tag, byte kind)
        {
            this.Tag = tag;
            this.Kind = kind;
        }
    }
}
