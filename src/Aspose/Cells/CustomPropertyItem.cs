namespace Aspose.Cells
{
	/// <summary>
	/// One named geometry guide of a shape.
	/// </summary>
	internal class CustomPropertyItem
	{
	}
}
