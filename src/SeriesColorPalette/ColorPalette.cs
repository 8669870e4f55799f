using System.Collections.Generic;
using System.Drawing;
using System.Collections;
using Resources2;

namespace SeriesColorPalette
{
	/// <summary>
	/// Colors of the series
	/// </summary>
	internal class ColorPalette
	{
		// Fields
		private SortedList colors;

		// Methods
        /// <summary>
        /// Returns the color of the index.  if the index is out of range without an error the
        /// index is wrapped around bounds.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        internal Color GetColor(int index)
		{
			// The index wraps by modulo over the entry count, so keys must run from 0 to Count-1
			// with no gaps. An empty palette throws on the division.
			int num = (int) this.colors[index % this.colors.Count];
			// Entries are packed with red in the low byte. Example: 0xFF8040 gives R 0x40, G 0x80,
			// B 0xFF.
			int num2 = num & 0xff;
			int num3 = (num & 0xff00) >> 8;
			int num4 = (num & 0xff0000) >> 0x10;
			return Color.FromArgb(num2, num3, num4);
		}

		private void SetColor(int inKey, int index)
		{
			this.colors[index] = inKey;
		}

		internal void BuildPalette(System.Drawing.Color[] colorsArray, bool bDefaultColor)
		{
			if (FeatureFlags.iew(0x2068) && (colorsArray != null) && (colorsArray.Length > 0))
			{
				int index = 0;
				if (bDefaultColor)
				{
					// With default colours, custom colours start at key 14, so lower keys stay
					// unchanged.
					index = 14;
				}
				for (int i = 0; i < colorsArray.Length; i++)
				{
					int key;
					// This packs the colour the same way GetColor unpacks it; alpha is dropped.
					key = colorsArray[i].R + (((int) colorsArray[i].G) << 8);
					key += ((int) colorsArray[i].B) << 0x10;
					this.SetColor(key, index);
					index++;
				}
			}
		}
	}
}
