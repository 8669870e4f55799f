namespace App.Collections
{
	/// <summary>
	/// The keys of the values that a key-value list keeps.
	/// </summary>
	internal enum AlphaChannel
	{
		Alpha,
		BeginArrowheadLength,
		BeginArrowheadStyle,
		BeginArrowheadWidth,
		CapType,
		CompoundType,
		DashType,
		EndArrowheadLength,
		EndArrowheadStyle,
		EndArrowheadWidth,
		JoinType,
		Transparency
	}
}
