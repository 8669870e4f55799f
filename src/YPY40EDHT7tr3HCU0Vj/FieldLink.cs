using Aspose.Cells.Pivot;

namespace YPY40EDHT7tr3HCU0Vj
{
	/// <summary>
	/// Links a data field to the pivot field it summarizes.
	/// </summary>
	internal class FieldLink
	{
		internal FieldLink(PivotField field)
		{
		}
	}
}
