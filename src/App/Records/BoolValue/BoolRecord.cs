/*
 * Fills a five-byte buffer from a boolean cell: cell.kind as four bytes, then one byte set to 1
 * for true and 0 for false.
 */
using System;
using CellValues;
using BinaryPartRecords;

namespace App.Records.BoolValue
{
    internal class BoolRecord : RecordBase
    {
        internal BoolRecord()
        {
            Runtime3.Bootstrap.Initialize();
            dvoIq65sW = 369;
        }

        internal void SerializeFlag(CellData cell)
        {
            aRHKwoGEL = new byte[5];
            Array.Copy(BitConverter.GetBytes(cell.kind), 0, aRHKwoGEL, 0, 4);
            // Value must be a boxed bool, or this cast throws.
            bool flag = (bool)cell.Value;
            aRHKwoGEL[4] = (flag ? ((byte)1) : ((byte)0));
        }
    }
}
