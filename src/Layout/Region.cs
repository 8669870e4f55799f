using System.Drawing;
using System.Runtime.CompilerServices;
using PageGroups;

namespace Layout
{
	/// <summary>
	/// Mutable layout record on top of PageGroup. Every field is public and unguarded, so
	/// nothing here keeps StartIndex at or below EndIndex or keeps Bounds non-negative.
	/// </summary>
	internal class Region : PageGroup
	{
		public int StartIndex;

		public int EndIndex;

		public int Level;

		public int Order;

		public int Weight;

		/// <summary>
		/// Bounds is a field, not a property, so callers can write Bounds.Width directly. Through a
		/// property they would only change a copy of the struct.
		/// </summary>
		public RectangleF Bounds;
	}
}
