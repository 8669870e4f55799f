/*
 * Turns a fill mode and a base color into a concrete color. The result is a fixed color, the base
 * itself, the base shaded by ColorShader's preset amounts, or black or white for contrast. Auto
 * modes are first rewritten by comparing the base color's brightness with 0.4, so bright colors
 * darken and dark colors lighten.
 */
using System.Drawing;
using ColorUtilities;
using FillModes;

namespace PieFillColors
{
	internal struct FillColorResolver
	{
		private static readonly float BrightnessThreshold;

		public static Color ResolveFillColor(FillMode mode, Color baseColor)
		{
			if (mode == FillMode.AutoSlightShade || mode == FillMode.AutoShade)
			{
				mode = ResolveAutoMode(baseColor, mode);
			}
			// Modes without a case keep amount 0, so ShadeColor returns the base unchanged.
			float amount = 0f;
			switch (mode)
			{
			case FillMode.Transparent:
				return Color.Transparent;
			case FillMode.WindowText:
				return SystemColors.WindowText;
			case FillMode.SameAsBase:
				return baseColor;
			case FillMode.SlightlyDarker:
				amount = -ColorShader.SmallShadeAmount;
				break;
			case FillMode.Darker:
				amount = -ColorShader.LargeShadeAmount;
				break;
			case FillMode.SlightlyLighter:
				amount = ColorShader.SmallShadeAmount;
				break;
			case FillMode.Lighter:
				amount = ColorShader.LargeShadeAmount;
				break;
			case FillMode.ContrastingText:
				return ContrastColor(baseColor);
			}
			return ColorShader.ShadeColor(baseColor, amount);
		}

		/// <summary>
		/// White (brightness 1) with AutoSlightShade becomes SlightlyDarker; black (0) with
		/// AutoShade becomes Lighter.
		/// </summary>
		private static FillMode ResolveAutoMode(Color color, FillMode mode)
		{
			if (color.GetBrightness() > BrightnessThreshold)
			{
				if (mode == FillMode.AutoSlightShade)
				{
					return FillMode.SlightlyDarker;
				}
				return FillMode.Darker;
			}
			if (mode == FillMode.AutoSlightShade)
			{
				return FillMode.SlightlyLighter;
			}
			return FillMode.Lighter;
		}

		private static Color ContrastColor(Color color)
		{
			// A brightness of exactly 0.4 counts as dark and gets white.
			if (color.GetBrightness() > BrightnessThreshold)
			{
				return Color.Black;
			}
			return Color.White;
		}

		static FillColorResolver()
		{
			BrightnessThreshold = 0.4f;
		}
	}
}
