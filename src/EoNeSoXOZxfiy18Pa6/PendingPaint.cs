namespace EoNeSoXOZxfiy18Pa6
{
    /// <summary>
    /// A path of a shape program waiting to be filled and outlined.
    /// </summary>
    internal class PendingPaint
    {
        internal PendingPaint(System.Drawing.Drawing2D.GraphicsPath path, System.Drawing.Brush brush, System.Drawing.Pen pen, bool paintFlag)
        {
        }
    }
}
