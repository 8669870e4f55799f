namespace ADCABkU41OwLu6j2jcj
{
	/// <summary>
	/// Attribute reading and canonicalization of XML text for signing and verifying signatures.
	/// </summary>
	internal static class XmlHelpers
	{
	}
}
