using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	[ComVisible(true)]
	public enum FontUnderlineType
	{
		None,
		Single,
		Double,
		Accounting,
		DoubleAccounting
	}
}
