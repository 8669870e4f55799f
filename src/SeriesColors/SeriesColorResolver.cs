using ColorShading;
using System.Drawing;
using SeriesColorStyles;

namespace SeriesColors
{
	// Internal structure helps to find and compute colors.
	internal struct SeriesColorResolver
	{
		// Brightness threshold for automatic colors
		static readonly float BrightnessThreshold = 0.4f;

		// Gets effective color according to specified Interior Style and Color.
		public static Color ResolveColor(ColorStyle a, Color b)
		{
			// Check color depedent on brightness of the interior color.
			if(a == ColorStyle.Auto || a == ColorStyle.AutoStrong)
				a = ResolveAutoStyle( b , a);

			// Initialize
			float c= 0;
            
			// Auto styles are already resolved at this point. Any style not listed leaves c at 0,
			// so the color comes back unchanged.
			switch(a)
			{
				case ColorStyle.Transparent:
				{
					// Transparent
					return Color.Transparent;
				}
				case ColorStyle.WindowText:
				{
					// Color of the window text
					return SystemColors.WindowText;
				}
				case ColorStyle.Same:
				{
					// Same color
					return b;
				}
				case ColorStyle.Dark:
				{
					// Darken color
					c = -ColorShader.SmallShadeFactor;
					break;
				}
				case ColorStyle.Darker:
				{
					// Darken color to separate point
					c = -ColorShader.LargeShadeFactor;
					break;
				}
				case ColorStyle.Light:
				{
					// Lighten color
					c = ColorShader.SmallShadeFactor;
					break;
				}
				case ColorStyle.Lighter:
				{
					// Lighten color to separate point
					c = ColorShader.LargeShadeFactor;
					break;
				}
				case ColorStyle.Contrast:
				{
					// Contrasting color
					return GetContrastColor(b);
				}
			}//switch

			// Adjust brightness
			return ColorShader.Shade(b, c);
		}//end method


		// Finds a new Interior.Style of the interior color.
		private static ColorStyle ResolveAutoStyle(Color a, ColorStyle b)
		{
			// Check is brighter or darker
			if(a.GetBrightness() > BrightnessThreshold)
			{
				// A color brighter than 0.4 is darkened and a duller one is lightened. AutoStrong
				// uses the 0.5 factor instead of 0.3.
				if(b == ColorStyle.Auto) return ColorStyle.Dark;
				return ColorStyle.Darker;
			}
			else
			{
				if(b == ColorStyle.Auto) return ColorStyle.Light;
				return ColorStyle.Lighter;
			}
		}//end method


		// Finds a new data point color according to the brightness of background color.
		private static Color GetContrastColor(Color a)
		{
			// Check is bright
			if(a.GetBrightness() > BrightnessThreshold) return Color.Black;
			// Brightness is the HSL lightness, so a pure saturated color such as red, at 0.5, gets
			// black.
			return Color.White; 
		}//end method
	}//end struct
}//end namespace
