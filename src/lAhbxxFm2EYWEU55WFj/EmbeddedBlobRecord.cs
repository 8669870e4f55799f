namespace lAhbxxFm2EYWEU55WFj
{
	/// <summary>
	/// A record that carries a block of bytes kept from the loaded sheet.
	/// </summary>
	internal class EmbeddedBlobRecord : Biff2.BiffRecord
	{
	}
}
