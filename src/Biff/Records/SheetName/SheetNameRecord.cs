/*
 * Builds a record with dvoIq65sW 19 that holds either a plain name or rich text with formatting
 * runs. SetSheetName leaves byte 0 at zero and writes the name from offset 1. BuildSheetNames,
 * which runs only when FeatureFlags.iew(18176) is true, sets byte 0 to 1 and writes the text. It
 * then writes a run count and one 4-byte entry per run, whose font id FindFontIndex has turned
 * into a position in the workbook's font list.
 */
using System;
using System.Text;
using Aspose.Cells;
using Aspose.Cells.Charts;
using Aspose.Cells.Drawing;
using Aspose.Cells.Rendering;
using Aspose.Cells.StructuredReferences;
using Aspose.Cells.Tables;

namespace Biff.Records.SheetName
{
    internal class SheetNameRecord : BinaryPartRecords.RecordBase
    {
        internal SheetNameRecord()
        {
            base.dvoIq65sW = 19;
        }

        internal void SetSheetName(string name)
        {
            aRHKwoGEL = new byte[5 + name.Length * 2];
            int offset = 1;
            RecordFieldCoding.RecordFieldCodec.dvoIq65sW(aRHKwoGEL, ref offset, name);
        }

        internal void BuildSheetNames(Spreadsheet.RichText.CellRichText richText, Workbook book)
        {
            if (Resources2.FeatureFlags.iew(18176))
            {
                var runData = richText.GetRunData();
                var runDataLength = runData.Length;
                // The size is 5 bytes for the marker and text header, two per character, 4 for the
                // run count and runDataLength for the runs. Run data of 8 bytes gives a count of
                // 2.
                aRHKwoGEL = new byte[5 + richText.mICNcajAJ.Length * 2 + 4 + runDataLength];
                aRHKwoGEL[0] = 1;
                int offset = 1;
                RecordFieldCoding.RecordFieldCodec.dvoIq65sW(aRHKwoGEL, ref offset, richText.mICNcajAJ);
                Array.Copy(BitConverter.GetBytes(runData.Length / 4), 0, aRHKwoGEL, offset, 4);
                offset += 4;
                for (int i = 0; i < runDataLength; i += 4)
                {
                    int position = App.CellFormatting.EnumConverters.ReadUInt16LE(runData, i);
                    int fontId = App.CellFormatting.EnumConverters.ReadUInt16LE(runData, i + 2);
                    // A font id that isn't found gives -1, which is written as 0xFFFF in the two
                    // bytes copied.
                    int fontIndex = FindFontIndex(fontId, book.Worksheets);
                    Array.Copy(BitConverter.GetBytes(position), 0, aRHKwoGEL, offset, 2);
                    offset += 2;
                    Array.Copy(BitConverter.GetBytes(fontIndex), 0, aRHKwoGEL, offset, 2);
                    offset += 2;
                }
            }
        }

        /// <summary>
        /// Searches the font list in order for the first font whose GetIndex equals fontId. It
        /// returns -1 when none matches, including when the list is empty.
        /// </summary>
        private int FindFontIndex(int fontId, Aspose.Cells.WorksheetCollection worksheets)
        {
            int i = 0;
            for (; i < worksheets.GetFonts().Count; i++)
            {
                Aspose.Cells.Font font = (Aspose.Cells.Font)worksheets.GetFonts()[i];
                if (fontId == font.GetIndex())
                    break;
            }

            if (i >= worksheets.GetFonts().Count)
                return -1;
            return i;
        }
    }
}
