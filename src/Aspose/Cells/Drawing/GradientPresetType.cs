namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// The built-in colours of a gradient fill; Unknown is a gradient of the user's own colours.
	/// </summary>
	public enum GradientPresetType
	{
		Unknown
	}
}
