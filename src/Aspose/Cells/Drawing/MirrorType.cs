using System.Runtime.InteropServices;

namespace Aspose.Cells.Drawing
{
	[ComVisible(true)]
	public enum MirrorType
	{
		None,
		Horizonal,
		Vertical,
		Both
	}
}
