namespace Fqmw8a5l2GcDkN5QdcT
{
	/// <summary>
	/// Reads and writes the strings and cell areas of binary records in byte arrays.
	/// </summary>
	internal static class RecordWriter2
	{
	}
}
