/*
 * Parses worksheet records from a binary spreadsheet stream into table objects, cell style
 * settings, page header and footer text, and custom properties. ReadRecords drives a loop over
 * consecutive records with id 2162 and hands each one to ReadListObject2. ReadListObject2 first
 * merges any following records with id 2165 through ReadContinuedData, then decodes areas, source
 * kind and columns. The readers share the instance fields recordId, recordData, recordLength,
 * headerBuffer and currentSheet, and ReadRecords and ReadContinuedData step back two bytes after
 * peeking at an id so the next reader starts on a record header. ReadXfStyle and ReadBiffString
 * are static helpers that take a byte array and an offset and report where parsing ended, so
 * callers can chain them.
 */
using System;
using System.IO;
using System.Text;
using Aspose.Cells;
using Aspose.Cells.Tables;
using Attributes;
using NumberFormatRecords;
using EnumHolders;
using ErrorValues;
using Streams;

namespace Spreadsheet.Import
{
   internal partial class SheetRecordReader
   {
      /// <summary>
      /// Decodes one table record together with its continuations. It creates a ListObject for
      /// currentSheet.ListObjects and passes it to nCWgOF89p before any field is parsed, so that
      /// step happens even when the bytes end up stored raw.
      /// </summary>
      private void ReadListObject2(MemoryReader reader)
      {
         // recordData is replaced by the merged bytes, so every offset below indexes the joined
         // data rather than the first record alone.
         recordData = this.ReadContinuedData(reader);
         ListObject listObject = new ListObject(this.currentSheet.ListObjects);
         this.currentSheet.ListObjects.nCWgOF89p(listObject);
         // Only records whose byte 12 equals 5 are decoded; any other value leaves the whole byte
         // array in ces unparsed.
         if (recordData[12] != 5)
         {
            listObject.ces = recordData;
         }
         else
         {
            // The area count is a ushort at byte 19, and the areas start at byte 27, eight bytes
            // each, so with two areas the source-kind byte is read at 27 + 16 = 43.
            int areaCount = BitConverter.ToUInt16(recordData, 19);
            Convert.ToInt32(BitConverter.ToInt32(recordData, 21));
            int offset = 27;
            global::System.Collections.ArrayList areas = new global::System.Collections.ArrayList();
            int index;
            for (index = 0; index < areaCount; index++)
            {
               CellArea area = default(CellArea);
               // Each area holds four ushorts in the order start row, end row, start column, end
               // column.
               area.StartRow = BitConverter.ToUInt16(recordData, offset);
               area.EndRow = BitConverter.ToUInt16(recordData, offset + 2);
               area.StartColumn = BitConverter.ToUInt16(recordData, offset + 4);
               area.EndColumn = BitConverter.ToUInt16(recordData, offset + 6);
               offset += 8;
               areas.Add(area);
            }
            // Only the first area sets the table bounds; later areas are read just so offset moves
            // past them.
            CellArea firstArea = (CellArea)areas[0];
            listObject.KajZ6me8u(firstArea.StartRow);
            listObject.RinRDDIue(firstArea.EndRow);
            listObject.I6OuiW0yj(firstArea.StartColumn);
            listObject.AOL92bmbO(firstArea.EndColumn);
            // The byte right after the areas picks the source kind; values outside 0 to 3 fall
            // back to Worksheet, as 0 does.
            switch (recordData[offset])
            {
               case 0:
               {
                  listObject.SetSourceKind(SourceKind.Worksheet);
                  break;
               }
               case 1:
               {
                  listObject.SetSourceKind(SourceKind.SharePoint);
                  break;
               }
               case 2:
               {
                  listObject.SetSourceKind(SourceKind.Xml);
                  break;
               }
               case 3:
               {
                  listObject.SetSourceKind(SourceKind.QueryTable);
                  break;
               }
               default:
               {
                  listObject.SetSourceKind(SourceKind.Worksheet);
                  break;
               }
            }
            // A table fed from anything other than a worksheet keeps the full byte array in ces,
            // and no columns are created for it.
            if (listObject.GetSourceKind() != SourceKind.Worksheet)
            {
               listObject.ces = recordData;
            }
            else
            {
               // The worksheet header fields sit at fixed distances from the source-kind byte: id
               // at +4, flags at +28, stream cache position, size and length at +32, +36 and +40,
               // edit mode at +44, and a 16-byte hash at +48.
               listObject.SetId(BitConverter.ToInt32(recordData, offset + 4));
               listObject.SetFlags(BitConverter.ToUInt32(recordData, offset + 28));
               // Bit 1 of the flags (value 2) ties the table's AutoFilter range to the table's own
               // area reference.
               if ((listObject.GetFlags() & 2u) != 0u)
               {
                  listObject.AutoFilter.Range = listObject.GetAreaReference();
               }
               listObject.SetStreamCachePosition(BitConverter.ToInt32(recordData, offset + 32));
               listObject.SetStreamCacheSize(BitConverter.ToInt32(recordData, offset + 36));
               listObject.SetStreamCacheLength(BitConverter.ToInt32(recordData, offset + 40));
               listObject.SetListEditMode(BitConverter.ToInt32(recordData, offset + 44));
               listObject.SetHashParameter(new byte[16]);
               Array.Copy(recordData, offset + 48, listObject.GetHashParameter(), 0, 16);
               // Adding 64 bytes to the source-kind offset lands just past the 16-byte hash, where
               // the first length-prefixed string begins.
               offset += 64;
               listObject.UFMl8KZNp(ReadBiffString(recordData, ref offset));
               // The column count sits between that string and the optional strings, so these
               // reads must keep this order.
               int columnCount = BitConverter.ToUInt16(recordData, offset);
               offset += 2;
               // The two optional strings follow in a fixed order, each present only when the
               // matching check on listObject returns true; skipping one that is present would
               // shift every later column read.
               if (listObject.method_23())
               {
                  listObject.SetSharePointName(ReadBiffString(recordData, ref offset));
               }
               if (listObject.method_24())
               {
                  listObject.SetEntryId(ReadBiffString(recordData, ref offset));
               }
               // Columns are created in file order, and each column's index is its position,
               // starting at 0.
               for (int columnIndex = 0; columnIndex < columnCount; columnIndex++)
               {
                  ListColumn column = new ListColumn(listObject.ListColumns);
                  listObject.ListColumns.Add(column);
                  column.SetIndex(columnIndex);
                  // Each column starts with a 36-byte fixed header: field id, data type and XML
                  // data type as int32s at 0, 4 and 8, the totals calculation byte at 12, the
                  // first style length at 16, the column flags at 24, and the second style length
                  // at 28.
                  column.FieldId = BitConverter.ToInt32(recordData, offset);
                  column.DataType = BitConverter.ToInt32(recordData, offset + 4);
                  column.XmlDataType = BitConverter.ToInt32(recordData, offset + 8);
                  column.qsO84013m((TotalsCalculation)recordData[offset + 12]);
                  int firstStyleLength = BitConverter.ToInt32(recordData, offset + 16);
                  Convert.ToInt32(BitConverter.ToInt32(recordData, offset + 20));
                  uint columnFlags = BitConverter.ToUInt32(recordData, offset + 24);
                  column.MRake5G1l = columnFlags;
                  int secondStyleLength = BitConverter.ToInt32(recordData, offset + 28);
                  Convert.ToInt32(BitConverter.ToInt32(recordData, offset + 32));
                  offset += 36;
                  // After the header comes a length-prefixed string for RVdZsGCj1, then the
                  // caption, which is absent when the table is a single cell.
                  column.RVdZsGCj1(ReadBiffString(recordData, ref offset));
                  if (!listObject.IsSingleCell())
                  {
                     column.SetCaption(ReadBiffString(recordData, ref offset));
                  }
                  // A style block follows only when its length is positive, totals style first,
                  // then insert-row style; ReadStyleBlock returns the offset after the block.
                  if (firstStyleLength > 0)
                  {
                     offset = ReadStyleBlock(offset, column.GetTotalsStyle(), firstStyleLength);
                  }
                  if (secondStyleLength > 0)
                  {
                     offset = ReadStyleBlock(offset, column.GetInsertRowStyle(), secondStyleLength);
                  }
                  // Flag bit 0 marks a block whose int32 length excludes six bytes, so a length of
                  // 10 moves offset by 16.
                  if ((columnFlags & 1u) != 0u)
                  {
                     int length = BitConverter.ToInt32(recordData, offset);
                     offset += 6 + length;
                  }
                  // Flag bit 2 marks a block with a ushort length prefix, which is skipped
                  // together with its payload.
                  if ((columnFlags & 4u) != 0u)
                  {
                     int length = BitConverter.ToUInt16(recordData, offset);
                     offset += 2 + length;
                  }
                  // Flag bits 3 and 7 (values 8 and 128) each keep their block with its ushort
                  // length prefix included, so a length of 5 copies and skips 7 bytes.
                  if ((columnFlags & 8u) != 0u)
                  {
                     int length = BitConverter.ToUInt16(recordData, offset);
                     column.KEHb4f35h = new byte[length + 2];
                     Array.Copy(recordData, offset, column.KEHb4f35h, 0, length + 2);
                     offset += length + 2;
                  }
                  if ((columnFlags & 128u) != 0u)
                  {
                     int length = BitConverter.ToUInt16(recordData, offset);
                     column.B4rsHC2m0 = new byte[length + 2];
                     Array.Copy(recordData, offset, column.B4rsHC2m0, 0, length + 2);
                     offset += length + 2;
                  }
                  // Flag bit 10 (value 1024) adds a length-prefixed totals row label.
                  if ((columnFlags & 1024u) != 0u)
                  {
                     column.SetTotalsRowLabel(ReadBiffString(recordData, ref offset));
                  }
                  if (recordData[12] == 1)
                  {
                     BitConverter.ToInt32(recordData, offset);
                     offset += 4;
                     BitConverter.ToInt32(recordData, offset);
                     offset += 4;
                     BitConverter.ToUInt32(recordData, offset);
                     offset += 4;
                     uint valueFlags = BitConverter.ToUInt32(recordData, offset);
                     offset += 4;
                     if ((valueFlags & 16u) != 0u)
                     {
                        switch (column.DataType)
                        {
                           case 1:
                           case 11:
                           case 8:
                           {
                              int textLength = BitConverter.ToUInt16(recordData, offset);
                              offset += 2;
                              if (recordData[offset] == 0)
                              {
                                 offset += textLength + 1;
                              }
                              else
                              {
                                 offset += textLength * 2 + 1;
                              }
                              break;
                           }
                           case 3:
                           {
                              offset += 4;
                              break;
                           }
                           case 2:
                           case 6:
                           {
                              offset += 8;
                              break;
                           }
                           case 4:
                           {
                              offset += 8;
                              break;
                           }
                        }
                     }
                     if ((valueFlags & 64u) != 0u)
                     {
                        int length = BitConverter.ToUInt16(recordData, offset);
                        offset += 2 + length;
                     }
                     offset += 4;
                  }
               }
            }
         }
      }

