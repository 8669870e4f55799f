namespace Aspose.Cells
{
	/// <summary>
	/// One data validation rule and the cell areas it applies to.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Validation
	{
	}
}
