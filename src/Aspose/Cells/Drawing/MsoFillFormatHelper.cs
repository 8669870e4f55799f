namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// Reads and sets the fill of a shape through its drawing properties.
	/// </summary>
	internal class MsoFillFormatHelper
	{
	}
}
