namespace ea
{
	/// <summary>
	/// The alignment and format flags of a block of chart text.
	/// </summary>
	internal class TextFormat
	{
	}
}
