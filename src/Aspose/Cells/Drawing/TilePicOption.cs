using System.Runtime.InteropServices;

namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// Represents how a texture is tiled.
    /// </summary>
    [ComVisible(true)]
    public class TilePicOption
    {
        private double offsetX;
        private double offsetY;
        private double scaleX;
        private double scaleY;
        private MirrorType mirrorType;
        private RectangleAlignmentType alignmentType;

        public double OffsetX
        {
            get { return this.offsetX; }
            set { this.offsetX = value; }
        }

        public double OffsetY
        {
            get { return this.offsetY; }
            set { this.offsetY = value; }
        }

        public double ScaleX
        {
            get { return this.scaleX; }
            set { this.scaleX = value; }
        }

        public double ScaleY
        {
            get { return this.scaleY; }
            set { this.scaleY = value; }
        }

        public MirrorType MirrorType
        {
            get { return this.mirrorType; }
            set { this.mirrorType = value; }
        }

        public RectangleAlignmentType AlignmentType
        {
            get { return this.alignmentType; }
            set { this.alignmentType = value; }
        }
    }
}
