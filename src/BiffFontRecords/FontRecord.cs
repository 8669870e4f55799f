/*
 * Turns a Font into the payload of a record of type 49: height in twips, style flags, color index,
 * weight, escapement, underline code, family, charset and the name as UTF-16 text. BuildFontRecord
 * fills Data in place and returns a StyleRecordList with the text color only when no palette index
 * was found for it, otherwise null. The name, height, flags and color lookup are written only
 * while feature flag 5860 is off.
 */
using System;
using System.Text;
using Aspose.Cells;
using CellStyleRecords;

#nullable disable
namespace BiffFontRecords
{
  internal class FontRecord : BiffRecordBase.BiffRecord
  {
    internal FontRecord()
    {
      Runtime3.Bootstrap.Initialize();
      this.SetRecordType((short) 49);
    }

    /// <summary>
    /// An automatic color gives 32767 with found left true. Any other color goes to the palette
    /// lookup, which gets 32767 as an argument and sets found itself.
    /// </summary>
    private int GetColorIndex(Font font, out bool found)
    {
      found = true;
      return font.InternalColor.IsAutomatic() ? (int) short.MaxValue : font.InternalColor.GetPaletteIndex(font.Palette, 32767, out found);
    }

    [Attributes.Marker(true)]
    internal StyleRecordList BuildFontRecord(Font font, FileFormatType format)
    {
      StyleRecordList styleList = null;
      bool colorFound = false;
      int colorIndex = -1;
      if (!Resources2.FeatureFlags.IsEnabled(5860))
      {
        byte[] bytes = Encoding.Unicode.GetBytes(font.Name);
        int nameLength = font.Name.Length;
        // Sixteen fixed bytes plus two bytes per UTF-16 character, so "Arial" gives 16 + 10 = 26.
        this.SetLength((short) (16 + 2 * nameLength));
        this.Data = new byte[(int) this.GetLength()];
        // The character count fits in one byte here, and the flag byte after it goes with the
        // two-byte name encoding.
        this.Data[14] = (byte) nameLength;
        this.Data[15] = (byte) 1;
        Array.Copy((Array) bytes, 0, (Array) this.Data, 16, 2 * nameLength);
        Array.Copy((Array) BitConverter.GetBytes((short) font.GetHeightInTwips()), 0, (Array) this.Data, 0, 2);
        // Bit 1 is bold, bit 2 is italic and bit 8 is strikeout, so a bold italic font stores 3.
        short flags = 0;
        if (font.IsBold)
          flags |= (short) 1;
        if (font.IsItalic)
          flags |= (short) 2;
        if (font.IsStrikeout)
          flags |= (short) 8;
        Array.Copy((Array) BitConverter.GetBytes(flags), 0, (Array) this.Data, 2, 2);
        colorFound = true;
        // This call overwrites the true set just above, so colorFound ends up as the lookup's
        // result.
        colorIndex = this.GetColorIndex(font, out colorFound);
      }
      // colorIndex stays -1 only when the flag branch was skipped. In that case bytes 4 and 5 get
      // 0xFF and 0x7F, which is 32767 little-endian, the same value used for automatic colors.
      if (colorIndex != -1)
        Array.Copy((Array) BitConverter.GetBytes((ushort) colorIndex), 0, (Array) this.Data, 4, 2);
      else
      {
        this.Data[4] = (byte) byte.MaxValue;
        this.Data[5] = (byte) 127;
      }
      // This is also reached when the flag branch was skipped, since colorFound then keeps its
      // initial false.
      if (!colorFound)
      {
        styleList = new StyleRecordList();
        styleList.AddValue(StyleExtensionProperties.ExtensionPropertyType.TextColor, font.InternalColor);
      }
      Array.Copy((Array) BitConverter.GetBytes((short) font.GetWeight()), 0, (Array) this.Data, 6, 2);
      Array.Copy((Array) BitConverter.GetBytes((short) font.GetEscapement()), 0, (Array) this.Data, 8, 2);
      // Any underline type not listed leaves byte 10 at the zero it got when the array was
      // allocated.
      switch (font.Underline)
      {
        case FontUnderlineType.Single:
          this.Data[10] = (byte) 1;
          break;
        case FontUnderlineType.Double:
          this.Data[10] = (byte) 2;
          break;
        case FontUnderlineType.Accounting:
          this.Data[10] = (byte) 33;
          break;
        case FontUnderlineType.DoubleAccounting:
          this.Data[10] = (byte) 34;
          break;
      }
      this.Data[11] = font.GetFamily();
      this.Data[12] = font.GetCharset();
      this.Data[13] = (byte) 0;
      return styleList;
    }
  }
}
