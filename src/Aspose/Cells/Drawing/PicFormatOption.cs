using System.Runtime.InteropServices;

namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// Represents how a picture fills a shape.
    /// </summary>
    [ComVisible(true)]
    public class PicFormatOption
    {
        private double left;
        private double top;
        private double right;
        private double bottom;

        public double Left
        {
            get { return this.left; }
            set { this.left = value; }
        }

        public double Top
        {
            get { return this.top; }
            set { this.top = value; }
        }

        public double Right
        {
            get { return this.right; }
            set { this.right = value; }
        }

        public double Bottom
        {
            get { return this.bottom; }
            set { this.bottom = value; }
        }
    }
}
