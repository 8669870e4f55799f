namespace GradientPathTypes
{
	/// <summary>
	/// Where a path gradient starts.
	/// </summary>
	internal enum GradientPathType
	{
		Center,
		TopLeft,
		BottomLeft,
		BottomRight
	}
}
