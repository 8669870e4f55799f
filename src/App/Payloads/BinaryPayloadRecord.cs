/*
 * Builds record type 0x1ab from an array formula: the formula's cell area fills the first 16 bytes
 * and the formula bytes follow from offset 0x10.
 */
using System;

namespace App.Payloads
{
	internal class BinaryPayloadRecord : BinaryPartRecords.RecordBase
	{
		// Methods
		internal BinaryPayloadRecord(ArrayFormulas.ArrayFormula excelkeyMessage)
		{
			RecordType = 0x1ab;
			// The formula length sizes the buffer, so a 20-byte formula gives a 36-byte payload.
			int length = excelkeyMessage.GetFormulaData().Length;
			Data = new byte[0x10 + length];
			RecordFieldCoding.RecordFieldCodec.WriteCellArea(excelkeyMessage.GetArea(), Data, 0);
			Array.Copy(excelkeyMessage.GetFormulaData(), 0, Data, 0x10, length);
		}
	}
}
