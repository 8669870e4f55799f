namespace Aspose.Cells
{
	/// <summary>
	/// The comment of one cell.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Comment
	{
		internal Comment(CommentCollection comments)
		{
			Runtime3.Bootstrap.Initialize();
		}

		internal Comment(CommentCollection comments, int row, int column)
		{
			Runtime3.Bootstrap.Initialize();
		}
	}
}
