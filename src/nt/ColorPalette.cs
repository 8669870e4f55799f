namespace nt
{
	/// <summary>
	/// The culture settings that number formats are read and written with.
	/// </summary>
	internal class ColorPalette
	{
	}
}
