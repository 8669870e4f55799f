/*
 * Serializes a worksheet's header and footer texts into one record. Each of the six texts joins
 * its three sections, and the buffer is sized for all of them. When any text is non-empty, a flag
 * byte is set and the texts are written in a fixed order, with a four-byte 0xFF marker for each
 * empty one. When all six are empty, the buffer stays all zero.
 */
using System;
using BinaryPartRecords;
using RecordFieldCoding;

namespace App.PageSetup
{
    internal class PageSetupWriter : RecordBase
    {
        internal PageSetupWriter()
        {
            Runtime3.Bootstrap.Initialize();
            dvoIq65sW = 479;
        }

        internal void WriteHeaderFooter(Aspose.Cells.PageSetup pageSetup)
        {
            if (Resources2.FeatureFlags.iew(18228)) return;
            // In C#, concatenating a null section yields an empty string, so missing sections add
            // nothing.
            string firstHeader = pageSetup.GetFirstPageHeader(0) + pageSetup.GetFirstPageHeader(1) + pageSetup.GetFirstPageHeader(2);
            string firstFooter = pageSetup.GetFirstPageFooter(0) + pageSetup.GetFirstPageFooter(1) + pageSetup.GetFirstPageFooter(2);
            string evenHeader = pageSetup.GetEvenHeader(0) + pageSetup.GetEvenHeader(1) + pageSetup.GetEvenHeader(2);
            string evenFooter = pageSetup.GetEvenFooter(0) + pageSetup.GetEvenFooter(1) + pageSetup.GetEvenFooter(2);
            string header = pageSetup.GetHeader(0) + pageSetup.GetHeader(1) + pageSetup.GetHeader(2);
            string footer = pageSetup.GetFooter(0) + pageSetup.GetFooter(1) + pageSetup.GetFooter(2);
            // The 26 bytes cover the 2-byte flag area and a 4-byte slot for each of the six texts,
            // and each character adds two more. A header "&P" with all other texts empty gives 26
            // + 2 * 2 = 30 bytes.
            int size = 26 + 2 * firstHeader.Length + 2 * firstFooter.Length + 2 * evenHeader.Length + 2 * evenFooter.Length + 2 * header.Length + 2 * footer.Length;
            aRHKwoGEL = new byte[size];
            byte flags = 0;
            if (firstHeader.Length > 0 || firstFooter.Length > 0 || evenHeader.Length > 0 || evenFooter.Length > 0 || header.Length > 0 || footer.Length > 0)
            {
                // The bits 1, 2, 4 and 8 record odd/even, first-page, scale-with-document and
                // align-with-margins, so setting all four gives 15.
                if (pageSetup.IsHFDiffOddEven) flags |= 1;
                if (pageSetup.IsHFDiffFirst) flags |= 2;
                if (pageSetup.IsHFScaleWithDoc) flags |= 4;
                if (pageSetup.IsHFAlignMargins) flags |= 8;
                aRHKwoGEL[0] = flags;
                int offset = 2;
                byte[] emptyMarker = new byte[]
                {
                    byte.MaxValue,
                    byte.MaxValue,
                    byte.MaxValue,
                    byte.MaxValue
                };
                // The write order is normal header, footer, even, then first-page, which differs
                // from the order the strings were built. Changing the order changes the record
                // layout.
                if (header.Length > 0) RecordFieldCodec.dvoIq65sW(aRHKwoGEL, ref offset, header);
                else
                {
                    // The marker fills the same four bytes a string slot reserves, so offsets stay
                    // consistent with the size computed above.
                    Array.Copy(emptyMarker, 0, aRHKwoGEL, offset, 4);
                    offset += 4;
                }
                if (footer.Length > 0) RecordFieldCodec.dvoIq65sW(aRHKwoGEL, ref offset, footer);
                else
                {
                    Array.Copy(emptyMarker, 0, aRHKwoGEL, offset, 4);
                    offset += 4;
                }
                if (evenHeader.Length > 0) RecordFieldCodec.dvoIq65sW(aRHKwoGEL, ref offset, evenHeader);
                else
                {
                    Array.Copy(emptyMarker, 0, aRHKwoGEL, offset, 4);
                    offset += 4;
                }
                if (evenFooter.Length > 0) RecordFieldCodec.dvoIq65sW(aRHKwoGEL, ref offset, evenFooter);
                else
                {
                    Array.Copy(emptyMarker, 0, aRHKwoGEL, offset, 4);
                    offset += 4;
                }
                if (firstHeader.Length > 0) RecordFieldCodec.dvoIq65sW(aRHKwoGEL, ref offset, firstHeader);
                else
                {
                    Array.Copy(emptyMarker, 0, aRHKwoGEL, offset, 4);
                    offset += 4;
                }
                if (firstFooter.Length > 0)
                {
                    RecordFieldCodec.dvoIq65sW(aRHKwoGEL, ref offset, firstFooter);
                    return;
                }
                Array.Copy(emptyMarker, 0, aRHKwoGEL, offset, 4);
                offset += 4;
            }
        }
    }
}
