namespace Aspose.Cells
{
	/// <summary>
	/// A filter that keeps the cells of a fill or font colour.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class ColorFilter
	{
		internal ColorFilter(FilterColumn filterColumn)
		{
		}
	}
}
