namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// The shape of a comment.
    /// </summary>
    public class CommentShape : Shape
    {
        private Comment comment;

        internal CommentShape(ShapeCollection shapes, Comment comment) :
            base(shapes, MsoDrawingType.Comment, shapes)
        {
            this.comment = comment;
        }

        /// <summary>
        /// The comment that the shape shows.
        /// </summary>
        internal Comment method_69()
        {
            return comment;
        }
    }
}
