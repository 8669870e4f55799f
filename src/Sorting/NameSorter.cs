namespace Sorting
{
	/// <summary>
	/// Orders the defined names of a workbook.
	/// </summary>
	internal static class NameSorter
	{
	}
}
