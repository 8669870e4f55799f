using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	[ComVisible(true)]
	public enum OperatorType
	{
		None,
		Between,
		Equal,
		GreaterThan,
		GreaterOrEqual,
		LessThan,
		LessOrEqual,
		NotBetween,
		NotEqual
	}
}