      /// <summary>
      /// Reads consecutive records with id 2162 and parses each one as a table; the loop stops at
      /// the first record with any other id.
      /// </summary>
      private void ReadRecords(MemoryReader reader)
      {
         while (true)
         {
            recordId = reader.ReadUInt16(headerBuffer);
            if (recordId != 2162)
            {
               break;
            }
            // ReadListObject2 consumes its own continuation records and rewinds before the next
            // header, so each loop pass starts on a fresh record id.
            this.ReadListObject2(reader);
         }
         // Steps back over the two id bytes that ended the loop, leaving the stream at that
         // record's header for the next reader.
         reader.SeekFromCurrent(-2);
      }

      /// <summary>
      /// Applies one packed style record from data, starting at offset, to style, and returns the
      /// offset after everything it consumed. A 32-bit flags word and a 16-bit word come first.
      /// Bits 25 to 30 of flags say which blocks follow, in the fixed order number format, font,
      /// alignment, borders, fill, protection. Within a block, a clear low flag bit means the
      /// matching property is applied. A zero flags word consumes only the six header bytes.
      /// </summary>
      internal static int ReadXfStyle(byte[] data, int offset, Style style)
      {
         global::Aspose.Cells.WorksheetCollection worksheets = style.GetWorksheets();
         uint flags = BitConverter.ToUInt32(data, offset);
         offset += 4;
         ushort extraFlags = BitConverter.ToUInt16(data, offset);
         // Bit 0 of the first byte of the 16-bit word tells whether the number format comes as a
         // string instead of an index.
         bool hasFormatString = (data[offset] & 1) > 0;
         offset += 2;
         if (flags == 0u)
         {
            return offset;
         }
         if ((flags & 33554432u) != 0u)
         {
            if (!hasFormatString)
            {
               // The index is the second byte of a two-byte field. The format records are searched
               // for one whose Flags() equals it, and that record's text becomes style.Custom if
               // it is non-empty. atv receives the index whether or not a record matched.
               int formatIndex = data[offset + 1];
               for (int index = 0; index < worksheets.GetFormatRecords().Count; index++)
               {
                  StringRecord record = (StringRecord)worksheets.GetFormatRecords()[index];
                  if (record.Flags() == formatIndex)
                  {
                     if (record.Text() != null && !(record.Text() == ""))
                     {
                        style.Custom = record.Text();
                     }
                     break;
                  }
               }
               style.atv(formatIndex);
               offset += 2;
            }
            else
            {
               // The two-byte value ahead of the string is skipped, and ReadBiffString then reads
               // the string's own length prefix; a zero value means no string, and only these two
               // bytes are consumed.
               int length = BitConverter.ToUInt16(data, offset);
               offset += 2;
               if (length > 0)
               {
                  style.Custom = ReadBiffString(data, ref offset);
               }
            }
         }
         // The font block is 118 bytes. The int32 fields at +92, +96 and +100, and bits 1 and 7 of
         // byte +88, act as masks: a zero means the matching font setting is applied.
         if ((flags & 67108864u) != 0u)
         {
            bool applyEscapement = Convert.ToInt32(BitConverter.ToInt32(data, offset + 92)) == 0;
            bool applyUnderline = Convert.ToInt32(BitConverter.ToInt32(data, offset + 96)) == 0;
            bool applyWeight = Convert.ToInt32(BitConverter.ToInt32(data, offset + 100)) == 0;
            bool applyItalic = (data[offset + 88] & 2) == 0;
            bool applyStrikeout = (data[offset + 88] & 128) == 0;
            // The size is an int32 at +64. A value of -1 leaves the size unchanged; otherwise it
            // is divided by 20 with integer division, so 230 gives 11.
            int value = Convert.ToInt32(BitConverter.ToInt32(data, offset + 64));
            if (value != -1)
            {
               style.Font.Size = (short)(value / 20);
            }
            if (applyItalic)
            {
               // Italic and strikeout both come from byte +68, in bits 1 and 7, and weight is the
               // ushort at +72.
               style.Font.IsItalic = (data[offset + 68] & 2) != 0;
            }
            if (applyWeight)
            {
               style.Font.SetWeight(BitConverter.ToUInt16(data, offset + 72));
            }
            if (applyStrikeout)
            {
               style.Font.IsStrikeout = (data[offset + 68] & 128) != 0;
            }
            if (applyEscapement)
            {
               // An escapement of 1 sets superscript and 2 sets subscript; any other value leaves
               // both alone.
               switch (BitConverter.ToInt16(data, offset + 74))
               {
                  case 1:
                  {
                     style.Font.IsSuperscript = true;
                     break;
                  }
                  case 2:
                  {
                     style.Font.IsSubscript = true;
                     break;
                  }
               }
            }
            if (applyUnderline)
            {
               // Underline codes 0, 1, 2, 33 and 34 map to none, single, double, accounting and
               // double accounting; other codes leave the underline as it was.
               switch (BitConverter.ToInt16(data, offset + 76))
               {
                  case 33:
                  {
                     style.Font.Underline = FontUnderlineType.Accounting;
                     break;
                  }
                  case 34:
                  {
                     style.Font.Underline = FontUnderlineType.DoubleAccounting;
                     break;
                  }
                  case 0:
                  {
                     style.Font.Underline = FontUnderlineType.None;
                     break;
                  }
                  case 1:
                  {
                     style.Font.Underline = FontUnderlineType.Single;
                     break;
                  }
                  case 2:
                  {
                     style.Font.Underline = FontUnderlineType.Double;
                     break;
                  }
               }
            }
            // The color code at +80 is looked up in the workbook palette unless it is -1.
            value = Convert.ToInt32(BitConverter.ToInt32(data, offset + 80));
            if (value != -1)
            {
               style.Font.Color = worksheets.GetPalette().GetColorByCode(value);
            }
            offset += 118;
         }
         // The alignment block is 8 bytes. Byte 0 holds horizontal alignment in bits 0-2, vertical
         // in bits 4-6 and wrapping in bit 7, so 146 gives horizontal 2, vertical 1 and wrapping
         // on. Each setting applies only when its flag bit (0-3, 5 or 6) is clear.
         if ((flags & 134217728u) != 0u)
         {
            if ((flags & 1u) == 0u)
            {
               style.HorizontalAlignment = AlignmentConverter.cbt(data[offset] & 7, false);
            }
            if ((flags & 2u) == 0u)
            {
               style.VerticalAlignment = AlignmentConverter.cbt((data[offset] & 112) >> 4, true);
            }
            if ((flags & 4u) == 0u)
            {
               style.IsTextWrapped = (data[offset] & 128) != 0;
            }
            if ((flags & 8u) == 0u)
            {
               style.RotationAngle = data[offset + 1];
            }
            // The indent is the low nibble of byte +2 unless byte +4 holds anything other than
            // 255, in which case that byte wins; with byte +4 equal to 12, the level is 12
            // whatever the nibble says.
            if ((flags & 32u) == 0u)
            {
               int indent = data[offset + 2] & 15;
               int extendedIndent = data[offset + 4];
               if (extendedIndent != 255)
               {
                  style.IndentLevel = extendedIndent;
               }
               else
               {
                  style.IndentLevel = indent;
               }
            }
            if ((flags & 64u) == 0u)
            {
               style.ShrinkToFit = (data[offset + 2] & 16) != 0;
            }
            // Text direction is read only when the top flag bit is set, from bits 6-7 of byte +2;
            // the value 3 falls back to Context, like 0.
            if ((flags & 2147483648u) != 0u)
            {
               switch ((data[offset + 2] & 192) >> 6)
               {
                  case 0:
                  {
                     style.TextDirection = TextDirectionType.Context;
                     break;
                  }
                  case 1:
                  {
                     style.TextDirection = TextDirectionType.LeftToRight;
                     break;
                  }
                  case 2:
                  {
                     style.TextDirection = TextDirectionType.RightToLeft;
                     break;
                  }
                  default:
                  {
                     style.TextDirection = TextDirectionType.Context;
                     break;
                  }
               }
            }
            offset += 8;
         }
         // The border block is 8 bytes. A ushort holds four line-style nibbles (left, right, top,
         // bottom, from low to high). The ushort at +2 holds left and right colors in bits 0-6 and
         // 7-13 and diagonal presence in bits 14 and 15. The uint32 at +4 holds top and bottom
         // colors in bits 0-6 and 7-13, diagonal color in bits 14-20 and diagonal style in bits
         // 21-24. With line styles 0x2101, left and top get style 1, right gets 0 and bottom gets
         // 2.
         if ((flags & 268435456u) != 0u)
         {
            // Bit 2 of the 16-bit word after flags sets Borders.AiHoroWuP.
            if ((extraFlags & 4) != 0)
            {
               style.Borders.AiHoroWuP = true;
            }
            ushort lineStyles = BitConverter.ToUInt16(data, offset);
            uint colorBits = BitConverter.ToUInt16(data, offset + 2);
            int colorIndex = 0;
            bool hasDiagonalDown = false;
            bool hasDiagonalUp = false;
            if ((flags & 1024u) == 0u)
            {
               style.Borders[global::Aspose.Cells.BorderType.LeftBorder].LineStyle = (CellBorderType)(lineStyles & 15);
               colorIndex = (int)(colorBits & 127u);
               style.Borders[global::Aspose.Cells.BorderType.LeftBorder].Color = worksheets.GetPalette().GetColorByCode(colorIndex);
            }
            if ((flags & 2048u) == 0u)
            {
               style.Borders[global::Aspose.Cells.BorderType.RightBorder].LineStyle = (CellBorderType)((lineStyles & 240) >> 4);
               colorIndex = (int)((colorBits & 16256u) >> 7);
               style.Borders[global::Aspose.Cells.BorderType.RightBorder].Color = worksheets.GetPalette().GetColorByCode(colorIndex);
            }
            // Diagonal presence is taken from the first color word before colorBits is replaced by
            // the 32-bit word at +4.
            hasDiagonalDown = (colorBits & 16384u) != 0u;
            hasDiagonalUp = (colorBits & 32768u) != 0u;
            colorBits = BitConverter.ToUInt32(data, offset + 4);
            if ((flags & 4096u) == 0u)
            {
               style.Borders[global::Aspose.Cells.BorderType.TopBorder].LineStyle = (CellBorderType)((lineStyles & 3840) >> 8);
               colorIndex = (int)(colorBits & 127u);
               style.Borders[global::Aspose.Cells.BorderType.TopBorder].Color = worksheets.GetPalette().GetColorByCode(colorIndex);
            }
            if ((flags & 8192u) == 0u)
            {
               style.Borders[global::Aspose.Cells.BorderType.BottomBorder].LineStyle = (CellBorderType)((lineStyles & 61440) >> 12);
               colorIndex = (int)((colorBits & 16256u) >> 7);
               style.Borders[global::Aspose.Cells.BorderType.BottomBorder].Color = worksheets.GetPalette().GetColorByCode(colorIndex);
            }
            // Both diagonals share the same style and color bits. A diagonal is set only when its
            // presence bit is on and its flag bit (14 or 15) is clear.
            if ((flags & 16384u) == 0u)
            {
               if (hasDiagonalDown)
               {
                  style.Borders[global::Aspose.Cells.BorderType.DiagonalDown].LineStyle = (CellBorderType)((colorBits & 31457280u) >> 21);
                  colorIndex = (int)((colorBits & 2080768u) >> 14);
                  style.Borders[global::Aspose.Cells.BorderType.DiagonalDown].Color = worksheets.GetPalette().GetColorByCode(colorIndex);
               }
            }
            if ((flags & 32768u) == 0u)
            {
               if (hasDiagonalUp)
               {
                  style.Borders[global::Aspose.Cells.BorderType.DiagonalUp].LineStyle = (CellBorderType)((colorBits & 31457280u) >> 21);
                  colorIndex = (int)((colorBits & 2080768u) >> 14);
                  style.Borders[global::Aspose.Cells.BorderType.DiagonalUp].Color = worksheets.GetPalette().GetColorByCode(colorIndex);
               }
            }
            offset += 8;
         }
         // The fill block is 4 bytes: the pattern is byte +1 shifted right by 2, the foreground
         // color is the low 7 bits of byte +2, and the background color is bits 7-13 of the ushort
         // at +2.
         if ((flags & 536870912u) != 0u)
         {
            if ((flags & 65536u) == 0u)
            {
               style.Pattern = (BackgroundType)(data[offset + 1] >> 2);
            }
            int colorIndex = 0;
            if ((flags & 131072u) == 0u)
            {
               colorIndex = data[offset + 2] & 127;
               style.ForegroundColor = worksheets.GetPalette().GetColorByCode(colorIndex);
            }
            if ((flags & 262144u) == 0u)
            {
               colorIndex = (BitConverter.ToUInt16(data, offset + 2) & 16256) >> 7;
               style.BackgroundColor = worksheets.GetPalette().GetColorByCode(colorIndex);
            }
            offset += 4;
         }
         // The protection block is 2 bytes. Bit 0 of its first byte locks the cell and bit 1 hides
         // formulas, each applied only when flag bit 8 or 9 is clear.
         if ((flags & 1073741824u) != 0u)
         {
            if ((flags & 256u) == 0u)
            {
               style.IsLocked = (data[offset] & 1) != 0;
            }
            if ((flags & 512u) == 0u)
            {
               style.IsFormulaHidden = (data[offset] & 2) != 0;
            }
            offset += 2;
         }
         return offset;
      }

