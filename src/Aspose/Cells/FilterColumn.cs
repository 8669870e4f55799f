namespace Aspose.Cells
{
	/// <summary>
	/// A column of an auto filter and the filter set on it.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class FilterColumn
	{
		internal FilterColumn(FilterColumnCollection columns, int fieldIndex)
		{
		}

		internal FilterColumn(FilterColumnCollection columns, int fieldIndex, bool hideArrow, bool showButton)
		{
		}
	}
}
