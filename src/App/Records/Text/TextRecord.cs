/*
 * Writes the string from ouu8e7pcq at offset 0 into a buffer of four bytes plus two per character.
 * A null string throws when its Length is read.
 */
using RecordFieldCoding;
using BinaryPartRecords;
using NameModels;

namespace App.Records.Text
{
    internal class TextRecord : RecordBase
    {
        internal TextRecord(LinkedExternalName cell)
        {
            Runtime3.Bootstrap.Initialize();
            dvoIq65sW = 577;
            int startIndex = 0;
            string text = cell.ouu8e7pcq();
            aRHKwoGEL = new byte[text.Length * 2 + 4];
            RecordFieldCodec.dvoIq65sW(aRHKwoGEL, ref startIndex, text);
        }
    }
}
