namespace Aspose.Cells
{
	/// <summary>
	/// How a workbook is sent in an HTTP response.
	/// </summary>
	public enum SaveType
	{
	}
}
