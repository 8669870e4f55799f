namespace PictureOutlineCaps
{
	/// <summary>
	/// The line cap that a picture fill keeps for its outline.
	/// </summary>
	internal enum LineCap2
	{
		Default
	}
}
