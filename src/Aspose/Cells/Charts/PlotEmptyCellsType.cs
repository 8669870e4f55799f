using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
	[ComVisible(true)]
	public enum PlotEmptyCellsType
	{
		Zero,
		Interpolated,
		NotPlotted
	}
}
