using System;
using System.Drawing;

namespace ColorTransformMath
{
	/// <summary>
	/// Colour arithmetic for the colour transforms: tint, shade, luminance and the colour spaces they work in.
	/// Fractions are given as 1.0 for 100%.
	/// </summary>
	internal static class ColorMath
	{
		private static int ToByte(double value)
		{
			if (value <= 0)
			{
				return 0;
			}
			if (value >= 255)
			{
				return 255;
			}
			return (int)Math.Round(value);
		}

		private static double Clamp(double value)
		{
			return value < 0 ? 0 : (value > 1 ? 1 : value);
		}

		/// <summary>
		/// The sRGB byte of a linear colour component (0.0 to 1.0).
		/// </summary>
		internal static int PWAWAbbNK(double linear)
		{
			linear = Clamp(linear);
			double encoded = linear <= 0.0031308 ? linear * 12.92 : 1.055 * Math.Pow(linear, 1 / 2.4) - 0.055;
			return ToByte(encoded * 255);
		}

		private static double ToLinear(int component)
		{
			double c = component / 255.0;
			return c <= 0.04045 ? c / 12.92 : Math.Pow((c + 0.055) / 1.055, 2.4);
		}

		/// <summary>
		/// The colour with the alpha of the fraction; a fraction of 0 (no alpha given) keeps it.
		/// </summary>
		internal static Color AsyuylQO8(Color color, double alpha)
		{
			if (alpha <= 0)
			{
				return color;
			}
			return eto(color, alpha);
		}

		/// <summary>
		/// Alpha: the colour with that opacity.
		/// </summary>
		internal static Color eto(Color color, double alpha)
		{
			return Color.FromArgb(ToByte(Clamp(alpha) * 255), color.R, color.G, color.B);
		}

		internal static Color yJQIPsUbJ(Color color, double value)
		{
			return Color.FromArgb(color.A, ToByte(value * 255), color.G, color.B);
		}

		internal static Color jCOX8St0s(Color color, double value)
		{
			return Color.FromArgb(color.A, ToByte(color.R * value), color.G, color.B);
		}

		internal static Color etr(Color color, double value)
		{
			return Color.FromArgb(color.A, ToByte(color.R + value * 255), color.G, color.B);
		}

		internal static Color R9MQg874s(Color color, double value)
		{
			return Color.FromArgb(color.A, color.R, ToByte(value * 255), color.B);
		}

		internal static Color etp(Color color, double value)
		{
			return Color.FromArgb(color.A, color.R, ToByte(color.G * value), color.B);
		}

		internal static Color etq(Color color, double value)
		{
			return Color.FromArgb(color.A, color.R, ToByte(color.G + value * 255), color.B);
		}

		internal static Color Y4YZ5blTX(Color color, double value)
		{
			return Color.FromArgb(color.A, color.R, color.G, ToByte(value * 255));
		}

		internal static Color u0imgeo8l(Color color, double value)
		{
			return Color.FromArgb(color.A, color.R, color.G, ToByte(color.B * value));
		}

		internal static Color SSy8q56Ox(Color color, double value)
		{
			return Color.FromArgb(color.A, color.R, color.G, ToByte(color.B + value * 255));
		}

		/// <summary>
		/// Shade: darker, keeping the fraction of each component.
		/// </summary>
		internal static Color RLmabuTuC(Color color, double value)
		{
			value = Clamp(value);
			return Color.FromArgb(color.A, ToByte(color.R * value), ToByte(color.G * value), ToByte(color.B * value));
		}

		/// <summary>
		/// Tint: lighter, keeping the fraction of each component's distance to white.
		/// </summary>
		internal static Color IZKxUjQl2(Color color, double value)
		{
			value = Clamp(value);
			return Color.FromArgb(color.A, ToByte(255 - (255 - color.R) * value), ToByte(255 - (255 - color.G) * value), ToByte(255 - (255 - color.B) * value));
		}

		private static void ToHsl(Color color, out double h, out double s, out double l)
		{
			double r = color.R / 255.0, g = color.G / 255.0, b = color.B / 255.0;
			double max = Math.Max(r, Math.Max(g, b));
			double min = Math.Min(r, Math.Min(g, b));
			l = (max + min) / 2;
			h = 0;
			s = 0;
			if (max == min)
			{
				return;
			}
			double d = max - min;
			s = l > 0.5 ? d / (2 - max - min) : d / (max + min);
			if (max == r)
			{
				h = (g - b) / d + (g < b ? 6 : 0);
			}
			else if (max == g)
			{
				h = (b - r) / d + 2;
			}
			else
			{
				h = (r - g) / d + 4;
			}
			h *= 60;
		}

