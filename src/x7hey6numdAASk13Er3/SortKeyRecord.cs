namespace x7hey6numdAASk13Er3
{
	/// <summary>
	/// The record of one sort key of a sheet's autofilter.
	/// </summary>
	internal class SortKeyRecord : Biff2.BiffRecord
	{
	}
}
