using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	[ComVisible(true)]
	public enum FilterOperatorType
	{
		None,
		Equal,
		NotEqual,
		LessOrEqual,
		LessThan,
		GreaterThan,
		GreaterOrEqual
	}
}
