using System.Drawing;

namespace Shapes6
{
	/// <summary>
	/// A filled and outlined path of a page, such as a cell's fill rectangle or a border line; it
	/// also serves as the clip of a graphics context.
	/// </summary>
	internal class BoundsWrapper : Elements.DiagramElement
	{
		internal BoundsWrapper()
		{
		}

		internal BoundsWrapper(RectangleF bounds)
		{
		}

		public override void Accept(Fonts2.DiagramVisitor visitor)
		{
			visitor.VisitBoundsWrapper(this);
		}
	}
}
