/*
 * Builds record 545 from an array formula. The tokens go at offset 12, and the range and a type
 * byte go in the first seven bytes. It returns without writing when
 * Resources2.FeatureFlags.iew(6524) returns true.
 */
using System;
namespace MergedAreaRecords
{
	internal class MergedAreaRecord : BiffRecordBase.BiffRecord
	{
		internal MergedAreaRecord()
		{
			Runtime3.Bootstrap.Initialize();
			this.SetRecordId(545);
		}

		internal void WriteMergedArea(ArrayFormulas.ArrayFormula formula)
		{
			if (Resources2.FeatureFlags.iew(6524))
			{
				return;
			}
			Aspose.Cells.CellArea area = formula.GetRange();
			byte[] formulaBytes = formula.GetTokens();
			this.SetRecordLength((short)(12 + formulaBytes.Length));
			// A new buffer is allocated on each call, so bytes 7 to 11 are always zero.
			this.bzz = new byte[this.GetRecordLength()];
			Array.Copy(formulaBytes, 0, this.bzz, 12, formulaBytes.Length);
			Array.Copy(BitConverter.GetBytes((ushort)area.StartRow), this.bzz, 2);
			Array.Copy(BitConverter.GetBytes((ushort)area.EndRow), 0, this.bzz, 2, 2);
			this.bzz[4] = (byte)area.StartColumn;
			this.bzz[5] = (byte)area.EndColumn;
			this.bzz[6] = 2;
		}
	}
}
