/*
 * SerializeText writes cell.kind into bytes 0–3, then the string value from offset 4 through
 * RecordFieldCodec.dvoIq65sW. The buffer is 8 bytes plus two per character, so "abc" gives 14
 * bytes.
 */
using System;
using CellValues;
using RecordFieldCoding;
using BinaryPartRecords;

namespace App.Records.TextValue
{
    internal class TextValueRecord : RecordBase
    {
        internal TextValueRecord()
        {
            Runtime3.Bootstrap.Initialize();
            dvoIq65sW = 371;
        }

        internal void SerializeText(CellData cell)
        {
            string text = (string)cell.Value;
            aRHKwoGEL = new byte[8 + text.Length * 2];
            Array.Copy(BitConverter.GetBytes(cell.kind), 0, aRHKwoGEL, 0, 4);
            int startIndex = 4;
            RecordFieldCodec.dvoIq65sW(aRHKwoGEL, ref startIndex, text);
        }
    }
}
