/*
 * Wraps a string as a record with dvoIq65sW 661, in a buffer of 4 bytes plus two per character,
 * and the codec writes the text from offset 0.
 */
using Aspose.Cells;

namespace Biff.Records.PrefixedString
{
    internal class PrefixedStringRecord : BinaryPartRecords.RecordBase
    {
        internal PrefixedStringRecord(string text)
        {
            base.dvoIq65sW = 661;
            int len = text.Length;
            aRHKwoGEL = new byte[4 + len * 2];
            int offset = 0;
            RecordFieldCoding.RecordFieldCodec.dvoIq65sW(aRHKwoGEL, ref offset, text);
        }
    }
}
