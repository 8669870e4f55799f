namespace FieldEntryCollections
{
	/// <summary>
	/// Orders the entries of an entry collection by their type.
	/// </summary>
	internal class EntryComparer : System.Collections.IComparer
	{
		public int Compare(object x, object y)
		{
			int first = (int)((SeriesTrendlines.SeriesTrendline)x).Type;
			int second = (int)((SeriesTrendlines.SeriesTrendline)y).Type;
			return first.CompareTo(second);
		}
	}
}
