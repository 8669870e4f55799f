/// <summary>
/// Eighteen-byte record holding the caller's axis type in byte 0, rest zero.
/// </summary>
internal class AxisRecord : BiffRecordBase.BiffRecord
{
	internal AxisRecord(byte axisType)
	{
		this.SetType(4125);
		this.SetLength(18);
		base.Data = new byte[18];
		base.Data[0] = axisType;
	}
}
