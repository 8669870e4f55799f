namespace DecimalRounding
{
	/// <summary>
	/// Rounds a number to a count of digits after the decimal point.
	/// </summary>
	internal static class Rounding
	{
		/// <summary>
		/// Rounds half away from zero; a negative count rounds to a whole number, a count past
		/// the precision of a double leaves the value as it is.
		/// </summary>
		internal static double NHyZhewxM(double value, int digits)
		{
			if (digits < 0)
			{
				digits = 0;
			}
			if (digits > 15 || double.IsNaN(value) || double.IsInfinity(value))
			{
				return value;
			}
			return System.Math.Round(value, digits, System.MidpointRounding.AwayFromZero);
		}
	}
}
