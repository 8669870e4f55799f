namespace PanelBorders
{
	/// <summary>
	/// The border of a panel.
	/// </summary>
	internal enum PanelBorderStyle
	{
		None
	}
}
