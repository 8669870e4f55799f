namespace Crypto
{
	/// <summary>
	/// Holds a protection header paired with its running checksum state.
	/// </summary>
	internal class KeySchedule
	{
		public gd.ProtectionHeader Header;

		public Checksum.CrcState Crc;

		public KeySchedule()
		{
			Runtime3.Bootstrap.Initialize();
			this.Header = new gd.ProtectionHeader();
			this.Crc = new Checksum.CrcState();
		}
	}
}
