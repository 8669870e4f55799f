/*
 * Builds a two-byte record holding the font index cut to 16 bits.
 */
using System;

internal class FontIndexRecord : BiffRecordBase.BiffRecord
{
	internal FontIndexRecord(int fontIndex)
	{
		this.SetType(4134);
		this.SetLength(2);
		base.Data = new byte[2];
		Array.Copy(BitConverter.GetBytes((ushort)fontIndex), base.Data, 2);
	}
}
