namespace Arithmetic
{
	/// <summary>
	/// Arithmetic on 26.6 and 16.16 fixed-point values of font scaling.
	/// </summary>
	internal static class FixedMath
	{
		/// <summary>
		/// a / b as a 16.16 value, rounded to nearest; a zero divisor gives the largest value of
		/// a's sign.
		/// </summary>
		internal static int Divide(int a, int b)
		{
			if (b == 0)
			{
				return a < 0 ? -0x7FFFFFFF : 0x7FFFFFFF;
			}
			long q = (((long)a << 16) + (b / 2)) / b;
			return (int)q;
		}

		/// <summary>
		/// a * b where b is a 16.16 value, rounded to nearest.
		/// </summary>
		internal static int Multiply(int a, int b)
		{
			long p = (long)a * b;
			return (int)((p + (p < 0 ? -0x8000L : 0x8000L)) >> 16);
		}

		/// <summary>
		/// Rounds a 26.6 value up to a whole pixel (a multiple of 64).
		/// </summary>
		internal static int Ceiling(int value)
		{
			return (value + 63) & ~63;
		}

		/// <summary>
		/// Rounds a 26.6 value down to a whole pixel.
		/// </summary>
		internal static int Floor(int value)
		{
			return value & ~63;
		}

		/// <summary>
		/// Rounds a 26.6 value to the nearest whole pixel.
		/// </summary>
		internal static int Round(int value)
		{
			return (value + 32) & ~63;
		}
	}
}
