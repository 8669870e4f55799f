/*
 * Reads a sprite's signed 32-bit width and height, then its tint as four 16-bit channels in R, G,
 * B, A order, from a DataReader.
 */
using System.Drawing; 
using System.Windows.Forms; 

namespace Sprites

{
    internal class SpriteInfo
    {
		/// <summary>
		/// Constructor.
		/// </summary>
		internal SpriteInfo(DataReader reader)
		{
			Runtime3.Bootstrap.Initialize();

		    this.Width = reader.ReadInt32();
            this.Height = reader.ReadInt32();
            // Shifting right by 8 keeps each channel's high byte, so 65535 becomes 255, within the
            // 0 to 255 range FromArgb accepts.
            int R = reader.ReadUInt16() >> 8;
            int G = reader.ReadUInt16() >> 8;
            int B = reader.ReadUInt16() >> 8;
            int A = reader.ReadUInt16() >> 8;
            this.Tint = System.Drawing.Color.FromArgb(A, R, G, B);
		}


        internal int Width;
        internal int Height;
        internal System.Drawing.Color Tint;
    }
}
