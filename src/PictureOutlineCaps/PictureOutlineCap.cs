namespace PictureOutlineCaps
{
	/// <summary>
	/// The line cap that a picture fill keeps for its outline.
	/// </summary>
	internal enum PictureOutlineCap
	{
		Default
	}
}
