namespace ValidationHost
{
	/// <summary>
	/// How a validation's drop-down list is shown.
	/// </summary>
	internal enum ValidationFlag
	{
		Hide,
		Show,
		Off
	}
}
