using System.Runtime.InteropServices;

namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// Represents the texture fill of a fill format.
    /// </summary>
    [ComVisible(true)]
    public class TextureFill
    {
        private byte[] imageData;

        private ImageConversion.PictureConverter image;

        private TextureType type = TextureType.Unknown;

        /// <summary>
        /// The alpha in thousandths of a percent; 100000 is opaque.
        /// </summary>
        private int transparencyValue = 100000;

        private TilePicOption tilePicOption;

        private PicFormatOption picFormatOption;

        /// <summary>
        /// The picture's bytes; setting them drops the picture read from the earlier bytes.
        /// </summary>
        internal byte[] ImageData
        {
            get { return this.imageData; }
            set
            {
                this.imageData = value;
                this.image = null;
            }
        }

        public TextureType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        /// <summary>
        /// The transparency from 0 (opaque) to 1 (clear).
        /// </summary>
        public double Transparency
        {
            get { return 1.0 - this.transparencyValue / 100000.0; }
            set { this.transparencyValue = (int) ((1.0 - value) * 100000.0 + 0.5); }
        }

        /// <summary>
        /// How the texture is tiled; null when it is stretched.
        /// </summary>
        public TilePicOption TilePicOption
        {
            get { return this.tilePicOption; }
            set { this.tilePicOption = value; }
        }

        /// <summary>
        /// How the picture is stretched; created on first use.
        /// </summary>
        public PicFormatOption PicFormatOption
        {
            get
            {
                if (this.picFormatOption == null)
                    this.picFormatOption = new PicFormatOption();
                return this.picFormatOption;
            }
            set { this.picFormatOption = value; }
        }

        /// <summary>
        /// The picture format option as it stands, null when none was set.
        /// </summary>
        internal PicFormatOption U0kurcsD3()
        {
            return this.picFormatOption;
        }

        internal bool IsTiling()
        {
            return this.tilePicOption != null;
        }

        internal int GetTransparencyValue()
        {
            return this.transparencyValue;
        }

        internal void method_7(int a)
        {
            this.transparencyValue = a;
        }

        /// <summary>
        /// The picture read from the bytes, or null when there are none.
        /// </summary>
        internal ImageConversion.PictureConverter GetImage()
        {
            if (this.image == null && this.imageData != null)
                this.image = new ImageConversion.PictureConverter(this.imageData, 96);
            return this.image;
        }
    }
}
