namespace FsDUL2Kgij5VdBbqJR2
{
	/// <summary>
	/// Rounds a number to a count of significant digits.
	/// </summary>
	internal static class Rounding
	{
	}
}
