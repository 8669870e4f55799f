namespace PanelAlignmentModes
{
	/// <summary>
	/// The dash style of a line, and where a panel's content is placed.
	/// </summary>
	internal enum AlignmentMode
	{
		Solid,
		Dash,
		DashDot,
		Dot,
		SquareDot,
		SystemDot,
		RoundDot,
		LongDot,
		BottomLeft
	}
}
