namespace Dowy3uFi3HDZed8Unay
{
	/// <summary>
	/// A record of one extra property kept from the loaded sheet.
	/// </summary>
	internal class ExtraPropertyRecord : Biff2.BiffRecord
	{
	}
}
