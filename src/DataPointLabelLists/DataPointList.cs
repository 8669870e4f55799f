/*
 * Indexed, counted list of IAxisValue items; AddLabel takes any object and returns an IAxisValue.
 */
using Options;

namespace DataPointLabelLists
{
	internal interface DataPointList
	{
		IAxisValue this[int index]
		{
			get;
		}

		int Count
		{
			get;
		}

		IAxisValue AddLabel(object value);
	}
}
