using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	/// <summary>
	/// The kind of formula that a cell holds.
	/// </summary>
	[ComVisible(true)]
	public enum FormulaType
	{
		NoneArray
	}
}
