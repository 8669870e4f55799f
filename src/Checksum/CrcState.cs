namespace Checksum
{
	/// <summary>
	/// Lookup table, running value and byte count for a checksum; the table starts all zero.
	/// </summary>
	internal class CrcState
	{
		public uint[] table;

		public uint crc;

		public uint processedBytes;

		public CrcState()
		{
			Runtime3.Bootstrap.Initialize();
			this.table = new uint[256];
		}
	}
}
