namespace Aspose.Cells.Properties
{
	/// <summary>
	/// One named custom property of a worksheet.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class CustomProperty
	{
	}
}
