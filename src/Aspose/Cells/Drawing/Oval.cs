using System.Runtime.InteropServices;

namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// Represents the oval shape.
	/// </summary>
	[ComVisibleAttribute(true)]
	public class Oval : Shape
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		internal Oval(ShapeCollection shapeCollection) : 
			base(shapeCollection,MsoDrawingType.Oval,shapeCollection)
		{
		}

		internal void CopyFrom(Oval oval, CopyOptions opts)
		{

			// An oval copies only base shape state.
			this.CopyBaseFrom(oval, opts);
		}
	}
}
