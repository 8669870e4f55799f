namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// The shape of a comment.
    /// </summary>
    public class CommentShape : Shape
    {
        internal CommentShape(ShapeCollection shapes)
            : base(shapes, MsoDrawingType.Comment, shapes)
        {
        }
    }
}
