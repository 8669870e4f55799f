using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	/// <summary>
	/// The options of loading a text file of separated values.
	/// </summary>
	[ComVisible(true)]
	public class TxtLoadOptions
	{
	}
}
