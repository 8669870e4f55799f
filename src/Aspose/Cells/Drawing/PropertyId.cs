namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// Ids of a shape's drawing properties.
	/// </summary>
	internal enum PropertyId
	{
		LineColor = 448,
		LineOpacity = 449
	}
}
