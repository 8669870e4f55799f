namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// The kinds of fill.
	/// </summary>
	public enum FillType
	{
		Automatic,
		None,
		Solid,
		Gradient,
		Texture,
		Pattern
	}
}
