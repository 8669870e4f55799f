using System.Collections;

namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// Represents a group of shapes.
	/// </summary>
	public class GroupShape : Shape
	{
		// The shapes of the group, in the order they were added.
		private ArrayList groupedShapes = new ArrayList();

		// The frame of the children's coordinates.
		private GroupChildAnchors.ChildAnchor childAnchor = new GroupChildAnchors.ChildAnchor();

		// While a file is read: the bytes of the group's container still to come.
		private int containerSize;

		internal GroupShape(ShapeCollection shapes) :
			base(shapes, MsoDrawingType.Group, shapes)
		{
		}

		internal GroupChildAnchors.ChildAnchor GetChildAnchor()
		{
			return this.childAnchor;
		}

		/// <summary>
		/// The frame of the children's coordinates.
		/// </summary>
		internal GroupChildAnchors.ChildAnchor GetGroupTransform()
		{
			return this.childAnchor;
		}

		/// <summary>
		/// The bytes of the group's container that are still to be read.
		/// </summary>
		internal int method_70()
		{
			return this.containerSize;
		}

		internal void method_71(int value)
		{
			this.containerSize = value;
		}

		/// <summary>
		/// Adds a shape to the group.
		/// </summary>
		internal void VMBuWCtpe(Shape shape)
		{
			this.groupedShapes.Add(shape);
			shape.SetParentGroup(this);
		}

		/// <summary>
		/// The shapes of the group.
		/// </summary>
		internal ArrayList method_73()
		{
			return this.groupedShapes;
		}

		/// <summary>
		/// Gets the shapes of the group.
		/// </summary>
		public Shape[] GetGroupedShapes()
		{
			return (Shape[])this.groupedShapes.ToArray(typeof(Shape));
		}
	}
}
