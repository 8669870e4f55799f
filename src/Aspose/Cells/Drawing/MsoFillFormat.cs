using System.Drawing;

namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// The fill of a shape.
    /// </summary>
    public class MsoFillFormat
    {
        private byte[] imageData;

        private Color foreColor = Color.White;

        private bool isVisible = true;

        // How opaque the fill is, from 0 to 1.
        private double opacity = 1D;

        // The kind of fill and the name of its picture part when they were given, rather than
        // taken from the picture.
        private ShapeFillModes.FillMode? fillMode;

        private string pictureName;

        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; }
        }

        internal double method_0()
        {
            return opacity;
        }

        internal void method_1(double value)
        {
            opacity = value;
        }

        internal void method_3(string name)
        {
            pictureName = name;
        }

        internal void method_5(ShapeFillModes.FillMode mode)
        {
            fillMode = mode;
        }

        /// <summary>
        /// The picture of a texture fill; null for a solid fill.
        /// </summary>
        public byte[] ImageData
        {
            get { return imageData; }
            set { imageData = value; }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }

        /// <summary>
        /// A fill with a picture is a texture, any other a solid fill.
        /// </summary>
        internal ShapeFillModes.FillMode method_4()
        {
            if (fillMode.HasValue)
            {
                return fillMode.Value;
            }
            return imageData != null ? ShapeFillModes.FillMode.Texture : ShapeFillModes.FillMode.Solid;
        }

        /// <summary>
        /// The fill as text: the name of the picture part of a texture (the name it was given, or
        /// one from the picture's content, so equal pictures share a part), or the colour of a
        /// solid fill as #RRGGBB.
        /// </summary>
        internal string method_2()
        {
            if (pictureName != null)
            {
                return pictureName;
            }
            if (imageData != null)
            {
                uint hash = 2166136261;
                for (int i = 0; i < imageData.Length; i++)
                {
                    hash = (hash ^ imageData[i]) * 16777619;
                }
                return "fill" + hash.ToString("X8");
            }
            return "#" + foreColor.R.ToString("X2") + foreColor.G.ToString("X2") + foreColor.B.ToString("X2");
        }
    }
}
