/*
 * Builds a five-byte buffer: the id as four bytes in machine byte order, then 1 when enabled and 0
 * otherwise.
 */
using System;
using BinaryPartRecords;

namespace App.Records.Flag
{
    internal class FlagRecord : RecordBase
    {
        internal FlagRecord(int id, bool enabled)
        {
            Runtime3.Bootstrap.Initialize();
            dvoIq65sW = 363;
            aRHKwoGEL = new byte[5];
            Array.Copy(BitConverter.GetBytes(id), 0, aRHKwoGEL, 0, 4);
            if (enabled)
            {
                aRHKwoGEL[4] = 1;
            }
            else
            {
                aRHKwoGEL[4] = 0;
            }
        }
    }
}
