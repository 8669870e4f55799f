/*
 * Builds a six-byte buffer for a filter column. The field index goes in bytes 0–3. Byte 4 is a
 * flag byte: bit 0 is set when method_0 returns true, and bit 1 when method_2 returns false. Byte
 * 5 stays zero.
 */
using System;
using BinaryPartRecords;

namespace App.Records.FilterColumn
{
    internal class FilterColumnRecord : RecordBase
    {
        internal FilterColumnRecord(Aspose.Cells.FilterColumn filterColumn)
        {
            Runtime3.Bootstrap.Initialize();
            dvoIq65sW = 163;
            aRHKwoGEL = new byte[6];
            Array.Copy(BitConverter.GetBytes(filterColumn.FieldIndex), 0, aRHKwoGEL, 0, 4);
            byte b = 0;
            if (filterColumn.method_0())
            {
                b = (byte)(b | 1u);
            }
            if (!filterColumn.method_2())
            {
                b = (byte)(b | 2u);
            }
            aRHKwoGEL[4] = b;
        }
    }
}
