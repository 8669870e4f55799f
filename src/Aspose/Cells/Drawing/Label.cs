/*
 * A label shape that gets a comment-style text body when constructed.
 */
using System.Runtime.InteropServices;
using RichTextFormatting;

namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// Represents the label shape.
	/// </summary>
	[ComVisibleAttribute(true)]
	public class Label : Shape
	{

		/// <summary>
		/// Constructor.
		/// </summary>
		internal Label(ShapeCollection shapeCollection) : 
			base(shapeCollection, MsoDrawingType.Label, shapeCollection)
		{
			m_textBody = new CommentTextBody(this);
		}
	   
		internal void CopyFrom(Label label, CopyOptions opts)
		{

			this.CopyBaseFrom(label, opts);

			// After the base copy, the source's text body is copied into this label's, but only if
			// the source has one.
			if ((label.m_textBody != null))
			{
				this.GetTextBody().CopyFrom(label.m_textBody);
			}
		}
		
	}
}
