namespace Aspose.Cells
{
	/// <summary>
	/// The protection settings of a worksheet.
	/// </summary>
	public class Protection
	{
	}
}
