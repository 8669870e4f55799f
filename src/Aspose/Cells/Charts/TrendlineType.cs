using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
	[ComVisible(true)]
	public enum TrendlineType
	{
		Exponential,
		Linear,
		Logarithmic,
		MovingAverage,
		Polynomial,
		Power
	}
}
