/*
 * Holds one point index for a SeriesFormat, starting at 25; SetIndex also clears the owner's dirty
 * state, while CopyFrom copies only the number.
 */
namespace SeriesPoints
{
	internal class DataPointIndex
	{
		internal DataPointIndex(ChartSeriesModel.SeriesFormat a)
		{
			Runtime3.Bootstrap.Initialize();
			this.index = 25;
			this.owner = a;
		}

		internal void CopyFrom(DataPointIndex a)
		{
			this.index = a.index;
		}

		internal int GetIndex()
		{
			return this.index;
		}

		internal void SetIndex(int a)
		{
			this.index = a;
			this.owner.SetDirty(false);
		}

		private ChartSeriesModel.SeriesFormat owner;

		private int index;
	}
}
