namespace SmartMarkerMergeModes
{
	/// <summary>
	/// How a smart marker's repeated values are merged.
	/// </summary>
	internal enum MergeMode
	{
		Normal,
		Merge,
		Repeat
	}
}
