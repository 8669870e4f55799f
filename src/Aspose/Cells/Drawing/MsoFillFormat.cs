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
        internal ac.FillMode method_4()
        {
            return imageData != null ? ac.FillMode.Texture : ac.FillMode.Solid;
        }

        /// <summary>
        /// The fill as text: the name of the picture part of a texture (from the picture's
        /// content, so equal pictures share a part), or the colour of a solid fill as #RRGGBB.
        /// </summary>
        internal string method_2()
        {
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
