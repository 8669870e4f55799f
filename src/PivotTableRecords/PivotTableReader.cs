/*
 * Reads one pivot table's view records from a sheet record stream into a new PivotTable that is
 * registered on the worksheet. Read calls ReadView first, then reads two-byte record types in a
 * loop and hands each to a reader method, which reads the record body and any follow-on records it
 * expects. All readers share the reader, recordType and data fields, and ReadRecord or
 * AppendRecord replaces data each time. A look-ahead that finds an unexpected type seeks back two
 * bytes so the next reader, or the caller, sees it again. The counts and the data pseudo-field set
 * by ReadView are used by later readers, so ReadView must run before them.
 */
namespace PivotTableRecords
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Text;
    using Aspose.Cells;
    using Aspose.Cells.Pivot;
    using PivotAreaReferences;

    /// <summary>
    /// Parse state shared by every reader method; Read sets the stream, sheet, record reader and
    /// table fields before any other method runs.
    /// </summary>
    internal class PivotTableReader
    {
        private Spreadsheet.Import.SheetRecordReader sheetReader;
        /// <summary>
        /// Two-byte scratch buffer passed to ReadUInt16 for every record-type read; it is allocated
        /// once in the constructor and reused.
        /// </summary>
        private byte[] headerBuffer;
        /// <summary>
        /// Record stream positioned at record boundaries; each peek reads a two-byte type, and a
        /// peek that finds an unwanted type undoes itself with SeekFromCurrent(-2).
        /// </summary>
        private Streams.MemoryReader reader;
        /// <summary>
        /// Type of the last record header read; CollectRawRecords writes it into its rebuilt header
        /// and AppendRecord passes it to the sheet reader.
        /// </summary>
        private ushort recordType;
        /// <summary>
        /// Body of the current record as returned by sheetReader; every ReadRecord or AppendRecord
        /// call replaces it, so a method must finish decoding one record before reading the next.
        /// </summary>
        private byte[] data;
        private ushort recordLength;
        private PivotTable pivotTable;
        private WorksheetCollection worksheets;
        private Aspose.Cells.Worksheet worksheet;
        /// <summary>
        /// Pseudo-field that stands for the data fields on an axis; ReadView creates it only when
        /// there is more than one data dimension, otherwise it stays null and ReadDataField adds no
        /// items to it.
        /// </summary>
        private PivotField dataPivotField;
        /// <summary>
        /// Line counts from the view record; they set how many entries ReadLineItems reads for rows
        /// and for columns.
        /// </summary>
        private int rowLineCount;
        private int columnLineCount;
        /// <summary>
        /// Dimension counts from the view record; the row and column counts set the width of each
        /// line item, and the data count decides whether the pseudo-field exists.
        /// </summary>
        private int rowDimensionCount;
        private int columnDimensionCount;
        private int pageDimensionCount;
        private int dataDimensionCount;

        internal PivotTableReader()
        {
            Runtime3.Bootstrap.Initialize();
            headerBuffer = new byte[2];
        }

        /// <summary>
        /// Creates the table, marks it loaded and adds it to sheet.PivotTables before any parsing,
        /// so the table stays registered even when reading stops early or falls back to raw
        /// records.
        /// </summary>
        internal void Read(WorksheetCollection sheets, Aspose.Cells.Worksheet sheet, Spreadsheet.Import.SheetRecordReader recordReader, Streams.MemoryReader stream)
        {
            if (PQgEpWNGkbkY4GTM1Z9N.FeatureFlags.iew(17444))
            {
                return;
            }

            worksheet = sheet;
            worksheets = sheets;
            reader = stream;
            sheetReader = recordReader;
            pivotTable = new PivotTable(sheet.PivotTables);
            pivotTable.IsLoaded = true;
            sheet.PivotTables.Add(pivotTable);

            // ReadView returns false when the cache was loaded on its own; recordType is then set
            // to 176 so the raw copy of the view record built by CollectRawRecords carries that
            // type in its header.
            if (!ReadView())
            {
                recordType = 176;
                CollectRawRecords();
                return;
            }

            // The first field-index record is taken as the row list and any later one as the
            // column list; line-item records follow the same first-is-row rule.
            bool firstFieldList = true, firstLineList = true;

            while (true)
            {
                // Only the two-byte type is read here; the method called for that type then reads
                // the record body itself through ReadRecord.
                recordType = stream.ReadUInt16(headerBuffer);

                switch (recordType)
                {
                    case 177:

                        ReadField();

                        continue;

                    case 180:

                        ReadFieldIndexes(firstFieldList);

                        firstFieldList = false;

                        continue;

                    case 181:

                        ReadLineItems(firstLineList);

                        firstLineList = false;

                        continue;

                    case 182:

                        ReadPageFields();

                        continue;

                    case 197:

                        ReadDataField();

                        continue;

                    case 241:

                        ReadExtendedInfo();

                        continue;

                    case 2050:

                        ReadDescriptor();

                        continue;

                    case 2064:

                        ReadQueryInfo();

                        continue;

                    case 2148:

                        ReadViewExtension();

                        continue;
                }

                // Any type not listed above ends the loop.
                break;
            }

            // Pushes the unhandled type back so the caller's record loop reads it next.
            stream.SeekFromCurrent(-2);
        }

        /// <summary>
        /// Reads one format rule: a 251 record (its type already read by the caller), an optional
        /// 240 area record, up to itemCount 242 reference records, each optionally followed by a
        /// 245 index list, and an optional 244 style record. When an expected follow-on type is
        /// missing, the type is pushed back and the method returns. Only the path that reaches the
        /// 244 record ends in the dxHNOSgKe call on FormatRuleList.
        /// </summary>
        private void ReadFormatRule()
        {
            if (PQgEpWNGkbkY4GTM1Z9N.FeatureFlags.iew(17448))
            {
                return;
            }

            ReadRecord();

            PivotAreaFormats.PivotFormatRule formatRule = new PivotAreaFormats.PivotFormatRule(pivotTable.FormatRuleList);
            // Kind is the low four bits of the first byte; for example 0x23 gives 3.
            formatRule.Kind = (byte)(data[0] & 0xf);

            BitConverter.ToUInt16(data, 2);

            recordType = reader.ReadUInt16(headerBuffer);
            if (recordType != 240)
            {
                reader.SeekFromCurrent(-2);
                return;
            }

            ReadRecord();

            CellFormatOptions options = new CellFormatOptions();

            formatRule.AreaOptions = options;

            // Area record layout: byte 0 is the axis, byte 1 the field index, bytes 2-3 the flags
            // and bytes 6-7 the number of reference records that follow.
            options.AxisPosition = data[0];
            options.FieldIndex = data[1];
            options.Flags = System.BitConverter.ToUInt16(this.data, 2);

            var itemCount = System.BitConverter.ToUInt16(this.data, 6);

            // The four bound bytes are read only for table-part areas and only when the record is
            // exactly 12 bytes long.
            if (options.IsTablePart() && this.data.Length == 12)
            {
                options.FirstRow = this.data[8];
                options.LastRow = this.data[9];
                options.FirstColumn = this.data[10];
                options.LastColumn = this.data[11];
            }

            for (var i = 0; i < itemCount; i++)
            {
                recordType = reader.ReadUInt16(headerBuffer);
                if (recordType != 242)
                {
                    reader.SeekFromCurrent(-2);
                    return;
                }

                ReadRecord();

                PivotAxisItems.PivotFieldItem cacheItem = new PivotAxisItems.PivotFieldItem();

                options.ReferenceList.Add(cacheItem);

                cacheItem.Ej88A6iq5 = System.BitConverter.ToUInt16(this.data, 0);
                cacheItem.xIWS9n6xu = System.BitConverter.ToUInt16(this.data, 2);
                cacheItem.M5VupUCZG(System.BitConverter.ToUInt16(this.data, 4));

                // Bytes 6-7 give the number of 16-bit values in the following 245 record; the loop
                // stops at the end of that record if it is shorter, so 5 children in a 6-byte
                // record yield 3 values.
                var children = System.BitConverter.ToUInt16(this.data, 6);
                if (children > 0)
                {
                    recordType = reader.ReadUInt16(headerBuffer);

                    if (recordType != 245)
                    {
                        reader.SeekFromCurrent(-2);
                        return;
                    }

                    ReadRecord();

                    int r = 0;
                    for (var n = 0; n < children; n++)
                    {
                        if (r >= data.Length)
                        {
                            break;
                        }

                        cacheItem.FV3KOagYu.Add((int)BitConverter.ToUInt16(data, r));
                        r += 2;
                    }
                }
            }

            recordType = reader.ReadUInt16(headerBuffer);

            if (recordType != 244)
            {
                reader.SeekFromCurrent(-2);
                return;
            }

            ReadRecord();

            // ReadFormat starts at offset 0 of the 244 body and advances i_st past each section it
            // decodes.
            int i_st = 0;

            Style style = new Style(worksheets);
            if (data != null)
            {
                this.ReadFormat(data, ref i_st, style);
                formatRule.SetStyle(style);
            }

            pivotTable.FormatRuleList.dxHNOSgKe(formatRule);
        }

        /// <summary>
        /// Decodes a differential format block from a, starting at index, into style. The first
        /// four bytes are a flag word. Its bits 0x02000000 to 0x40000000 say which sections follow,
        /// in the order number format, font, alignment, border, fill and protection. Its low bits
        /// mark single attributes to leave unchanged: a set bit skips that attribute. Each section
        /// present moves index forward by its own size, so the sections must be read in this order.
        /// </summary>
        private void ReadFormat(byte[] a, ref int index, Style style)
        {
            if (PQgEpWNGkbkY4GTM1Z9N.FeatureFlags.iew(17452))
            {
                return;
            }

            uint dataFlags = BitConverter.ToUInt32(a, index);
            index = index + 4;

            // The word after the flag word also holds the custom-format bit (bit 0 of its first
            // byte) and the shadow bit (0x04) used in the border section.
            ushort protectionFlags = BitConverter.ToUInt16(a, index);

            bool isCustomFormat = (a[index] & 0x01) != 0;
            index = index + 2;

            // A zero flag word means no section follows; index has already moved past the six
            // header bytes.
            if (dataFlags == 0)
            {
                return;
            }

            //number format
            if ((dataFlags & 0x02000000) != 0)
            {
                // A built-in format id is taken from the second byte; the loop looks for a format
                // record whose Flags() equals that id and, when one has non-empty text, uses that
                // text as Custom.
                if (!isCustomFormat)
                {
                    int formatId = a[index + 1];

                    int i;

                    NumberFormatRecords.StringRecord c = null;
                    for (i = 0; i < worksheets.GetFormatRecords().Count; i++)
                    {
                        c = (NumberFormatRecords.StringRecord)worksheets.GetFormatRecords()[i];

                        if (c.Flags() == formatId)
                        {
                            break;
                        }
                    }

                    // i equals Count only when the loop ran through every record without finding a
                    // match.
                    if (i != worksheets.GetFormatRecords().Count)
                    {
                        if (c.Text() != null && c.Text() != string.Empty)
                        {
                            style.Custom = c.Text();
                        }
                    }

                    style.Number = formatId;
                    // Id 14 sets Custom to "yyyy-m-d" even when a matching format record already
                    // supplied text.
                    if (style.Number == 14)
                    {
                        style.Custom = "yyyy-m-d";
                    }

                    index = index + 2;
                }
                else
                {
                    // A custom format is read as a 16-bit size and then, when that size is
                    // positive, a 16-bit character count followed by a string that ReadString
                    // decodes from its leading encoding flag.
                    var formatSize = System.BitConverter.ToInt16(this.data, index);
                    index = index + 2;

                    if (formatSize > 0)
                    {
                        var formatLength = System.BitConverter.ToInt16(this.data, index);
                        index = index + 2;

                        if (formatLength > 0)
                        {
                            style.Custom = this.ReadString(ref index, formatLength);
                        }
                    }
                }
            }

            //font
            if ((dataFlags & 0x04000000) != 0)
            {
                // The font section is 118 bytes long whatever the name length; the name length is
                // its first byte and ReadString starts at the byte after it.
                var nameLength = a[index];
                if (nameLength > 0)
                {
                    int i_st = index + 1;
                    style.Font.Name = this.ReadString(ref i_st, nameLength);
                }

                // Each of these switches is true when its field is zero, and an attribute is
                // applied from the font data only while its switch is true.
                bool isNotUseSubScript = System.BitConverter.ToInt32(a, index + 92) == 0x00;
                bool isNotUseUnderline = System.BitConverter.ToInt32(a, index + 96) == 0x00;
                bool isNotUseWeight = System.BitConverter.ToInt32(a, index + 100) == 0x00;
                bool isNotUseItalic = (a[index + 88] & 2) == 0x00;
                bool isNotUseStrikeout = (a[index + 88] & 128) == 0x00;
                // Size at offset 64 is divided by 20, so 220 gives 11; -1 leaves the size
                // unchanged.
                int fontSize = System.BitConverter.ToInt32(a, index + 64);

                if (fontSize != -1)
                {
                    style.Font.Size = (short)(fontSize / 20);
                }
                if (isNotUseItalic == true)
                {
                    style.Font.IsItalic = (a[index + 68] & 2) != 0x00;
                }
                if (isNotUseWeight == true)
                {
                    style.Font.SetWeight(System.BitConverter.ToUInt16(a, index + 72));
                }

                if (isNotUseStrikeout == true)
                {
                    style.Font.IsStrikeout = (a[index + 68] & 128) != 0x00;
                }

                if (isNotUseSubScript)
                {
                    switch (System.BitConverter.ToInt16(a, index + 74))
                    {
                        case 1:
                            style.Font.IsSuperscript = true;
                            break;

                        case 2:
                            style.Font.IsSubscript = true;
                            break;
                    }
                }
                if (isNotUseUnderline)
                {
                    switch (a[index + 76])
                    {
                        case 0x21:

                            style.Font.Underline = FontUnderlineType.Accounting;

                            break;

                        case 0x22:

                            style.Font.Underline = FontUnderlineType.DoubleAccounting;

                            break;

                        case 0:

                            style.Font.Underline = FontUnderlineType.None;

                            break;

                        case 1:

                            style.Font.Underline = FontUnderlineType.Single;

                            break;

                        case 2:

                            style.Font.Underline = FontUnderlineType.Double;

                            break;

                        default:

                            break;
                    }
                }

                // A colour code of -1 leaves the font colour unchanged; any other code is resolved
                // through the workbook palette.
                int colorIndex = System.BitConverter.ToInt32(a, index + 80);
                if (colorIndex != -1)
                {
                    style.Font.Color = worksheets.GetPalette().GetColorByCode(colorIndex);
                }

                index += 118;
            }

            //alignments
            if ((dataFlags & 0x08000000) != 0)
            {
                // The alignment section is 8 bytes. Byte 0 holds horizontal in bits 0-2, wrap in
                // bit 3 and vertical in bits 4-6, so 0x21 passes horizontal code 1 and vertical
                // code 2 to AlignmentConverter.cbt.
                if ((dataFlags & 0x00000001) == 0)
                {
                    style.HorizontalAlignment = ErrorValues.AlignmentConverter.cbt(a[index] & 0x07, false);
                }
                if ((dataFlags & 0x00000002) == 0)
                {
                    style.VerticalAlignment = ErrorValues.AlignmentConverter.cbt((a[index] & 0x70) >> 4, true);
                }
                if ((dataFlags & 0x00000004) == 0)
                {
                    style.IsTextWrapped = (a[index] & 0x08) != 0x00;
                }
                if ((dataFlags & 0x00000008) == 0)
                {
                    style.RotationAngle = (int)a[index + 1];
                }
                if ((dataFlags & 0x00000020) == 0)
                {
                    // Byte 4 takes precedence over the low nibble of byte 2 unless it is 0xFF:
                    // byte 2 = 0x03 with byte 4 = 0xFF gives 3, and byte 4 = 5 gives 5.
                    int indent = a[index + 2] & 0x0f;
                    int i_loc = (int)a[index + 4];
                    if (i_loc != 0xFF)
                    {
                        style.IndentLevel = i_loc;
                    }
                    else
                    {
                        style.IndentLevel = indent;
                    }
                }
                if ((dataFlags & 0x00000040) == 0)
                {
                    style.ShrinkToFit = (a[index + 2] & 0x10) != 0x00;
                }
                if ((dataFlags & 0x80000000) == 0)
                {
                    // Bits 6-7 of byte 2 select the direction; the value 3 matches no case and
                    // leaves the direction unchanged.
                    var dir = (a[index + 2] & 0xc0) >> 6;

                    switch (dir)
                    {
                        case 0:

                            style.TextDirection = TextDirectionType.Context;

                            break;

                        case 1:

                            style.TextDirection = TextDirectionType.LeftToRight;

                            break;

                        case 2:

                            style.TextDirection = TextDirectionType.RightToLeft;

                            break;
                    }
                }

                index += 8;
            }

            //border line
            if ((dataFlags & 0x10000000) != 0)
            {
                if ((protectionFlags & 0x04) != 0)//Shadow
                {
                    style.Borders.AiHoroWuP = true;
                }

                // row0 holds four line-style nibbles, in order left, right, top and bottom, so
                // 0x2101 gives left 1, right 0, top 1 and bottom 2. The first word of row1 holds
                // the left colour in bits 0-6, the right colour in bits 7-13 and the diagonal
                // flags in bits 14-15; 0x0408 gives 8 for both colours.
                var row0 = BitConverter.ToUInt16(a, index);
                var row1 = (uint)BitConverter.ToUInt16(a, index + 2);

                int f = 0;
                bool isFillDiagonalForDown = false;
                bool isFillDiagonalForUp = false;

                if ((dataFlags & 0x00000400) == 0)
                {
                    style.Borders[BorderType.LeftBorder].LineStyle = (CellBorderType)((int)row0 & 0x0F);
                    f = (int)row1 & 0x7F;
                    style.Borders[BorderType.LeftBorder].Color = worksheets.GetPalette().GetColorByCode(f);
                }
                if ((dataFlags & 0x00000800) == 0)
                {
                    style.Borders[BorderType.RightBorder].LineStyle = (CellBorderType)(((int)row0 & 0xF0) >> 4);
                    f = ((int)row1 & 0x3FFF) >> 7;
                    style.Borders[BorderType.RightBorder].Color = worksheets.GetPalette().GetColorByCode(f);
                }

                // The diagonal flags must be taken before row1 is reloaded as the 32-bit word at
                // offset 4, which overwrites these bits.
                isFillDiagonalForDown = (row1 & 0x00004000) != 0x00;
                isFillDiagonalForUp = (row1 & 0x00008000) != 0x00;

                row1 = BitConverter.ToUInt32(a, index + 4);

                // In the reloaded word, the top colour is in bits 0-6, the bottom colour in bits
                // 7-13, the diagonal colour in bits 14-20 and the diagonal style in bits 21-24.
                if ((dataFlags & 0x00001000) == 0)
                {
                    style.Borders[BorderType.TopBorder].LineStyle = (CellBorderType)(((int)row0 & 0x0F00) >> 8);
                    f = (int)row1 & 0x7F;
                    style.Borders[BorderType.TopBorder].Color = worksheets.GetPalette().GetColorByCode(f);
                }
                if ((dataFlags & 0x00002000) == 0)
                {
                    style.Borders[BorderType.BottomBorder].LineStyle = (CellBorderType)(((int)row0 & 0xF000) >> 12);
                    f = ((int)row1 & 0x3FFF) >> 7;
                    style.Borders[BorderType.BottomBorder].Color = worksheets.GetPalette().GetColorByCode(f);
                }
                // Both diagonals share one style and one colour; each is set only when its
                // exclusion bit is clear and its flag bit from the first border word is set.
                if ((dataFlags & 0x00004000) == 0)
                {
                    if (isFillDiagonalForDown)
                    {
                        style.Borders[BorderType.DiagonalDown].LineStyle = (CellBorderType)((row1 & 0x01E00000) >> 21);
                        f = ((int)row1 & 0x01FC000) >> 14;
                        style.Borders[BorderType.DiagonalDown].Color = worksheets.GetPalette().GetColorByCode(f);
                    }
                }
                if ((dataFlags & 0x00008000) == 0)
                {
                    if (isFillDiagonalForUp)
                    {
                        style.Borders[BorderType.DiagonalUp].LineStyle = (CellBorderType)((row1 & 0x01E00000) >> 21);
                        f = ((int)row1 & 0x01FC000) >> 14;
                        style.Borders[BorderType.DiagonalUp].Color = worksheets.GetPalette().GetColorByCode(f);
                    }
                }

                index += 8;
            }

            //background
            if ((dataFlags & 0x20000000) != 0)
            {
                // The fill section is 4 bytes: the pattern is byte 1 shifted right by two, and the
                // word at offset 2 holds the foreground colour in bits 0-6 and the background
                // colour in bits 7-13, so 0x0A11 gives foreground 17 and background 20.
                if ((dataFlags & 0x00010000) == 0)
                {
                    var s = (BackgroundType)((int)a[index + 1] >> 2);
                    style.Pattern = s;
                }

                int pcolor = 0;

                if ((dataFlags & 0x00020000) == 0)
                {
                    pcolor = ((int)a[index + 2] & 0x7F);

                    style.ForegroundColor = worksheets.GetPalette().GetColorByCode(pcolor);
                }

                if ((dataFlags & 0x00040000) == 0)
                {
                    pcolor = (System.BitConverter.ToUInt16(a, index + 2) & 0x3FFF) >> 7;

                    style.BackgroundColor = worksheets.GetPalette().GetColorByCode(pcolor);
                }
                index += 4;
            }

            //protection
            if ((dataFlags & 0x40000000) != 0)
            {
                // Protection is two bytes: bit 0 is locked and bit 1 is formula hidden.
                if ((dataFlags & 0x00000100) == 0)
                {
                    style.IsLocked = (a[index] & 0x01) != 0x00;
                }
                if ((dataFlags & 0x00000200) == 0)
                {
                    style.IsFormulaHidden = (a[index] & 0x02) != 0x00;
                }

                index += 2;
            }
        }

        /// <summary>
        /// Reads a 2148 record; every one is kept, minus its first four bytes, through
        /// ExtensionRecords.H3hNwpAwH, and a few kinds chosen by bytes 4 and 5 are also decoded.
        /// (0,30) holds the style name, and (0,2) holds the field-list switch in bit 2 of byte 7.
        /// (0x17,0) names a base field and may be followed by a second record with that field's
        /// settings. (0x1d,56) picks the top-filter field by index, and (0x1d,60) gives its item
        /// count.
        /// </summary>
        private void ReadViewExtension()
        {
            if (PQgEpWNGkbkY4GTM1Z9N.FeatureFlags.iew(17456))
            {
                return;
            }

            ReadRecord();

            byte[] pos = new byte[data.Length - 4];
            Array.Copy(data, 4, pos, 0, pos.Length);
            pivotTable.ExtensionRecords.H3hNwpAwH(pos);

            if ((int)data[4] == 0)
            {
                if ((int)data[5] == 30)
                {
                    // The style name is UTF-16 with no flag byte: a 16-bit character count at 14
                    // and the text from 16; a count of zero or less leaves the name unset.
                    int pos1 = 14;

                    var n = BitConverter.ToInt16(data, 14);

                    if (n <= 0)
                    {
                        return;
                    }

                    pos1 += 2;

                    pivotTable.PivotTableStyleName = ReadUnicodeString(ref pos1, n);
                }
                else if ((int)data[5] == 2)
                {
                    if ((data[7] & 4) != 0)
                    {
                        pivotTable.EnableFieldList = false;
                    }
                    else
                    {
                        pivotTable.EnableFieldList = true;
                    }
                }
            }
            else if ((int)data[4] == 0x17)
            {
                PivotField f = null;

                if ((int)data[5] != 0x00)
                {
                    return;
                }

                int pos1 = 12;

                var n = System.BitConverter.ToInt16(data, 12);

                string s;
                // The field is looked up by name in BaseFields; when the name length is zero or
                // less, f stays null and the follow-on record is still read and kept but its
                // settings are not applied.
                if (n > 0)
                {
                    pos1 += 2;
                    s = ReadString(ref pos1, n);

                    f = pivotTable.BaseFields[s];
                }

                recordType = reader.ReadUInt16(headerBuffer);

                switch (recordType)
                {
                    // 0x0864 is 2148, the same record type this method handles, read here directly
                    // instead of through the loop in Read.
                    case 0x0864:

                        ReadRecord();

                        pos = new byte[data.Length - 4];
                        Array.Copy(data, 4, pos, 0, pos.Length);
                        pivotTable.ExtensionRecords.H3hNwpAwH(pos);

                        if ((int)data[5] == 25 && f != null)
                        {
                            // In byte 6, a set bit 0x20 turns off including new items in the
                            // filter, and a set bit 0x08 turns on compact display.
                            if ((int)(data[6] & 0x20) != 0)
                            {
                                f.IsIncludeNewItemsInFilter = false;
                            }
                            else
                            {
                                f.IsIncludeNewItemsInFilter = true;
                            }

                            if ((int)(data[6] & 0x8) != 0)
                            {
                                f.ShowCompact = true;
                            }
                            else
                            {
                                f.ShowCompact = false;
                            }
                        }

                        break;

                    default:

                        reader.SeekFromCurrent(-2);

                        break;
                }
            }
            else if ((int)data[4] == 0x1d)
            {
                if ((int)data[5] == 56)
                {
                    int index = System.BitConverter.ToInt32(data, 6);
                    pivotTable.TopFilterField = pivotTable.BaseFields[index];
                }
                else if ((int)data[5] == 60)
                {
                    // The double at offset 26 is truncated, so 10.9 gives 10; it is ignored unless
                    // a (0x1d,56) record set TopFilterField earlier.
                    double d = System.BitConverter.ToDouble(data, 26);
                    if (pivotTable.TopFilterField != null)
                    {
                        pivotTable.TopFilterField.AutoShowItemCount = (int)d;
                    }
                }
            }
        }

        /// <summary>
        /// Copies bytes 2-15 as the 14-byte header, then reads the name, whose 16-bit length is at
        /// 16, with ReadString from 18. The state word follows the name, so its offset depends on
        /// the encoding flag: a 4-character ASCII name puts it at 23, a UTF-16 one at 27.
        /// </summary>
        private void ReadDescriptor()
        {
            this.ReadRecord();

            Pivot.Descriptors.PivotDescriptor descriptor = new Pivot.Descriptors.PivotDescriptor();
            pivotTable.Descriptor = descriptor;
            descriptor.Header = new byte[14];
            System.Array.Copy(this.data, 2, descriptor.Header, 0, 14);

            int pos1 = 16;
            int i = System.BitConverter.ToInt16(this.data, 16);

            pos1 = unchecked(pos1 + 2);
            descriptor.Name = this.ReadString(ref pos1, i);
            descriptor.state = System.BitConverter.ToUInt16(this.data, pos1);
        }

        /// <summary>
        /// Fills the table's existing query info: the flags from offset 8, the auto-format code at
        /// 12 converted by ToAutoFormatType, and a grand-total caption whose length is at 14 and
        /// whose flagged string starts at 16. A length of zero or less leaves the caption
        /// unchanged.
        /// </summary>
        private void ReadQueryInfo()
        {
            ReadRecord();

            PivotQuerySettings.PivotQueryInfo info = pivotTable.QueryInfo;

            info.Flags = System.BitConverter.ToInt32(data, 8);
            info.SetAutoFormat(PivotEnumConversion.PivotEnumConverter.ToAutoFormatType(System.BitConverter.ToUInt16(data, 12)));

            var nameLength = System.BitConverter.ToInt16(data, 14);

            if (nameLength > 0)
            {
                int i_st = 16;
                info.GrandTotalCaption = this.ReadString(ref i_st, nameLength);
            }
        }

        /// <summary>
        /// Replaces RowItems or ColumnItems with rowLineCount or columnLineCount entries, each
        /// holding 4 + fieldCount 16-bit values. With 2 row dimensions an entry is 6 values, or 12
        /// bytes. An entry that runs past the end of the record is finished from a following 60
        /// record. If that record is missing, the method returns with fewer entries than the count.
        /// </summary>
        private void ReadLineItems(bool isRow)
        {
            if (PQgEpWNGkbkY4GTM1Z9N.FeatureFlags.iew(17460))
            {
                return;
            }

            ReadRecord();

            int lineCount = 0;

            ArrayList alIndexs = null;

            int fieldCount;

            if (isRow)
            {
                lineCount = this.rowLineCount;
                pivotTable.RowItems = alIndexs = new ArrayList(lineCount);

                fieldCount = this.rowDimensionCount;
            }
            else
            {
                lineCount = this.columnLineCount;
                pivotTable.ColumnItems = alIndexs = new ArrayList(lineCount);

                fieldCount = this.columnDimensionCount;
            }

            var baseStartOffset = 0;
            var sectionLen = 4 + fieldCount;

            int[] index = null;

            for (var i = 0; i < lineCount; i++)
            {
                // The test works in bytes, sectionLen * 2. With 12-byte entries in a 30-byte
                // record, entries at 0 and 12 fit; the one at 24 would end at 36, so 3 values come
                // from this record and the remaining 3 from the start of the 60 record.
                if (baseStartOffset + sectionLen * 2 > data.Length)
                {
                    index = new int[sectionLen];
                    alIndexs.Add(index);

                    int j;
                    for (j = 0; baseStartOffset < data.Length; baseStartOffset += 2)
                    {
                        index[j++] = System.BitConverter.ToInt16(data, baseStartOffset);
                    }

                    recordType = reader.ReadUInt16(headerBuffer);

                    if (recordType != 60)
                    {
                        reader.SeekFromCurrent(-2);
                        return;
                    }

                    ReadRecord();

                    // Later entries continue from the offset reached in the 60 record, since data
                    // now holds that record.
                    baseStartOffset = 0;

                    for (; j < sectionLen; j++)
                    {
                        index[j] = System.BitConverter.ToInt16(data, baseStartOffset);
                        baseStartOffset += 2;
                    }

                    continue;
                }

                index = new int[sectionLen];
                alIndexs.Add(index);

                for (var j = 0; j < index.Length; j++)
                {
                    index[j] = System.BitConverter.ToInt16(data, baseStartOffset);
                    baseStartOffset += 2;
                }
            }
        }

        /// <summary>
        /// Keeps the view record and every record after it as byte arrays in RawRecords, until type
        /// 10, 176 or 574 appears; that type is pushed back. The first entry is rebuilt with a
        /// 4-byte header of 16-bit type and 16-bit length, so a 40-byte body becomes 44 bytes. Each
        /// later entry is the array AppendRecord leaves in data.
        /// </summary>
        private void CollectRawRecords()
        {
            if (PQgEpWNGkbkY4GTM1Z9N.FeatureFlags.iew(17464))
            {
                return;
            }

            byte[] bb = new byte[data.Length + 4];//4 byte identify type and length.
            System.Array.Copy(System.BitConverter.GetBytes(recordType), 0, bb, 0, 2);
            System.Array.Copy(System.BitConverter.GetBytes((short)data.Length), 0, bb, 2, 2);
            System.Array.Copy(data, 0, bb, 4, data.Length);

            ArrayList list = new ArrayList();
            list.Add(bb);

            pivotTable.RawRecords = list;

            while ((recordType = reader.ReadUInt16(headerBuffer)) != 10 && recordType != 176 && recordType != 574)
            {
                AppendRecord();

                list.Add(data);
            }

            reader.SeekFromCurrent(-2);
        }

        /// <summary>
        /// Reads the view record, links the table to its pivot cache and stores the layout and
        /// counts that later readers depend on. Returns false when the cache's source is neither a
        /// list database nor a consolidation, meaning only the cache was loaded.
        /// </summary>
        private bool ReadView()
        {
            bool isCacheOnly = false;

            if (!PQgEpWNGkbkY4GTM1Z9N.FeatureFlags.iew(17468))
            {
                ReadRecord();

                isCacheOnly = false;

                // The cache index at offset 14 selects the cache through bjsOixt0J, and
                // CacheItemCount is incremented each time a view reads that cache.
                int cacheIndex = System.BitConverter.ToUInt16(data, 14);

                if (worksheets.GetPivotCaches().Count > 0)
                {
                    Pivot.Cache.PivotTableData cache = worksheets.GetPivotCaches().bjsOixt0J(cacheIndex);
                    cache.CacheItemCount++;

                    PivotTableSourceType sourceType = cache.SourceType;

                    // For list-database and consolidation sources, the view is loaded and the
                    // cache is attached with StorageId set to the index. Otherwise the cache is
                    // loaded, its stream is removed, CacheData stays unset and the table is
                    // reported as cache only.
                    if (sourceType == PivotTableSourceType.ListDatabase || sourceType == PivotTableSourceType.Consilidation)
                    {
                        Spreadsheets.Biff.PivotTableReader viewReader = new Spreadsheets.Biff.PivotTableReader();
                        viewReader.LoadPivotView(cache, worksheet, sheetReader);
                        pivotTable.CacheData = cache;
                        pivotTable.CacheData.StorageId = cacheIndex;
                    }
                    else
                    {
                        Spreadsheets.Biff.PivotTableReader cacheReader = new Spreadsheets.Biff.PivotTableReader();
                        cacheReader.LoadPivotCache(cache, worksheet, sheetReader);
                        RemoveCacheStream(cache);
                        isCacheOnly = true;
                    }
                }

                // Layout: 16-bit rows at 0, 2, 8 and 10; single bytes for the columns at 4, 6 and
                // 12.
                pivotTable.FirstRow = System.BitConverter.ToUInt16(data, 0);
                pivotTable.LastRow = System.BitConverter.ToUInt16(data, 2);
                pivotTable.FirstColumn = data[4];
                pivotTable.LastColumn = data[6];
                pivotTable.HeaderFirstRow = System.BitConverter.ToUInt16(data, 8);
                pivotTable.DataFirstRow = System.BitConverter.ToUInt16(data, 10);
                pivotTable.DataFirstColumn = data[12];
                // These counts at offsets 24-34 feed ReadLineItems, ReadFieldIndexes and the
                // pseudo-field test below.
                rowDimensionCount = System.BitConverter.ToUInt16(data, 24);
                columnDimensionCount = System.BitConverter.ToUInt16(data, 26);
                pageDimensionCount = System.BitConverter.ToUInt16(data, 28);
                dataDimensionCount = System.BitConverter.ToUInt16(data, 30);
                rowLineCount = System.BitConverter.ToUInt16(data, 32);
                columnLineCount = System.BitConverter.ToUInt16(data, 34);
            }

            pivotTable.View.FlagWord = System.BitConverter.ToUInt16(data, 36);
            pivotTable.View.AutoFormatCode = System.BitConverter.ToInt16(data, 38);

            // The table name and the data caption each have a character count here; both strings
            // start at 44, each with a leading encoding flag byte.
            ushort nameLength = System.BitConverter.ToUInt16(data, 40);
            ushort dataNameLength = System.BitConverter.ToUInt16(data, 42);

            int pos1 = 44;

            // With flag 0, each name byte becomes the low byte of a UTF-16 pair, so 'A' (0x41) is
            // stored as 41 00; pos1 then moves past the flag and one byte per character.
            if (data[44] == 0)
            {
                byte[] bb = new byte[2 * nameLength];
                for (int i = 0; i < nameLength; i++)
                {
                    bb[2 * i] = data[pos1 + 1 + i];
                }

                pivotTable.View.TableName = System.Text.Encoding.Unicode.GetString(bb, 0, bb.Length);
                pos1 += nameLength + 1;
            }
            else
            {
                pivotTable.View.TableName = System.Text.Encoding.Unicode.GetString(data, pos1 + 1, nameLength * 2);
                pos1 += nameLength * 2 + 1;
            }

            // The data caption follows the same flag scheme, except that 8-bit text is decoded as
            // ASCII.
            if (data[pos1] == 0)
            {
                pivotTable.View.DataFieldCaption = Encoding.ASCII.GetString(data, pos1 + 1, dataNameLength);
                pos1 += dataNameLength + 1;
            }
            else
            {
                pivotTable.View.DataFieldCaption = System.Text.Encoding.Unicode.GetString(data, pos1 + 1, dataNameLength * 2);
                pos1 += dataNameLength * 2 + 1;
            }

            // The pseudo-field exists only for more than one data field; it takes source index -2
            // and is its own base field.
            if (dataDimensionCount > 1)
            {
                dataPivotField = new PivotField();
                dataPivotField.SourceFieldIndex = -2;
                dataPivotField.Table = pivotTable;
                dataPivotField.OwnerCollection = pivotTable.BaseFields;
                dataPivotField.BaseField = dataPivotField;
                pivotTable.DataPseudoField = dataPivotField;
            }

            return !isCacheOnly;
        }

        /// <summary>
        /// Looks up a storage in the root storage by the name from FeatureFlags.IUuZohKNx, then a
        /// stream keyed by KoTKlWS43 of the cache's SourceIndex. The stream is removed only when
        /// both the storage and the stream exist; otherwise nothing changes.
        /// </summary>
        private void RemoveCacheStream(Pivot.Cache.PivotTableData cache)
        {
            CompoundFiles.CompoundFileHolder holder = sheetReader.RootStorage;

            CacheStorage storage = holder.method_9().GetStorage(PQgEpWNGkbkY4GTM1Z9N.FeatureFlags.IUuZohKNx(382790));
            if (storage == null)
            {
                return;
            }

            string key = StreamKeyFormatting.KeyFormatter.KoTKlWS43(cache.SourceIndex);

            MemoryStream stream = storage.GetStream(key);
            if (stream == null)
            {
                return;
            }

            storage.Remove(key);
        }

        [Attributes.MarkerAttribute(true)]
        private string ReadString(ref int index, int length)
        {
            if (PQgEpWNGkbkY4GTM1Z9N.FeatureFlags.iew(17472))
            {
                return null;
            }

            var str = String.Empty;

            if (data[index] == 0)
            {
                str = Encoding.ASCII.GetString(this.data, index + 1, length);
                index = index + length + 1;
            }
            else
            {
                str = System.Text.Encoding.Unicode.GetString(data, index + 1, length * 2);
                index = index + length * 2 + 1;
            }
            return str;
        }

        [Attributes.MarkerAttribute(true)]
        private string ReadUnicodeString(ref int index, int length)
        {
            string name = null;

            name = System.Text.Encoding.Unicode.GetString(data, index, length * 2);
            index = index + length * 2;

            return name;
        }

        /// <summary>
        /// Reads a 241 record: format and selection counts at 0 and 8, flag words at 14 and 16, and
        /// six string lengths at 2, 4, 6, 18, 20 and 22. The strings follow from 24 in that order,
        /// each read only when its length is not -1. When the counts are not both zero, the
        /// following records are collected.
        /// </summary>
        private void ReadExtendedInfo()
        {
            if (PQgEpWNGkbkY4GTM1Z9N.FeatureFlags.iew(17476))
            {
                return;
            }

            ReadRecord();

            PivotFieldRecordSettings.PivotFieldSettings settings = pivotTable.FieldSettings;

            settings.FormatRecordCount = System.BitConverter.ToInt16(this.data, 0);

            var para1 = System.BitConverter.ToInt16(this.data, 2);
            var para2 = System.BitConverter.ToInt16(this.data, 4);
            var para3 = System.BitConverter.ToInt16(this.data, 6);

            settings.SelectionRecordCount = System.BitConverter.ToInt16(this.data, 8);
            settings.FlagWord = System.BitConverter.ToUInt16(this.data, 14);
            settings.ExtraFlagWord = System.BitConverter.ToUInt16(this.data, 16);

            short addresssize = System.BitConverter.ToInt16(data, 18);
            short cmdsize = System.BitConverter.ToInt16(data, 20);
            short unamesize = System.BitConverter.ToInt16(data, 22);

            // A length of -1 means that string is absent and takes no bytes, so the strings must
            // be read in exactly this order for each one to start at the right offset.
            int pos1 = 24;

            if (para1 != -1)
            {
                settings.Bf9LkmG1r = this.ReadString(ref pos1, para1);
            }

            if (para2 != -1)
            {
                settings.lw2Par6M7 = this.ReadString(ref pos1, para2);
            }

            if (para3 != -1)
            {
                settings.OMB1nxhxT = this.ReadString(ref pos1, para3);
            }

            if (addresssize != -1)
            {
                settings.PageFieldStyleName = this.ReadString(ref pos1, addresssize);
            }

            if (cmdsize != -1)
            {
                settings.TableStyleName = this.ReadString(ref pos1, cmdsize);
            }

            if (unamesize != -1)
            {
                settings.VacatedStyleName = this.ReadString(ref pos1, unamesize);
            }

            // Format rules (251) are parsed by ReadFormatRule, other records are kept raw, and 10,
            // 176, 574 or 2050 ends the run with the type pushed back; Read's own loop then
            // handles 2050.
            if (settings.FormatRecordCount + settings.SelectionRecordCount != 0)
            {
                ArrayList list = new ArrayList();
                settings.RawRecords = list;

                while (true)
                {
                    recordType = reader.ReadUInt16(headerBuffer);

                    switch (recordType)
                    {
                        case 10:
                        case 176:
                        case 574:
                        case 2050:

                            reader.SeekFromCurrent(-2);

                            return;

                        case 251:

                            ReadFormatRule();

                            continue;

                        default:

                            AppendRecord();

                            list.Add(data);

                            continue;
                    }
                }
            }
        }

        /// <summary>
        /// Adds fields, listed as signed 16-bit indexes, to one axis. The first list goes to
        /// RowFields unless there are no row dimensions, in which case it goes to ColumnFields;
        /// later lists go to ColumnFields. A negative index stands for the data pseudo-field, which
        /// is added and given that collection's axis. The record is read and applied only when
        /// FeatureFlags.iew(17480) returns true.
        /// </summary>
        private void ReadFieldIndexes(bool row)
        {
            if (PQgEpWNGkbkY4GTM1Z9N.FeatureFlags.iew(17480))
            {
                ReadRecord();

                PivotFieldCollection cols = null;

                if (row == true)
                {
                    if (this.rowDimensionCount != 0)
                    {
                        cols = pivotTable.RowFields;
                    }
                    else
                    {
                        cols = pivotTable.ColumnFields;
                    }
                }
                else
                {
                    cols = pivotTable.ColumnFields;
                }

                for (var i = 0; i < data.Length; i += 2)
                {
                    int index = System.BitConverter.ToInt16(data, i);

                    if (index < 0)
                    {
                        cols.Add(dataPivotField);

                        dataPivotField.Axis = cols.Axis;
                        continue;
                    }

                    var field = pivotTable.BaseFields[index];

                    cols.Add(field);
                }
            }
        }

        /// <summary>
        /// Each 6-byte entry holds a base-field index, a value stored as IhmuH6lbR on a new
        /// FieldLink, and a shape id passed to worksheet.Shapes.gqwW0lPE0; a 12-byte record gives
        /// two page fields.
        /// </summary>
        private void ReadPageFields()
        {
            if (PQgEpWNGkbkY4GTM1Z9N.FeatureFlags.iew(17484))
            {
                return;
            }

            ReadRecord();

            for (var i = 0; i < data.Length; i += 6)
            {
                PivotField field = pivotTable.BaseFields[(int)System.BitConverter.ToUInt16(data, i)];

                pivotTable.PageFields.Add(field);

                field.PageFieldLink = new DataFieldLinks.FieldLink(field);
                field.PageFieldLink.IhmuH6lbR = System.BitConverter.ToInt16(data, i + 2);

                int shapeId = System.BitConverter.ToUInt16(data, i + 4);
                worksheet.Shapes.gqwW0lPE0(shapeId);
            }
        }

        /// <summary>
        /// Appends a data field to DataFields at the next position, linked to the base field whose
        /// index is in bytes 0-1. The record is read and applied only when FeatureFlags.iew(17488)
        /// returns true.
        /// </summary>
        private void ReadDataField()
        {
            if (PQgEpWNGkbkY4GTM1Z9N.FeatureFlags.iew(17488))
            {
                ReadRecord();

                PivotFieldCollection cols = pivotTable.DataFields;

                PivotField col = new PivotField();
                col.OwnerCollection = cols;
                col.SetPosition(cols.Count);

                cols.Add(col);

                int pos1 = System.BitConverter.ToUInt16(data, 0);
                col.BaseField = pivotTable.BaseFields[pos1];

                PivotDataFieldSettings.DataFieldInfo pfdi;
                col.DataFieldSettings = pfdi = new PivotDataFieldSettings.DataFieldInfo();

                PivotDataFieldSettings.DataFieldInfo dataInfo = pfdi;

                dataInfo.bhh = col;

                // Codes 0 to 10 in byte 2 map to the functions below; any other code leaves
                // UH3OGF7Nn at its default.
                switch (data[2])
                {
                    case 0:

                        dataInfo.UH3OGF7Nn = ConsolidationFunction.Sum;

                        break;

                    case 1:

                        dataInfo.UH3OGF7Nn = ConsolidationFunction.Count;

                        break;

                    case 2:

                        dataInfo.UH3OGF7Nn = ConsolidationFunction.Average;

                        break;

                    case 3:

                        dataInfo.UH3OGF7Nn = ConsolidationFunction.Max;

                        break;

                    case 4:

                        dataInfo.UH3OGF7Nn = ConsolidationFunction.Min;

                        break;

                    case 5:

                        dataInfo.UH3OGF7Nn = ConsolidationFunction.Product;

                        break;

                    case 6:

                        dataInfo.UH3OGF7Nn = ConsolidationFunction.CountNums;

                        break;

                    case 7:

                        dataInfo.UH3OGF7Nn = ConsolidationFunction.StdDev;

                        break;

                    case 8:

                        dataInfo.UH3OGF7Nn = ConsolidationFunction.StdDevp;

                        break;

                    case 9:

                        dataInfo.UH3OGF7Nn = ConsolidationFunction.Var;

                        break;

                    case 10:

                        dataInfo.UH3OGF7Nn = ConsolidationFunction.Varp;

                        break;

                    default:

                        break;
                }

                // Byte 4 is the display format, and the 16-bit values at 6, 8 and 10 follow; the
                // one at 10 is also looked up through GikXRCuE1.
                dataInfo.jlBlUujTK = (PivotFieldDataDisplayFormat)data[4];
                dataInfo.chihnSfSD = System.BitConverter.ToInt16(data, 6);
                dataInfo.OqXptaWdg = System.BitConverter.ToInt16(data, 8);
                dataInfo.Yd9krBOKn = System.BitConverter.ToInt16(data, 10);
                dataInfo.UGJM5589e = worksheets.GikXRCuE1(dataInfo.Yd9krBOKn);

                // The name has its length at 12, with 0xFFFF meaning none; the flag byte at 14
                // picks ASCII or UTF-16 text from 15.
                var n = System.BitConverter.ToUInt16(data, 12);
                if (n != 0xFFFF)
                {
                    if (data[14] == 0)
                    {
                        dataInfo.wQEwmYBBp = Encoding.ASCII.GetString(data, 15, n);
                    }
                    else
                    {
                        dataInfo.wQEwmYBBp = Encoding.Unicode.GetString(data, 15, n * 2);
                    }
                }

                // When the pseudo-field exists, each data field gets a matching item whose Index
                // is the field's position, so items follow the order in which data fields are
                // read.
                if (dataPivotField != null)
                {
                    PivotItem item = new PivotItem(dataPivotField.Items);
                    dataPivotField.Items.Add(item);
                    item.Index = col.GetPosition();

                    item.DataField = col;
                }
            }
        }

        /// <summary>
        /// Creates the next base field; its SourceFieldIndex is the count before it is added, so
        /// fields are numbered in record order, and the cache field at that index is attached when
        /// the cache has it. It then reads the field record, up to its item count of 178 item
        /// records, and an optional 0x100 record with view settings.
        /// </summary>
        private void ReadField()
        {
            if (PQgEpWNGkbkY4GTM1Z9N.FeatureFlags.iew(17492))
            {
                return;
            }

            PivotField pf = new PivotField(pivotTable.BaseFields);
            pf.Table = pivotTable;
            pf.SourceFieldIndex = pivotTable.BaseFields.Count;

            //Get pivot item info about this field.
            if (pivotTable.CacheData != null && pivotTable.CacheData.Fields != null)
            {
                if (pf.SourceFieldIndex < pivotTable.CacheData.Fields.Count)
                {
                    pf.SourceCacheField = (PivotCacheFields.PivotCacheField)pivotTable.CacheData.Fields[pivotTable.BaseFields.Count];
                }
            }

            pivotTable.BaseFields.Add(pf);

            ReadRecord();

            System.BitConverter.ToUInt16(data, 2);//data type
            pf.SetAlsoDataField(((data[0] & 0x8) != 0x00));
            int axis = data[0] & 0x0f;

            // The bits of the low nibble are tested in the order row, column, page, data and the
            // first set bit wins, so 0x0A gives Column while bit 3 also marks the field as a data
            // field.
            if ((axis & 1) != 0)
            {
                pf.Axis = PivotFieldType.Row;
            }
            else if ((axis & 2) != 0)
            {
                pf.Axis = PivotFieldType.Column;
            }
            else if ((axis & 4) != 0)
            {
                pf.Axis = PivotFieldType.Page;
            }
            else if ((axis & 8) != 0)
            {
                pf.Axis = PivotFieldType.Data;
            }

            pf.RecordData.Subtotals = System.BitConverter.ToUInt16(data, 4);

            // Bytes 6 and 8 give the item count and the name length, with 0xFFFF meaning no name;
            // the flag byte at 10 picks the encoding of the name at 11.
            var cntItem = System.BitConverter.ToUInt16(data, 6);//count item
            var nameLength = System.BitConverter.ToUInt16(data, 8);//name length
            if (nameLength != 0xFFFF)
            {
                if (data[10] == 0)
                {
                    pf.RecordData.Name = Encoding.ASCII.GetString(data, 11, nameLength);
                }
                else
                {
                    pf.RecordData.Name = System.Text.Encoding.Unicode.GetString(data, 11, nameLength * 2);
                }
            }

            // Reading stops early, with the type pushed back, when a record other than 178
            // appears; 178 records whose first byte is not 0 are read but add no item.
            for (var i = 0; i < cntItem; i++)
            {
                recordType = reader.ReadUInt16(headerBuffer);

                if (recordType != 178)
                {
                    reader.SeekFromCurrent(-2);
                    break;
                }

                ReadRecord();

                if (data[0] == 0)
                {
                    PivotItem pi = new PivotItem(pf.PivotItems);
                    pf.PivotItems.Add(pi);

                    pi.RecordFlags = System.BitConverter.ToUInt16(data, 2);
                    pi.Index = System.BitConverter.ToUInt16(data, 4);
                    var n = System.BitConverter.ToUInt16(data, 6);
                    // The item name uses the same scheme: a length at 6 (0xFFFF for none), a flag
                    // at 8 and text from 9.
                    if (n != 0xFFFF)
                    {
                        if (data[8] == 0)
                        {
                            pi.OwnName = Encoding.ASCII.GetString(data, 9, n);
                        }
                        else
                        {
                            pi.OwnName = System.Text.Encoding.Unicode.GetString(data, 9, n * 2);
                        }
                    }
                }
            }

            recordType = reader.ReadUInt16(headerBuffer);

            switch (recordType)
            {
                case 0x100:

                    ReadRecord();

                    PivotViewFieldData.ColumnData info = pf.ViewSettings;

                    info.FirstFlags = System.BitConverter.ToUInt16(data, 0);
                    info.SecondFlags = data[2];
                    info.AutoShowCount = data[3];
                    info.AutoSortField = System.BitConverter.ToInt16(data, 4);
                    info.AutoShowField = System.BitConverter.ToInt16(data, 6);
                    info.NumberFormatIndex = System.BitConverter.ToInt16(data, 8);
                    info.NumberFormat = worksheets.GikXRCuE1(info.NumberFormatIndex);

                    // A record of 10 bytes or less carries no subtotal caption; a length of -1 at
                    // offset 10 also means none.
                    if (data.Length <= 10)
                    {
                        return;
                    }

                    short _rh = System.BitConverter.ToInt16(data, 10);
                    if (_rh == -1)
                    {
                        return;
                    }

                    // When the caption's 8-bit size fits in the record, it is read from 21 using
                    // the flag byte at 20; 8-bit bytes are widened to UTF-16 pairs.
                    if (_rh + 21 <= data.Length)
                    {
                        byte[] bb = new byte[2 * _rh];
                        if (data[20] == 0)
                        {
                            for (int i = 0; i < _rh; i++)
                                bb[2 * i] = data[21 + i];
                        }
                        else
                        {
                            Array.Copy(data, 21, bb, 0, Math.Min(bb.Length, data.Length - 21));
                        }
                        info.SubtotalCaption = System.Text.Encoding.Unicode.GetString(bb, 0, bb.Length);
                        // A leading '?' is replaced by the field name, so field "Region" with
                        // caption "? Total" gives "Region Total".
                        if (info.SubtotalCaption[0] != '?')
                        {
                            return;
                        }

                        info.SubtotalCaption = pf.RecordData.Name + info.SubtotalCaption.Substring(1);
                        return;
                    }

                    info.SubtotalCaption = System.Text.Encoding.Unicode.GetString(data, 20, _rh * 2);

                    return;

                default:

                    reader.SeekFromCurrent(-2);

                    return;
            }
        }

        /// <summary>
        /// Reads the body of the record whose type was just read and refreshes data and
        /// recordLength from sheetReader.
        /// </summary>
        private void ReadRecord()
        {
            sheetReader.ReadRecordData(reader);
            data = sheetReader.GetRecordData();
            recordLength = sheetReader.GetRecordLength();
        }

        /// <summary>
        /// Hands the current recordType to sheetReader.AppendRecordData and takes the resulting
        /// array as data; the raw collectors store these arrays as they are.
        /// </summary>
        private void AppendRecord()
        {
            sheetReader.AppendRecordData(reader, recordType);
            data = sheetReader.GetRecordData();
        }
    }
}
