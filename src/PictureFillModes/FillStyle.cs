namespace PictureFillModes
{
	/// <summary>
	/// How a picture fill covers its area.
	/// </summary>
	internal enum FillStyle
	{
		None,
		Tile
	}
}
