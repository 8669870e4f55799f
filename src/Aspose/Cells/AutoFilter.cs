namespace Aspose.Cells
{
	/// <summary>
	/// The auto filter of a worksheet range.
	/// </summary>
	public class AutoFilter
	{
	}
}
