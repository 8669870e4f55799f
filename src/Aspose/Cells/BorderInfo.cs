namespace Aspose.Cells
{
	/// <summary>
	/// One border of a style as the XML spreadsheet format reads and writes it.
	/// </summary>
	internal class BorderInfo
	{
		// The line style by its name in the file, and the line's colour (automatic until set).
		internal string LineStyle;

		internal App.Styling.CellColor Color = new App.Styling.CellColor(false);

		internal BorderInfo()
		{
		}

		internal bool IsSameAs(BorderInfo other)
		{
			if (other == null)
			{
				return false;
			}
			return LineStyle == other.LineStyle && Color.IsEquivalentTo(other.Color);
		}
	}
}
