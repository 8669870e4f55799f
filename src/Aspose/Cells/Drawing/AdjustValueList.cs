namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// The adjustment values of a shape's geometry.
	/// </summary>
	internal class AdjustValueList
	{
	}
}
