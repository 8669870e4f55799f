namespace LabelTextDirections
{
	/// <summary>
	/// The direction and rotation that a label's text is drawn in.
	/// </summary>
	internal enum LabelTextDirection
	{
		Default,
		Horizontal,
		Vertical,
		Vertical270,
		Stacked,
		Rotate90,
		Rotate270,
		Hide
	}
}
