namespace PendingShapePaints
{
    /// <summary>
    /// A path of a shape program waiting to be filled and outlined.
    /// </summary>
    internal class PendingPaint
    {
        /// <summary>The path to paint.</summary>
        internal System.Drawing.Drawing2D.GraphicsPath Q7kNNBZsV;

        /// <summary>The brush it is filled with, or null for no fill.</summary>
        internal System.Drawing.Brush HOjZ89f5M;

        /// <summary>The pen it is outlined with, or null for no outline.</summary>
        internal System.Drawing.Pen O4yu1SM8y;

        private bool paintFlag;

        internal PendingPaint(System.Drawing.Drawing2D.GraphicsPath path, System.Drawing.Brush brush, System.Drawing.Pen pen, bool paintFlag)
        {
            this.Q7kNNBZsV = path;
            this.HOjZ89f5M = brush;
            this.O4yu1SM8y = pen;
            this.paintFlag = paintFlag;
        }
    }
}
