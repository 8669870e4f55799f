using System.Collections;

namespace Aspose.Cells
{
	/// <summary>
	/// The data validations of a sheet.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class ValidationCollection : CollectionBase
	{
	}
}
