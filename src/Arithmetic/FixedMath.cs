namespace Arithmetic
{
	/// <summary>
	/// Arithmetic on 26.6 and 16.16 fixed-point values of font scaling.
	/// </summary>
	internal static class FixedMath
	{
	}
}
