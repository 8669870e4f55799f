namespace SheetImageExport
{
    /// <summary>
    /// A place in a PDF document that a link or bookmark leads to.
    /// </summary>
    internal class OutlineTarget
    {
        internal OutlineTarget(int pageIndex, System.Drawing.PointF position)
        {
        }
    }
}
