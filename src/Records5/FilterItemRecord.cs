namespace Records5
{
	/// <summary>
	/// One item of a filter column as the binary workbook record writes it.
	/// </summary>
	internal class FilterItemRecord
	{
		internal FilterItemRecord()
		{
		}
	}
}
