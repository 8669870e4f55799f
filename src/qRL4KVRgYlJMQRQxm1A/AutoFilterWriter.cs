namespace qRL4KVRgYlJMQRQxm1A
{
	/// <summary>
	/// Writes the records of a table's autofilter.
	/// </summary>
	internal static class AutoFilterWriter
	{
	}
}
