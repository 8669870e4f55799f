/*
 * Legend contract for series info, visibility, position and entries; it is IDisposable, so release
 * it with Dispose or using.
 */
using System;

namespace ChartLegends
{
	internal interface ILegendContainer : IDisposable
	{
        LegendSeriesInformation.LegendSeriesInfo GetSeriesInfo();

        void SetVisible(bool value);

        void SetPosition(ChartLabelAlignment.LabelAlignment value);

        EntryCollections.IEntryAdder LegendEntries { get; }
	}
}
