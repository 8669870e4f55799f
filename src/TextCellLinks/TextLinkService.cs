using Aspose.Cells.Drawing;
using RichTextFormatting;

namespace TextCellLinks
{
	/// <summary>
	/// Reads and sets the cell that a comment's or a shape's text is linked to.
	/// </summary>
	internal static class TextLinkService
	{
		/// <summary>
		/// The reference of the cell that the text shows, null when the text has no owner or no
		/// link.
		/// </summary>
		internal static string whkuWmC8J(CommentTextBody body)
		{
			Shape owner = body.GetOwner();
			return owner == null ? null : owner.LinkedCell;
		}

		/// <summary>
		/// Links the owner's text to the cell that the reference names.
		/// </summary>
		internal static void Lr9P7AFoZ(Shape owner, CommentTextBody body, string reference)
		{
			owner.LinkedCell = reference;
		}
	}
}
