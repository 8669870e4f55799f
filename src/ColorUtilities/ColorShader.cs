/*
 * Moves a color toward black or toward white while keeping its alpha, with preset amounts of 0.3
 * and 0.5.
 */
using System.Drawing;

namespace ColorUtilities
{
	internal struct ColorShader
	{
		public static readonly float SmallShadeAmount;

		public static readonly float LargeShadeAmount;

		/// <summary>
		/// A negative amount scales each channel by 1 + amount, so -0.3 turns 200 into 140. A
		/// positive amount moves each channel that fraction toward 255, so 0.5 turns 100 into 177
		/// after truncation.
		/// </summary>
		public static Color ShadeColor(Color color, float amount)
		{
			if (amount == 0f)
			{
				return color;
			}
			float red = color.R;
			float green = color.G;
			float blue = color.B;
			if (amount < 0f)
			{
				amount = 1f + amount;
				red *= amount;
				green *= amount;
				blue *= amount;
			}
			else
			{
				red = (255f - red) * amount + red;
				green = (255f - green) * amount + green;
				blue = (255f - blue) * amount + blue;
			}
			return Color.FromArgb(color.A, (int)red, (int)green, (int)blue);
		}

		static ColorShader()
		{
			SmallShadeAmount = 0.3f;
			LargeShadeAmount = 0.5f;
		}
	}
}
