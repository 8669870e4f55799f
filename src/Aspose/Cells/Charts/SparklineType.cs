using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
	[ComVisible(true)]
	public enum SparklineType
	{
		Column,
		Stacked,
		Line
	}
}
