/*
 * SerializeConditions sizes the buffer at 12 bytes plus 16 per entry of RmDlWmivR. It writes the
 * collection's Count at offset 0, then has RecordFieldCodec.mMPl8pnSq encode RmDlWmivR from offset
 * 8.
 */
using System;
using Aspose.Cells;
using RecordFieldCoding;
using BinaryPartRecords;

namespace App.Records.ConditionCollection
{
    internal class ConditionCollectionRecord : RecordBase
    {
        internal ConditionCollectionRecord()
        {
            Runtime3.Bootstrap.Initialize();
            dvoIq65sW = 461;
        }

        internal void SerializeConditions(FormatConditionCollection conditions)
        {
            // For example, three entries give 12 + 48 = 60 bytes.
            int size = 12 + conditions.RmDlWmivR.Count * 16;
            aRHKwoGEL = new byte[size];
            Array.Copy(BitConverter.GetBytes(conditions.Count), 0, aRHKwoGEL, 0, 4);
            RecordFieldCodec.mMPl8pnSq(conditions.RmDlWmivR, aRHKwoGEL, 8);
        }
    }
}
