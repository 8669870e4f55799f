namespace VPDgX2jr9fp9RbnSLkE
{
	/// <summary>
	/// Writes a pivot cache's stored records to its stream.
	/// </summary>
	internal static class an6dICj1RSRokhcS9iP
	{
	}
}
