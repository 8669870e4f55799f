using System.Collections;

namespace Aspose.Cells
{
	/// <summary>
	/// The ranges of a protected worksheet that users may still edit.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class ProtectedRangeCollection : CollectionBase
	{
	}
}
