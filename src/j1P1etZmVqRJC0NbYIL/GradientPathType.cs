namespace j1P1etZmVqRJC0NbYIL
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
