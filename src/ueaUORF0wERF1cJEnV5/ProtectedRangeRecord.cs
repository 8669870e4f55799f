namespace ueaUORF0wERF1cJEnV5
{
	/// <summary>
	/// The record of one range that users may edit on a protected sheet.
	/// </summary>
	internal class ProtectedRangeRecord : Biff2.BiffRecord
	{
	}
}
