namespace Aspose.Cells
{
	/// <summary>
	/// A filter that keeps the top or bottom items, by count or by percent.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Top10Filter
	{
		internal Top10Filter(bool isTop, bool isPercent, int items)
		{
		}
	}
}
