using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	[ComVisible(true)]
	public enum ValidationType
	{
		AnyValue,
		WholeNumber,
		Decimal,
		List,
		Date,
		Time,
		TextLength,
		Custom
	}
}
