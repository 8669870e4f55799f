namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// The text effect of a shape.
	/// </summary>
	public class TextEffectFormat
	{
	}
}
