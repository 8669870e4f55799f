namespace Aspose.Cells
{
	/// <summary>
	/// A comparison of a custom filter: an operator and its criteria.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class CustomFilter
	{
	}
}