      /// <summary>
      /// Reads a string stored as a ushort character count, a one-byte encoding flag and the
      /// characters, and moves offset past it. Flag 0 means one byte per character, read as ASCII;
      /// any other value means UTF-16 little-endian at two bytes each. A count of 5 advances offset
      /// by 8 in the first case and by 13 in the second.
      /// </summary>
      [MarkerAttribute(true)]
      private static string ReadBiffString(byte[] data, ref int offset)
      {
         int length = BitConverter.ToUInt16(data, offset);
         string text = null;
         if (data[offset + 2] == 0)
         {
            text = Encoding.ASCII.GetString(data, offset + 3, length);
            offset += 3 + length;
         }
         else
         {
            text = Encoding.Unicode.GetString(data, offset + 3, length * 2);
            offset += 3 + length * 2;
         }
         return text;
      }

      /// <summary>
      /// Returns the current record's data joined with the data of every directly following record
      /// whose id is 2165, then rewinds two bytes so the first non-matching id can be read again.
      /// Each continuation's first 12 bytes are dropped, so a 100-byte record followed by a 40-byte
      /// continuation gives 128 bytes.
      /// </summary>
      private byte[] ReadContinuedData(MemoryReader reader)
      {
         this.ReadRecordData(reader);
         byte[] result = this.recordData;
         while (true)
         {
            // recordId is overwritten here, so after return it holds the id of the record that
            // ended the loop.
            this.recordId = reader.ReadUInt16(this.headerBuffer);
            if (this.recordId != 2165)
            {
               break;
            }
            this.ReadRecordData(reader);
            byte[] merged = new byte[result.Length + this.recordLength - 12];
            Array.Copy(result, 0, merged, 0, result.Length);
            Array.Copy(this.recordData, 12, merged, result.Length, this.recordLength - 12);
            result = merged;
         }
         reader.SeekFromCurrent(-2);
         return result;
      }

