namespace Aspose.Cells
{
	/// <summary>
	/// Called for each object that an export writes; a string result is used as the object's path.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IExportObjectListener
	{
		object ExportObject(ExportObjectEvent e);
	}
}
