namespace HeaderFooterDrawings
{
	/// <summary>
	/// Reads the pictures of page headers and footers.
	/// </summary>
	internal class VmlPictureReader
	{
		internal VmlPictureReader()
		{
		}
	}
}
