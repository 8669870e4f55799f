namespace Aspose.Cells.Rendering
{
	/// <summary>
	/// Options for rendering worksheets to images or a printer.
	/// </summary>
	public class ImageOrPrintOptions
	{
	}
}
