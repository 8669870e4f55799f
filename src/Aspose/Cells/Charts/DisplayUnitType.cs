using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
	[ComVisible(true)]
	public enum DisplayUnitType
	{
		None,
		Hundreds,
		Thousands,
		Millions,
		Billions,
		Trillions
	}
}
