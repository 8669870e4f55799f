namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// The colours of a gradient fill.
	/// </summary>
	public enum GradientColorType
	{
		OneColor,
		TwoColors,
		PresetColors
	}
}
