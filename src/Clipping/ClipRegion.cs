using System.Drawing;

namespace Clipping
{
	/// <summary>
	/// The rectangle that a graphics context clips its elements to.
	/// </summary>
	internal class ClipRegion
	{
		internal readonly RectangleF Bounds;

		internal ClipRegion(RectangleF bounds)
		{
			Bounds = bounds;
		}
	}
}
