/*
 * Builds the 18-byte body of record 0x1b2 for a collection of validations: a preset header, the
 * value from the collection's method_6 at offset 10 and the number of counted validations at
 * offset 14. WriteDataValidations returns false when that number is zero.
 */
using System;
using System.Text;
using Aspose.Cells;

namespace Biff.ValidationRecords
{
    internal class DataValidationListRecord : BiffRecordBase.BiffRecord
    {
        internal DataValidationListRecord() : base()
        {
            //VALIDATION Records
            Runtime3.Bootstrap.Initialize();
            SetRecordId(0x1b2);//DVAL Record.

            SetRecordLength((short)18);

            bzz = new byte[18];

            bzz[0] = 0x04;

            for(int i = 10; i < 14; i++)
                bzz[i] = 255;
        }

        internal bool hk9Nbaptb(ValidationCollection validations)
        {
            return WriteDataValidations(validations);
        }

        internal bool WriteDataValidations(ValidationCollection validations)
        {
            int num = 0;
            for(int i = 0; i < validations.Count; i++)
            {
                Validation val = validations[i];

                // A validation is skipped when method_0 is true, and otherwise counts once if any
                // entry in its AreaList is a CellArea, however many such entries it has.
                if(val.method_0())
                    continue;

                for(int j = 0; j < val.AreaList.Count; j++)
                {
                    object oo = val.AreaList[j];

                    if(oo is CellArea)
                    {
                        ++num;
                        break;
                    }
                }
            }

            System.Array.Copy(BitConverter.GetBytes(validations.method_6()), 0, bzz, 10, 4);

            // The value at offset 10 is already written when this returns false, and offset 14
            // then stays zero.
            if(num == 0)
                return false;

            System.Array.Copy(BitConverter.GetBytes(num), 0, bzz, 14, 4);

            return true;
        }
    }
}
