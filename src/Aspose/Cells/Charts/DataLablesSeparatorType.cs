using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
	[ComVisible(true)]
	public enum DataLablesSeparatorType
	{
		Auto,
		Space,
		Comma,
		Semicolon,
		Period,
		NewLine
	}
}
