using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
	[ComVisible(true)]
	public enum ErrorBarType
	{
		Custom,
		FixedValue,
		Percent,
		StDev,
		StError
	}
}
