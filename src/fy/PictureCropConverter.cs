namespace fy
{
	/// <summary>
	/// Converts the crop values of a picture.
	/// </summary>
	internal static class PictureCropConverter
	{
	}
}
