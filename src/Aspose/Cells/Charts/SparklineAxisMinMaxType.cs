using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
	[ComVisible(true)]
	public enum SparklineAxisMinMaxType
	{
		Group,
		Custom,
		AutoIndividual
	}
}
