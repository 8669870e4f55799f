namespace ShapeCellLinks
{
	/// <summary>
	/// A link between a shape and the cells it refers to.
	/// </summary>
	internal class ShapeLink
	{
		/// <summary>
		/// The id of the linked shape, as text.
		/// </summary>
		internal string ncvNJrB6V;
	}
}
