namespace FieldEntryCollections
{
	/// <summary>
	/// Orders the entries of an entry collection by their type.
	/// </summary>
	internal class EntryComparer : System.Collections.IComparer
	{
		public int Compare(object x, object y)
		{
			int first = (int)((vT5jT1t9UMywOL1OxnX.ErrorBarValue)x).Type;
			int second = (int)((vT5jT1t9UMywOL1OxnX.ErrorBarValue)y).Type;
			return first.CompareTo(second);
		}
	}
}
