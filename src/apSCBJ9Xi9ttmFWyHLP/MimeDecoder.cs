namespace apSCBJ9Xi9ttmFWyHLP
{
	/// <summary>
	/// Decodes the body of a MIME part into a stream.
	/// </summary>
	internal class MimeDecoder
	{
	}
}
