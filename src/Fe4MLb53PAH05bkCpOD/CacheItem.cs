namespace Fe4MLb53PAH05bkCpOD
{
	/// <summary>
	/// A shared item of a pivot cache field: a value of one type, or a range of a grouped field.
	/// </summary>
	internal class CacheItem
	{
	}
}
