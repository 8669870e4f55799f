namespace NtnIwdWuctvwkle2avb
{
	/// <summary>
	/// Colour arithmetic for the colour transforms: tint, shade, luminance and the colour spaces they work in.
	/// </summary>
	internal static class ColorMath
	{
	}
}
