namespace Q3l1roD9F1M2adlMymM
{
	/// <summary>
	/// Reads the boundary and header lines of a MIME archive.
	/// </summary>
	internal class MimeLines
	{
	}
}
