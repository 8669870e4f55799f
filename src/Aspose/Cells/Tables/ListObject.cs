namespace Aspose.Cells.Tables
{
	/// <summary>
	/// A table (list object) on a sheet.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class ListObject
	{
		internal ListObject(ListObjectCollection listObjects)
		{
			Runtime3.Bootstrap.Initialize();
		}
	}
}
