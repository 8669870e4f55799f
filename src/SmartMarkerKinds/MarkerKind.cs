namespace SmartMarkerKinds
{
	/// <summary>
	/// The kind of a smart marker.
	/// </summary>
	internal enum MarkerKind
	{
		None,
		DynamicFormula,
		Field,
		Formula
	}
}
