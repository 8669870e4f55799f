/// <summary>
/// Two-byte record holding the caller's line type in byte 0.
/// </summary>
internal class AxisLineFormatRecord : BiffRecordBase.BiffRecord
{
	internal AxisLineFormatRecord(byte lineType)
	{
		this.SetType(4129);
		this.SetLength(2);
		base.Data = new byte[2];
		base.Data[0] = lineType;
	}
}
