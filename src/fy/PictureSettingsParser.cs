namespace fy
{
	/// <summary>
	/// Reads the settings of a picture.
	/// </summary>
	internal class PictureSettingsParser
	{
		internal PictureSettingsParser()
		{
		}
	}
}
