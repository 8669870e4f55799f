/*
 * SerializeNumber fills twelve bytes: cell.kind in bytes 0–3 and the value as an eight-byte double
 * in bytes 4–11. Value must be a boxed double, or the unboxing cast throws.
 */
using System;
using CellValues;
using BinaryPartRecords;

namespace App.Records.RangeValue
{
    internal class RangeValueRecord : RecordBase
    {
        internal RangeValueRecord()
        {
            Runtime3.Bootstrap.Initialize();
            dvoIq65sW = 368;
        }

        internal void SerializeNumber(CellData cell)
        {
            aRHKwoGEL = new byte[12];
            Array.Copy(BitConverter.GetBytes(cell.kind), 0, aRHKwoGEL, 0, 4);
            Array.Copy(BitConverter.GetBytes((double)cell.Value), 0, aRHKwoGEL, 4, 8);
        }
    }
}
