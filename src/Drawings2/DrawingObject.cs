using System.Drawing;
using Aspose.Cells;
using Rendering6;

namespace Drawings2
{
	/// <summary>
	/// A conditional format drawn inside a cell: a data bar, a colour scale or an icon set.
	/// </summary>
	internal abstract class DrawingObject
	{
		public abstract GraphicsContext Render(RectangleF rect, double[] values, TextAlignmentType alignment);

		public abstract bool ShowsValue();
	}
}
