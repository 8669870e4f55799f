namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// The kinds of drawing object.
	/// </summary>
	public enum MsoDrawingType
	{
		Unknown,
		Group,
		Line,
		Rectangle,
		Oval,
		Arc,
		Chart,
		TextBox,
		Button,
		Picture,
		Polygon,
		CheckBox,
		RadioButton,
		Label,
		DialogBox,
		Spinner,
		ScrollBar,
		ListBox,
		GroupBox,
		ComboBox,
		Comment,
		OleObject,
		CellsDrawing
	}
}
