/*
 * Builds a sheet properties payload (dvoIq65sW 147) unless FeatureFlags.iew(18196) is true. It
 * holds a fixed byte 0xC9, a flag byte, the tab colour at 3-10, eight 0xFF bytes at 11-18, then
 * the text from sheet.IxhH1MT2o() written by the codec from offset 19.
 */
using Aspose.Cells;

namespace Biff.Records.WorksheetProperties
{
    internal class WorksheetPropertiesRecord : BinaryPartRecords.RecordBase
    {
        internal WorksheetPropertiesRecord()
        {
            base.dvoIq65sW = 147;
        }

        /// <summary>
        /// Writes the tab colour in the 8-byte colour layout; a colour that is not set is written
        /// as the automatic colour, index 64.
        /// </summary>
        private void WriteTabColor(byte[] data, int offset, System.Drawing.Color color)
        {
            // For an unset colour only bytes offset, offset + 1 and offset + 7 are written and the
            // rest stay zero; a set colour goes to WriteRgbColor.
            if (color.IsEmpty)
            {
                data[offset] = 1;
                data[offset + 1] = 64;
                data[offset + 7] = 0xFF;
                return;
            }
            WriteRgbColor(data, offset, color);
        }

        internal void BuildPropertiesData(Worksheet sheet)
        {
            if (Resources2.FeatureFlags.iew(18196))
                return;
            string sheetText = sheet.IxhH1MT2o();

            // The buffer is 23 fixed bytes plus two per character of text.
            int ext147recLength = 23;
            if (sheetText != null)
                ext147recLength += sheetText.Length * 2;
            aRHKwoGEL = new byte[ext147recLength];
            // The flag byte gets 0x1 when IsPercentScale is not true and 0x4 when outlines are
            // shown.
            int flags = 0;
            if (sheet.PageSetup.IsPercentScale != true)
                flags |= 0x1;
            if (sheet.IsOutlineShown)
                flags |= 0x4;
            aRHKwoGEL[0] = 0xC9;
            aRHKwoGEL[1] = (byte)flags;
            this.WriteTabColor(aRHKwoGEL, 3, sheet.TabColor);
            for (int i = 11; i <= 18; i++)
                aRHKwoGEL[i] = 0xff;

            int c = 19;
            RecordFieldCoding.RecordFieldCodec.dvoIq65sW(aRHKwoGEL, ref c, sheetText);
        }
    }
}
