using System.Runtime.InteropServices;
using RichTextFormatting;

namespace Aspose.Cells.Drawing
{
	///<summary>
	/// Represents the text box.
	///</summary>
	[ComVisibleAttribute(true)]
	public class TextBox : Shape
	{

		/// <summary>
		/// Constructor.
		/// </summary>
		internal TextBox(ShapeCollection shapeCollection) : 
			base(shapeCollection, MsoDrawingType.TextBox,shapeCollection) 
		{
			// Every text-bearing control creates its own text body at construction, so text and
			// font calls have a body to work on.
			m_textBody = new CommentTextBody(this);
		}

		/// <summary>
		/// The text body, which says whether the text is locked with the sheet.
		/// </summary>
		internal CommentTextBody GetProtection()
		{
			return this.GetTextBody();
		}

		/// <summary>
		/// Copies only what the base shape carries; a text box adds no state of its own.
		/// </summary>
		internal void CopyFrom(TextBox textbox, CopyOptions opts)
		{
			this.CopyBaseFrom(textbox, opts);
		}
	}
}