		private static double HueToComponent(double p, double q, double t)
		{
			if (t < 0) t += 1;
			if (t > 1) t -= 1;
			if (t < 1.0 / 6) return p + (q - p) * 6 * t;
			if (t < 0.5) return q;
			if (t < 2.0 / 3) return p + (q - p) * (2.0 / 3 - t) * 6;
			return p;
		}

		private static Color FromHsl(int alpha, double h, double s, double l)
		{
			h = ((h % 360) + 360) % 360;
			s = Clamp(s);
			l = Clamp(l);
			if (s == 0)
			{
				return Color.FromArgb(alpha, ToByte(l * 255), ToByte(l * 255), ToByte(l * 255));
			}
			double q = l < 0.5 ? l * (1 + s) : l + s - l * s;
			double p = 2 * l - q;
			double t = h / 360;
			return Color.FromArgb(alpha, ToByte(HueToComponent(p, q, t + 1.0 / 3) * 255), ToByte(HueToComponent(p, q, t) * 255), ToByte(HueToComponent(p, q, t - 1.0 / 3) * 255));
		}

		/// <summary>
		/// Hue: the value is kept in sixty-thousandths of a degree, so the fraction times
		/// 100000 / 60000 gives degrees.
		/// </summary>
		internal static Color vbuRuPrpM(Color color, double value)
		{
			double h, s, l;
			ToHsl(color, out h, out s, out l);
			return FromHsl(color.A, value * 100000.0 / 60000.0, s, l);
		}

		internal static Color bYofv53GD(Color color, double value)
		{
			double h, s, l;
			ToHsl(color, out h, out s, out l);
			return FromHsl(color.A, h * value, s, l);
		}

		internal static Color y3be8jFjD(Color color, double value)
		{
			double h, s, l;
			ToHsl(color, out h, out s, out l);
			return FromHsl(color.A, h, value, l);
		}

		internal static Color ets(Color color, double value)
		{
			double h, s, l;
			ToHsl(color, out h, out s, out l);
			return FromHsl(color.A, h, s * value, l);
		}

		internal static Color ett(Color color, double value)
		{
			double h, s, l;
			ToHsl(color, out h, out s, out l);
			return FromHsl(color.A, h, s + value, l);
		}

		internal static Color etu(Color color, double value)
		{
			double h, s, l;
			ToHsl(color, out h, out s, out l);
			return FromHsl(color.A, h, s, value);
		}

		internal static Color cDrjhjYv0(Color color, double value)
		{
			double h, s, l;
			ToHsl(color, out h, out s, out l);
			return FromHsl(color.A, h, s, l * value);
		}

		internal static Color Isq24Agfb(Color color, double value)
		{
			double h, s, l;
			ToHsl(color, out h, out s, out l);
			return FromHsl(color.A, h, s, l + value);
		}

		/// <summary>
		/// Gamma: the sRGB encoding of the colour read as linear; the value is not used.
		/// </summary>
		internal static Color jxX1uqEvb(Color color, double value)
		{
			return Color.FromArgb(color.A, PWAWAbbNK(color.R / 255.0), PWAWAbbNK(color.G / 255.0), PWAWAbbNK(color.B / 255.0));
		}

		/// <summary>
		/// Inverse gamma: the linear values of the sRGB colour.
		/// </summary>
		internal static Color IGIgTGOZf(Color color)
		{
			return Color.FromArgb(color.A, ToByte(ToLinear(color.R) * 255), ToByte(ToLinear(color.G) * 255), ToByte(ToLinear(color.B) * 255));
		}

		/// <summary>
		/// Complement: the hue turned by half a circle; the value is not used.
		/// </summary>
		internal static Color etv(Color color, double value)
		{
			return d0b79XB28(color);
		}

		internal static Color d0b79XB28(Color color)
		{
			double h, s, l;
			ToHsl(color, out h, out s, out l);
			return FromHsl(color.A, h + 180, s, l);
		}

		/// <summary>
		/// Inverse: each component turned around; the value is not used.
		/// </summary>
		internal static Color b2oO9XCdy(Color color, double value)
		{
			return CkVGefwk9(color);
		}

		internal static Color CkVGefwk9(Color color)
		{
			return Color.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B);
		}

		/// <summary>
		/// Gray: the luminance of the colour.
		/// </summary>
		internal static Color pYbTjhONy(Color color)
		{
			int gray = ToByte(color.R * 0.299 + color.G * 0.587 + color.B * 0.114);
			return Color.FromArgb(color.A, gray, gray, gray);
		}

		/// <summary>
		/// Lighten: half way to white.
		/// </summary>
		internal static Color PEbFofWO2(Color color)
		{
			return IZKxUjQl2(color, 0.5);
		}
	}
}
