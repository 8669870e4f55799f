/*
 * Fills a twelve-byte BIFF record, id 0x1003, that describes a series' data sources. The
 * constructor sets bytes 0, 2 and 8 to 1. ApplySeries and ApplyErrorBar raise those kind bytes to
 * 3 for literal sources and write ushort counts at offsets 4, 6 and 10. ApplyTrendline writes
 * fixed values at 4 and 6. Every Apply method writes into the same buffer, so a later call can
 * overwrite counts an earlier one set.
 */
namespace ChartSeriesRecords
{
    using Aspose.Cells;
    using Aspose.Cells.Charts;
    using BiffRecordBase;
    using SeriesValueSources;
    using System;
    using System.Collections;

    internal class SeriesFormatRecord : BiffRecord
    {
        internal SeriesFormatRecord(FileFormatType fileFormat)
        {
            base.SetRecordId(0x1003);
            base.SetRecordLength(0x0c);
            this.bzz = new byte[12];
            // Byte 0 goes with method_18's source, byte 2 with method_16's, and byte 8 with
            // bubble-size data; each stays 1 unless a literal source sets it to 3.
            this.bzz[0] = 1;
            this.bzz[2] = 1;
            this.bzz[8] = 1;
        }

        internal void ApplyTrendline(Trendline trendline)
        {
            // Only a linear trendline changes the record: the low bytes of the counts at offsets 4
            // and 6 become 2, and their high bytes keep whatever they held. Other types leave the
            // buffer unchanged.
            switch (trendline.Type)
            {
                case TrendlineType.Linear:
                    this.bzz[4] = 2;
                    this.bzz[6] = 2;
                    break;

                default:
                    break;
            }
        }

        internal void ApplyErrorBar(ErrorBar errorBar)
        {
            ushort count = 0;
            CellValueSource errorBarValue = null;
            // When iew(0x554C) is false, this method writes nothing.
            if (Resources2.FeatureFlags.iew(0x554C))
            {
                if (errorBar.Type != ErrorBarType.Custom)
                {
                    return;
                }
                // Plus display reads the plus source; every other display type reads the minus
                // source.
                if (errorBar.DisplayType == ErrorBarDisplayType.Plus)
                {
                    errorBarValue = errorBar.GetPlusSource();
                }
                else
                {
                    errorBarValue = errorBar.GetMinusSource();
                }
                if (errorBarValue != null)
                {
                    // The cast to ushort wraps large counts, so 65537 becomes 1.
                    count = (ushort) errorBarValue.GetValueCount();
                    if (errorBarValue.GetSourceType() == CellValueKind.ValueSourceType.Literal)
                    {
                        this.bzz[2] = 3;
                    }
                    // The same count fills both slots, at offsets 6 and 4.
                    Array.Copy(BitConverter.GetBytes(count), 0, this.bzz, 6, 2);
                    Array.Copy(BitConverter.GetBytes(count), 0, this.bzz, 4, 2);
                }
            }
        }

        internal void ApplySeries(Series series, ChartType chartType)
        {
            // Here the flag works the other way: a true iew(0x5550) skips the whole method.
            if (Resources2.FeatureFlags.iew(0x5550))
            {
                return;
            }
            ushort categoryCount = 0;
            ushort valueCount = 0;
            if (series.method_16() != null)
            {
                valueCount = (ushort) series.method_16().GetValueCount();
                if (series.method_16().GetSourceType() == CellValueKind.ValueSourceType.Literal)
                {
                    this.bzz[2] = 3;
                }
                Array.Copy(BitConverter.GetBytes(valueCount), 0, this.bzz, 6, 2);
            }
            categoryCount = 0;
            if (series.method_18() != null)
            {
                categoryCount = (ushort) series.method_18().GetValueCount();
                // The count from method_18 is cut to the value count only for non-XY charts, when
                // that source is neither literal nor an area reference and method_16's source is a
                // cell reference. For example, 12 against 10 values writes 10.
                if ((categoryCount > valueCount) && !ChartCollection.IsXYType(chartType) && (series.method_18().GetSourceType() != CellValueKind.ValueSourceType.Literal) && (series.method_18().GetSourceType() != CellValueKind.ValueSourceType.AreaReference) && (series.method_16() != null) && series.method_16().IsCellReference())
                {
                    categoryCount = valueCount;
                }
                if (series.method_18().GetSourceType() == CellValueKind.ValueSourceType.Literal)
                {
                    this.bzz[0] = 3;
                }
                else if (series.method_18().GetSourceType() != CellValueKind.ValueSourceType.AreaReference)
                {
                    // For sources that are neither literal nor area references, one string among
                    // the literals marks byte 0 as 3, and the loop stops there. A null list leaves
                    // byte 0 at 1.
                    ArrayList categories = series.method_18().GetLiterals();
                    if (categories != null)
                    {
                        int i = 0;
                        while (true)
                        {
                            if (i >= categories.Count)
                            {
                                break;
                            }
                            if (categories[i] is string)
                            {
                                this.bzz[0] = 3;
                                break;
                            }
                            i++;
                        }
                    }
                }
            }
            // With no count, fall back to the value count. Because a ushort is never negative, the
            // conditional always yields valueCount.
            if (categoryCount == 0)
            {
                categoryCount = (ushort) ((valueCount > 0) ? valueCount : 0);
            }
            Array.Copy(BitConverter.GetBytes(categoryCount), 0, this.bzz, 4, 2);
            // Bubble charts reuse categoryCount for the bubble-size count and write it at offset
            // 10, with the same fallback to the value count. Other charts leave bytes 10–11 at
            // zero.
            if (ChartCollection.IsBubbleType(chartType))
            {
                categoryCount = 0;
                if (series.GetBubbleSizeData() != null)
                {
                    categoryCount = (ushort) series.GetBubbleSizeData().GetValueCount();
                    if (series.GetBubbleSizeData().GetSourceType() == CellValueKind.ValueSourceType.Literal)
                    {
                        this.bzz[8] = 3;
                    }
                }
                if (categoryCount == 0)
                {
                    categoryCount = (ushort) ((valueCount > 0) ? valueCount : 0);
                }
                Array.Copy(BitConverter.GetBytes(categoryCount), 0, this.bzz, 10, 2);
            }
        }
    }
}
