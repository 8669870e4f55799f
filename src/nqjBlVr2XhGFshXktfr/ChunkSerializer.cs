namespace nqjBlVr2XhGFshXktfr
{
	/// <summary>
	/// Writes the records of a binary workbook part into the package.
	/// </summary>
	internal class ChunkSerializer
	{
	}
}
