namespace Sprites
{
	/// <summary>
	/// Reads the numbers of a sprite resource stream.
	/// </summary>
	internal class DataReader
	{
	}
}
