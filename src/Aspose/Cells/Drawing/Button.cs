/*
 * A button shape that gets a comment-style text body when constructed, and copies itself only
 * through the base shape copy.
 */
using System.Runtime.InteropServices;
using RichTextFormatting;

namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// Represents a button shape.
	/// </summary>
	[ComVisibleAttribute(true)]
	public class Button : Shape
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		internal Button(ShapeCollection shapeCollection) : 
			base(shapeCollection, MsoDrawingType.Button, shapeCollection)
		{
			m_textBody = new CommentTextBody(this);
		}

		internal void CopyFrom(Button button, CopyOptions opts)
		{

			this.CopyBaseFrom(button, opts);
		}
	}
}
