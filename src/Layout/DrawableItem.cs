using System.Drawing;
using PageGroups;

namespace Layout
{
	/// <summary>
	/// An item of a text layout that has a size and draws itself into a graphics context at a
	/// location.
	/// </summary>
	internal abstract class DrawableItem
	{
		internal float Width;

		internal float Height;

		public abstract void Draw(ref PageGroup context, PointF location);
	}
}
