namespace Zb6qCVwWWJHr5k8wUFI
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
