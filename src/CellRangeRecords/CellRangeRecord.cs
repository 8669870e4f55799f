/*
 * Builds record 1212 from an array formula: the first eight bytes hold its cell range and its
 * token bytes follow. WriteRange fills the buffer only when Resources2.FeatureFlags.iew(6528)
 * returns true.
 */
using System;
namespace CellRangeRecords
{
	internal class CellRangeRecord : BiffRecordBase.BiffRecord
	{
		internal CellRangeRecord()
		{
			Runtime3.Bootstrap.Initialize();
			this.SetRecordId(1212);
		}

		internal void WriteRange(ArrayFormulas.ArrayFormula formula)
		{
			if (Resources2.FeatureFlags.iew(6528))
			{
				byte[] formulaBytes = formula.GetTokens();
				this.SetRecordLength((short)(formulaBytes.Length + 8));
				this.bzz = new byte[this.GetRecordLength()];
				Aspose.Cells.CellArea area = formula.GetRange();
				Array.Copy(BitConverter.GetBytes((ushort)area.StartRow), 0, this.bzz, 0, 2);
				Array.Copy(BitConverter.GetBytes((ushort)area.EndRow), 0, this.bzz, 2, 2);
				this.bzz[4] = (byte)area.StartColumn;
				this.bzz[5] = (byte)area.EndColumn;
				// The range's cell count, truncated to one byte. For example, rows 0 to 2 and
				// columns 0 to 1 give 3 × 2 = 6.
				this.bzz[7] = (byte)((area.EndRow - area.StartRow + 1) * (area.EndColumn - area.StartColumn + 1));
				Array.Copy(formulaBytes, 0, this.bzz, 8, formulaBytes.Length);
			}
		}
	}
}
