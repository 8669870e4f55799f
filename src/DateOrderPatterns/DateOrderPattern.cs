namespace DateOrderPatterns
{
	/// <summary>
	/// The order of the parts of a culture's dates.
	/// </summary>
	internal class DateOrderPattern
	{
	}
}
