using System.Runtime.InteropServices;

namespace Aspose.Cells.Drawing
{
	[ComVisible(true)]
	public enum FillPictureType
	{
		Stretch,
		Stack,
		StackAndScale
	}
}
