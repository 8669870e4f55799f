namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// The built-in texture of a texture fill; Unknown is a picture of the user's.
	/// </summary>
	public enum TextureType
	{
		Unknown
	}
}
