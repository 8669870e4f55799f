namespace TpYcYGfvjvRZEyurMVU
{
	/// <summary>
	/// The defined names that the workbook's sheets keep.
	/// </summary>
	internal class Worksheet2
	{
	}
}
