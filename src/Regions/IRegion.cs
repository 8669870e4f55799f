/*
 * Declares a disposable source of a border style and an area format.
 */
using System;

namespace Regions
{
    internal interface IRegion : IDisposable
    {
        ChartRegionBorders.BorderStyle Border { get; }
        ChartAreaFormats.IDataPointFormat Area { get; }
    }
}
