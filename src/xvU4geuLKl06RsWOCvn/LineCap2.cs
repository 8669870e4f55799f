namespace xvU4geuLKl06RsWOCvn
{
	/// <summary>
	/// The line cap that a picture fill keeps for its outline.
	/// </summary>
	internal enum LineCap2
	{
		Default
	}
}
