/*
 * List of SeriesItem entries: Add builds one from a ChartType2 and returns it, RemoveAt drops one
 * by index, and labels and headers come back as DataPointList.
 */
using System.Runtime.CompilerServices;
using ChartEnums;
using DataPointLabelLists;
using ChartSeriesItems;

namespace ItemCollections
{
	internal interface IItemList
	{
		DataPointList GetLabels();

		DataPointList GetHeaders();

		int Count
		{
			get;
		}

		SeriesItem this[int index]
		{
			get;
		}

		SeriesItem Add(ChartType2 value);

		void RemoveAt(int index);
	}
}
