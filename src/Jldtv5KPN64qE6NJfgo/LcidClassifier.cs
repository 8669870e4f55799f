namespace Jldtv5KPN64qE6NJfgo
{
	/// <summary>
	/// Sorts locale identifiers into the groups whose date formats differ.
	/// </summary>
	internal static class LcidClassifier
	{
	}
}
