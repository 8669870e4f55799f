/*
 * Packs one hyperlink into a byte record: the cell area goes in the first 16 bytes, then up to
 * four strings are written back to back from offset 16.
 */
using BinaryPartRecords;
using RecordFieldCoding;

namespace App.Hyperlinks
{
    internal class HyperlinkWriter : RecordBase
    {
        internal HyperlinkWriter()
        {
            Runtime3.Bootstrap.Initialize();
            dvoIq65sW = 494;
        }

        internal void WriteHyperlink(SheetHyperlinkWriting.WrittenHyperlink link)
        {
            if (Resources2.FeatureFlags.iew(18232))
            {
                // 32 is the 16-byte area plus 4 bytes for each of the four string slots. Each
                // non-null string adds two bytes per character.
                int size = 32;
                if (link.elc != null) size += link.elc.Length * 2;
                if (link.eG3ZrPuqS.TextToDisplay != null) size += link.eG3ZrPuqS.TextToDisplay.Length * 2;
                if (link.eG3ZrPuqS.ScreenTip != null) size += link.eG3ZrPuqS.ScreenTip.Length * 2;
                if (link.yuLuQhaa2 == 2) size += link.eG3ZrPuqS.Address.Length * 2;
                aRHKwoGEL = new byte[size];
                RecordFieldCodec.gkT8AhiWT(link.eG3ZrPuqS.Area, aRHKwoGEL, 0);
                int offset = 16;
                RecordFieldCodec.dvoIq65sW(aRHKwoGEL, ref offset, link.elc);
                // The address is written only when yuLuQhaa2 is 2. Otherwise its 4-byte slot is
                // skipped and stays zero.
                if (link.yuLuQhaa2 == 2) RecordFieldCodec.dvoIq65sW(aRHKwoGEL, ref offset, link.eG3ZrPuqS.Address);
                else offset += 4;
                RecordFieldCodec.dvoIq65sW(aRHKwoGEL, ref offset, link.eG3ZrPuqS.ScreenTip);
                RecordFieldCodec.dvoIq65sW(aRHKwoGEL, ref offset, link.eG3ZrPuqS.TextToDisplay);
            }
        }
    }
}
