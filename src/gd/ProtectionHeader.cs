namespace gd
{
	/// <summary>
	/// The protection header that a key schedule pairs with its running checksum.
	/// </summary>
	internal class ProtectionHeader
	{
	}
}
