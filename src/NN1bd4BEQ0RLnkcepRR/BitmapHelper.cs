namespace NN1bd4BEQ0RLnkcepRR
{
	/// <summary>
	/// Finds the format and size of image data, names its file extension and saves images.
	/// </summary>
	internal static class BitmapHelper
	{
	}
}
