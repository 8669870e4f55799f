/*
 * Builds a 4-byte record of type 251 for a format rule. Byte 0 holds the rule's Options and byte 1
 * stays zero. Bytes 2 and 3 stay zero until WriteValue stores a 16-bit value there.
 */
using Aspose.Cells.Charts;
using Aspose.Cells.Pivot;
using Aspose.Cells;
using System.Data;
using Aspose.Cells.Drawing;
using System;
using PivotAreaFormats;

namespace Pivot.StateWriters
{
	internal class PivotStateRecord :BiffRecordBase.BiffRecord
	{

		private PivotFormatRule rule;

		internal PivotStateRecord(PivotFormatRule f)
		{
			//Set the type of the record.
			this.SetRecordType(251);
			rule = f;
			InitRecord();
		}


        #region IWriteAvaliable Members

        internal void InitRecord()
        {
            this.SetSize((Int16)(4));
			Data = new byte[GetSize()];

			Data[0] = rule.Options;
        }

		internal void WriteValue(Int16 value)
		{
			Array.Copy(BitConverter.GetBytes(value), 0, this.Data, 2, 2);
		}

        #endregion
    }
}
