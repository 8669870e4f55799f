namespace YREAhVDAPsjoVdLA5Hy
{
	/// <summary>
	/// The view settings of one pivot table field, as its binary view field record holds them.
	/// </summary>
	internal class ColumnData
	{
	}
}