      /// <summary>
      /// Reads one header and footer record into pageSetup. The data starts at byte 12. When the
      /// record is longer than 28 bytes, the next 16 bytes are compared with identifier, or with
      /// zeros when identifier is null, and they are skipped only on a full match; otherwise
      /// parsing stays at byte 12.
      /// </summary>
      private void ReadPageHeaderFooter(PageSetup pageSetup, MemoryReader reader, byte[] identifier)
      {
         this.ReadRecordData(reader);
         int offset = 12;
         if (12 + 16 < this.recordLength)
         {
            bool matches = true;
            if (identifier == null)
            {
               for (int i = 0; i < 16; i++)
               {
                  if (this.recordData[offset + i] != 0)
                  {
                     matches = false;
                     break;
                  }
               }
            }
            else
            {
               for (int j = 0; j < 16; j++)
               {
                  if (this.recordData[offset + j] != identifier[j])
                  {
                     matches = false;
                     break;
                  }
               }
            }
            if (matches)
            {
               offset += 16;
            }
         }
         // One byte goes to method_22 and offset moves by 2. Four ushort lengths follow, and a
         // nonzero length means the matching string is present.
         pageSetup.method_22(this.recordData[offset]);
         offset += 2;
         int firstTextLength = BitConverter.ToUInt16(this.recordData, offset);
         int secondTextLength = BitConverter.ToUInt16(this.recordData, offset + 2);
         int thirdTextLength = BitConverter.ToUInt16(this.recordData, offset + 4);
         int fourthTextLength = BitConverter.ToUInt16(this.recordData, offset + 6);
         offset += 8;
         // Each present string repeats its ushort length, then has a flag byte: 0 for one byte per
         // character, anything else for UTF-16. A length of 4 with flag 1 moves offset by 2 + 1 +
         // 8 = 11.
         if (firstTextLength != 0)
         {
            firstTextLength = BitConverter.ToUInt16(this.recordData, offset);
            offset += 2;
            string text;
            if (this.recordData[offset] == 0)
            {
               text = Encoding.ASCII.GetString(this.recordData, offset + 1, firstTextLength);
               offset += 1 + firstTextLength;
            }
            else
            {
               text = Encoding.Unicode.GetString(this.recordData, offset + 1, firstTextLength * 2);
               offset += 1 + firstTextLength * 2;
            }
            // The strings fill evenHeader, evenFooter, firstPageHeader and firstPageFooter in that
            // order, each as a new three-element array passed to yOPDtlRah; an absent string
            // leaves its field untouched.
            pageSetup.evenHeader = new string[3];
            PageSetup.yOPDtlRah(text, pageSetup.evenHeader);
         }
         if (secondTextLength != 0)
         {
            secondTextLength = BitConverter.ToUInt16(this.recordData, offset);
            offset += 2;
            string text2;
            if (this.recordData[offset] == 0)
            {
               text2 = Encoding.ASCII.GetString(this.recordData, offset + 1, secondTextLength);
               offset += 1 + secondTextLength;
            }
            else
            {
               text2 = Encoding.Unicode.GetString(this.recordData, offset + 1, secondTextLength * 2);
               offset += 1 + secondTextLength * 2;
            }
            pageSetup.evenFooter = new string[3];
            PageSetup.yOPDtlRah(text2, pageSetup.evenFooter);
         }
         if (thirdTextLength != 0)
         {
            thirdTextLength = BitConverter.ToUInt16(this.recordData, offset);
            offset += 2;
            string text3;
            if (this.recordData[offset] == 0)
            {
               text3 = Encoding.ASCII.GetString(this.recordData, offset + 1, thirdTextLength);
               offset += 1 + thirdTextLength;
            }
            else
            {
               text3 = Encoding.Unicode.GetString(this.recordData, offset + 1, thirdTextLength * 2);
               offset += 1 + thirdTextLength * 2;
            }
            pageSetup.firstPageHeader = new string[3];
            PageSetup.yOPDtlRah(text3, pageSetup.firstPageHeader);
         }
         if (fourthTextLength != 0)
         {
            fourthTextLength = BitConverter.ToUInt16(this.recordData, offset);
            offset += 2;
            string text4;
            if (this.recordData[offset] == 0)
            {
               text4 = Encoding.ASCII.GetString(this.recordData, offset + 1, fourthTextLength);
               offset += 1 + fourthTextLength;
            }
            else
            {
               text4 = Encoding.Unicode.GetString(this.recordData, offset + 1, fourthTextLength * 2);
               offset += 1 + fourthTextLength * 2;
            }
            pageSetup.firstPageFooter = new string[3];
            PageSetup.yOPDtlRah(text4, pageSetup.firstPageFooter);
         }
      }

