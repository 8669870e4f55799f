namespace hg
{
	/// <summary>
	/// The record of the sort state of a sheet's autofilter.
	/// </summary>
	internal class SortStateRecord : Biff2.BiffRecord
	{
	}
}
