namespace PanelBorders
{
	/// <summary>
	/// The border of a panel.
	/// </summary>
	internal enum BorderStyle2
	{
		None
	}
}