      /// <summary>
      /// Reads one custom property record and adds its name and value to
      /// currentSheet.CustomProperties. The value's byte length is an int32 at byte 2, the name
      /// length is a byte at 6, and the ASCII name starts at byte 7. If the name would run past the
      /// record, nothing is added.
      /// </summary>
      private void ReadCustomProperty(MemoryReader reader)
      {
         this.ReadRecordData(reader);
         int valueLength = BitConverter.ToInt32(this.recordData, 2);
         int nameLength = this.recordData[6];
         if (7 + nameLength <= this.recordLength)
         {
            string name = Encoding.ASCII.GetString(this.recordData, 7, nameLength);
            int position = 7 + nameLength;
            int available = this.recordLength - position;
            string value;
            // A value longer than what remains in this record is gathered across following records
            // with id 1084 or 60. From here on, position counts value bytes collected rather than
            // offsets within the record.
            if (valueLength > available)
            {
               MemoryStream buffer = new MemoryStream();
               buffer.Write(this.recordData, position, available);
               position = available;
               while (position < valueLength)
               {
                  this.recordId = reader.ReadUInt16(this.headerBuffer);
                  if (this.recordId != 1084)
                  {
                     if (this.recordId != 60)
                     {
                        break;
                     }
                  }
                  this.ReadRecordData(reader);
                  // Each follow-on record contributes at most the bytes still missing. With
                  // valueLength 100, nameLength 10 and a 57-byte record, the first record supplies
                  // 40 bytes (57 - 17), and an 80-byte follow-on adds only 60.
                  int count = Math.Min(this.recordLength, valueLength - position);
                  buffer.Write(this.recordData, 0, count);
                  position += count;
               }
               // GetBuffer can be longer than the written data, so the decode is limited to
               // buffer.Length.
               value = Encoding.Unicode.GetString(buffer.GetBuffer(), 0, (int)buffer.Length);
            }
            else
            {
               // valueLength is a byte count, so a 10-byte value decodes to five UTF-16
               // characters.
               value = Encoding.Unicode.GetString(this.recordData, position, valueLength);
            }
            this.currentSheet.CustomProperties.Add(name, value);
         }
      }
   }
}
