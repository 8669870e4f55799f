/*
 * Wraps text as a record with dvoIq65sW 355, sized at 4 bytes plus two per character and filled by
 * the codec from offset 0.
 */
using Aspose.Cells;

namespace Biff.Records.Text
{
    internal class TextRecord : BinaryPartRecords.RecordBase
    {
        internal TextRecord(string text)
        {
            base.dvoIq65sW = 355;
            aRHKwoGEL = new byte[text.Length * 2 + 4];
            int offset = 0;
            RecordFieldCoding.RecordFieldCodec.dvoIq65sW(aRHKwoGEL, ref offset, text);
        }
    }
}
