namespace SmartMarkerMergeRegions
{
	/// <summary>
	/// A block of rows that is merged once smart markers are filled: the template row and the
	/// number of rows inserted below it.
	/// </summary>
	internal class MergeRegion
	{
		internal int Row;

		internal int RowCount;

		internal MergeRegion(int count, int rowIndex)
		{
			this.RowCount = count;
			this.Row = rowIndex;
		}
	}
}
