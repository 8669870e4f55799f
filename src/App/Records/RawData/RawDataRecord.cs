/*
 * Copies the byte array from method_12 of the linked external name into a new buffer of the same
 * length. When method_12 returns null, the buffer is empty instead.
 */
using System;
using BinaryPartRecords;
using NameModels;

namespace App.Records.RawData
{
    internal class RawDataRecord : RecordBase
    {
        internal RawDataRecord(LinkedExternalName cell)
        {
            Runtime3.Bootstrap.Initialize();
            dvoIq65sW = 585;
            if (cell.method_12() != null)
            {
                int length = cell.method_12().Length;
                aRHKwoGEL = new byte[length];
                Array.Copy(cell.method_12(), 0, aRHKwoGEL, 0, length);
            }
            else
            {
                aRHKwoGEL = new byte[0];
            }
        }
    }
}
