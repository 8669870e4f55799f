namespace PivotCells
{
	/// <summary>
	/// Which edges of a pivot cell a border style is applied to.
	/// </summary>
	/// <remarks>
	/// A set edge is an outer edge of the area that the style covers: the cell takes the style's
	/// own border on that side. An edge that is not set lies inside the area and takes the
	/// style's inner border (vertical for left and right, horizontal for top and bottom).
	/// </remarks>
	internal class BorderOptions
	{
		/// <summary>
		/// The left edge of the cell is the left edge of the area.
		/// </summary>
		internal bool LeftEdge;

		/// <summary>
		/// The right edge of the cell is the right edge of the area.
		/// </summary>
		internal bool RightEdge;

		/// <summary>
		/// The top edge of the cell is the top edge of the area.
		/// </summary>
		internal bool TopEdge;

		/// <summary>
		/// The bottom edge of the cell is the bottom edge of the area.
		/// </summary>
		internal bool BottomEdge;
	}
}
