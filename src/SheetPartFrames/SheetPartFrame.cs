namespace SheetPartFrames
{
    /// <summary>
    /// A frame of a sheet part being written.
    /// </summary>
    internal class SheetPartFrame
    {
        // The frame's shape, the id of the relationship to its picture (null for none) and its
        // number in the sheet's drawing.
        internal Aspose.Cells.Drawing.Shape bwx;

        internal string bwy;

        internal string MKWZeekNU;

        internal SheetPartFrame(Aspose.Cells.Drawing.Shape shape)
        {
            bwx = shape;
        }
    }
}
