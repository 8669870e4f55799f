namespace CellLabelDisplayModes
{
	/// <summary>
	/// How a chart's cell label is shown; None shows nothing.
	/// </summary>
	internal enum LabelDisplayMode
	{
		None
	}
}
