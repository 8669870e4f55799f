/*
 * Builds an 18-byte payload with dvoIq65sW 573 whose only field is the validation count, written
 * as 4 bytes at offset 14; bytes 0-13 stay zero.
 */
using System;
using System.Text;
using Aspose.Cells;

namespace Biff.Records.DataValidationCount
{
    internal class DataValidationCountRecord : BinaryPartRecords.RecordBase
    {
        internal DataValidationCountRecord()
        {
            base.dvoIq65sW = 573;
        }

        internal void BuildValidationCount(ValidationCollection validations)
        {
            aRHKwoGEL = new byte[18];
            Array.Copy(BitConverter.GetBytes(validations.Count), 0, aRHKwoGEL, 14, 4);
        }
    }
}
