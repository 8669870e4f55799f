namespace Collections3
{
	/// <summary>
	/// A list of glyph indexes.
	/// </summary>
	internal class ImageList2
	{
		internal ImageList2()
		{
		}
	}
}
