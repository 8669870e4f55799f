namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// The text frame of a shape: its margins and sizing.
	/// </summary>
	public class MsoTextFrame
	{
	}
}
