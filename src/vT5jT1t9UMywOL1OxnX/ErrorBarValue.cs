using FieldEntryCollections;
using v9nHdikWTV42FAhiJbO;

namespace vT5jT1t9UMywOL1OxnX
{
    /// <summary>
    /// A trendline of a series, which can also show in the legend.
    /// </summary>
    internal class ErrorBarValue
    {
        internal ErrorBarValue(ChartModel chart, EntryCollection collection)
        {
        }
    }
}
