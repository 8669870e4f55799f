namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// How a shape is attached to the cells under it.
	/// </summary>
	public enum PlacementType
	{
		MoveAndSize,
		Move,
		FreeFloating
	}
}
