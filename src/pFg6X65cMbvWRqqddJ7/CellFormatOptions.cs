namespace pFg6X65cMbvWRqqddJ7
{
	/// <summary>
	/// The area of a pivot table that a format, a condition or a calculated item refers to.
	/// </summary>
	internal class CellFormatOptions
	{
	}
}
