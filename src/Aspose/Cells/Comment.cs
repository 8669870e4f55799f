using Aspose.Cells.Drawing;
using RichTextFormatting;

namespace Aspose.Cells
{
	/// <summary>
	/// The comment of one cell.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Comment
	{
		private CommentCollection comments;
		private CommentShape shape;
		private int row;
		private int column;
		private string author;
		private bool isVisible;
		private bool isBound;

		/// <summary>
		/// A comment that a drawing reader makes; its cell comes with the NOTE record.
		/// </summary>
		internal Comment(CommentCollection comments)
		{
			Runtime3.Bootstrap.Initialize();
			this.comments = comments;
			this.shape = new CommentShape(comments.GetWorksheet().Shapes, this);
		}

		internal Comment(CommentCollection comments, int row, int column) : this(comments)
		{
			this.row = row;
			this.column = column;
			this.isBound = true;
		}

		public int Row
		{
			get { return row; }
		}

		public int Column
		{
			get { return column; }
		}

		internal void KajZ6me8u(int value)
		{
			row = value;
		}

		internal void I6OuiW0yj(int value)
		{
			column = value;
		}

		/// <summary>
		/// Whether the comment is tied to its cell (made for a cell, or its NOTE record was read);
		/// only such comments get a NOTE record when the sheet is written.
		/// </summary>
		internal bool IsBound()
		{
			return isBound;
		}

		internal void SetBound(bool value)
		{
			isBound = value;
		}

		public string Author
		{
			get { return author; }
			set { author = value; }
		}

		/// <summary>
		/// Whether the comment is always shown (not only while the cell is hovered).
		/// </summary>
		public bool IsVisible
		{
			get { return isVisible; }
			set { isVisible = value; }
		}

		/// <summary>
		/// Whether the comment's box grows to fit its text (its shape's text frame).
		/// </summary>
		public bool AutoSize
		{
			get { return shape.TextFrame.AutoSize; }
			set { shape.TextFrame.AutoSize = value; }
		}

		public CommentShape CommentShape
		{
			get { return shape; }
		}

		/// <summary>
		/// The comment's text, runs and layout: the text body of its shape.
		/// </summary>
		internal CommentTextBody GetTextBody()
		{
			return shape.GetTextBody();
		}

		internal CommentTextBody GetNote()
		{
			return GetTextBody();
		}

		internal CommentTextBody GetTextShape()
		{
			return GetTextBody();
		}

		/// <summary>
		/// The font of the comment's text.
		/// </summary>
		public Font Font
		{
			get { return GetTextBody().GetFont(); }
		}

		internal Font RinRDDIue()
		{
			return GetTextBody().GetFont();
		}

		/// <summary>
		/// Places the box of a new comment beside its cell: from the next column, two columns wide
		/// and four rows high.
		/// </summary>
		internal void hk9Nbaptb()
		{
			int upperRow = row > 0 ? row - 1 : 0;
			shape.SetAnchor(upperRow, column + 1, upperRow + 4, column + 3, 0, 0, 0, 0);
		}

		/// <summary>
		/// Takes the author, visibility and text of another comment.
		/// </summary>
		internal void AOL92bmbO(Comment source)
		{
			author = source.author;
			isVisible = source.isVisible;
			AutoSize = source.AutoSize;
			GetTextBody().CopyFrom(source.GetTextBody());
		}
	}
}
