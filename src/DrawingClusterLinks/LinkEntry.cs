namespace DrawingClusterLinks
{
	/// <summary>
	/// One entry of an external part's link list: a shape id cluster of a drawing.
	/// </summary>
	internal class LinkEntry
	{
		/// <summary>
		/// The drawing that the cluster's shape ids belong to.
		/// </summary>
		internal int DrawingId;

		/// <summary>
		/// The shape ids of the cluster that are in use.
		/// </summary>
		internal int ShapeIdCount;

		internal int Id
		{
			get { return DrawingId; }
		}

		internal int lnTZfAJch
		{
			get { return DrawingId; }
		}

		internal int U3fuH1T01
		{
			get { return ShapeIdCount; }
		}
	}
}
