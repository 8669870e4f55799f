namespace rbmIdUwiOR9ZikyNbfI
{
	/// <summary>
	/// One smart marker of a template sheet.
	/// </summary>
	internal class SmartMarker
	{
	}
}
