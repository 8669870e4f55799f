namespace h0A1G63djJmwTmAPMfm
{
	/// <summary>
	/// The query settings of a pivot table that reads external data.
	/// </summary>
	internal class PivotQueryInfo
	{
	}
}
