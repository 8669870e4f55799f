/*
 * Decodes individual binary worksheet records into cells, rows, columns, page breaks, hyperlinks
 * and workbook country settings. Each reader calls ReadRecordData, which leaves the current
 * record's body in recordData and its size in recordLength, then pulls fields out at fixed byte
 * offsets. Several readers peek at the next record id with reader.ReadUInt16(headerBuffer) and
 * step back two bytes when that record is not theirs, so the next read sees the same id again.
 * Most readers check FeatureFlags.iew with their own key first: some skip the record when it
 * returns true, others read only when it returns true.
 */
using System;
using System.Text;
using Aspose.Cells;
using ArrayFormulas;
using DataTables;
using ErrorValues;
using Resources2;
using Streams;
using TextCodec;

namespace Spreadsheet.Import
{
    internal partial class SheetRecordReader
    {
        /// <summary>
        /// Adds one horizontal break per entry to the collection returned by cells.RbOwrQjRt(). The
        /// record starts with a 16-bit count, followed by 6-byte entries holding row, start column
        /// and end column.
        /// </summary>
        private void ReadHorizontalPageBreaks(MemoryReader reader)
        {
            // When this flag check returns true, nothing is read at all, so recordData and the
            // reader position are left unchanged.
            if (FeatureFlags.iew(16652)) { return; }

            ReadRecordData(reader);
            ushort count = BitConverter.ToUInt16(recordData, 0);
            // Entry i starts at 6 * i + 2. With a count of 2, the fields sit at offsets 2, 4, 6
            // and then 8, 10, 12.
            for (int i = 0; i < count; i++)
            {
                int row = BitConverter.ToUInt16(recordData, 6 * i + 2);
                int startColumn = BitConverter.ToUInt16(recordData, 6 * i + 4);
                int endColumn = BitConverter.ToUInt16(recordData, 6 * i + 6);
                // Swapping keeps startColumn <= endColumn for Add, so a stored pair 10, 3 becomes
                // 3, 10.
                if (endColumn < startColumn) { int tmp = startColumn; startColumn = endColumn; endColumn = tmp; }
                HorizontalPageBreakCollection rhpbc = cells.RbOwrQjRt();
                rhpbc.Add(row, startColumn, endColumn);
            }
        }
        private void ReadVerticalPageBreaks(MemoryReader reader)
        {
            // This is the inverse of the horizontal reader: the record is read only when the flag
            // check returns true, and it is otherwise left in the stream.
            if (FeatureFlags.iew(16656))
            {
                ReadRecordData(reader);
                ushort count = BitConverter.ToUInt16(recordData, 0);
                for (int i = 0; i < count; i++)
                {
                    int column = BitConverter.ToUInt16(recordData, 6 * i + 2);
                    int startRow = BitConverter.ToUInt16(recordData, 6 * i + 4);
                    int endRow = BitConverter.ToUInt16(recordData, 6 * i + 6);
                    // After the swap, startRow <= endRow. Note that Add here takes the row span
                    // first and the column last, the reverse order of the horizontal Add.
                    if (endRow < startRow) { int tmp = startRow; startRow = endRow; endRow = tmp; }
                    VerticalPageBreakCollection rvpbc = cells.Dl2ahC4dX();
                    rvpbc.Add(startRow, endRow, column);
                }
            }
        }
        /// <summary>
        /// Reads a formula cell, then looks at the following record to attach any companion data.
        /// That data can be an array formula, a shared formula, a data table, or a cached string
        /// result.
        /// </summary>
        private void ReadFormulaCell(MemoryReader reader)
        {
            if (FeatureFlags.iew(16660))
            {
                ReadRecordData(reader);
                ushort row = BitConverter.ToUInt16(recordData, 0);
                ushort column = BitConverter.ToUInt16(recordData, 2);
                ushort formatIndex = BitConverter.ToUInt16(recordData, 4);
                Cell cell = GetCell(row, column);
                cell.SetStyleIndex(formatIndex);
                // The formula record has to be handed to the cell before any further
                // ReadRecordData call, because each later read overwrites recordData.
                cell.ReadFormulaRecord(recordData, fileFormat);
                // This peeks at the next record id. Every branch that does not consume that record
                // rewinds two bytes so the id can be read again.
                recordId = reader.ReadUInt16(headerBuffer);
                switch (recordId)
                {
                    case 0x221:
                        // A string record may follow the array formula record. If one does, its
                        // text becomes the cell's loaded value.
                        ReadArrayFormula(cell, reader);
                        recordId = reader.ReadUInt16(headerBuffer);
                        if (recordId == 0x207)
                        {
                            string arrayText = ReadLongString(reader);
                            cell.SetLoadedValue(arrayText);
                        }
                        else
                        {
                            // No string record follows here, so the peeked id is put back.
                            reader.SeekFromCurrent(-2);
                        }
                        break;

                    case 0x207:
                        string text = ReadLongString(reader);
                        cell.SetLoadedValue(text);
                        break;

                    case 0x4BC:
                        // After a shared formula, either an array formula or a string record may
                        // follow. Any other id is rewound.
                        ReadSharedFormula(cell, reader);
                        recordId = reader.ReadUInt16(headerBuffer);
                        switch (recordId)
                        {
                            case 0x221:
                                ReadArrayFormula(cell, reader);
                                return;

                            case 0x207:
                                {
                                    string sharedText = ReadLongString(reader);
                                    cell.SetLoadedValue(sharedText);
                                    return;
                                }
                        }
                        reader.SeekFromCurrent(-2);
                        return;

                    case 0x236:
                        ReadDataTable(cell, reader);
                        recordId = reader.ReadUInt16(headerBuffer);
                        if (recordId == 0x207)
                        {
                            string tableText;
                            ReadRecordData(reader);
                            // The string is decoded inline from a single record with no
                            // continuation handling. Byte 2 selects 8-bit text, read with
                            // Encoding.ASCII (which turns bytes above 0x7F into '?'), or UTF-16.
                            // The text starts at offset 3.
                            if (recordData[2] == 0)
                            {
                                tableText = Encoding.ASCII.GetString(recordData, 3, recordData.Length - 3);
                            }
                            else
                            {
                                tableText = Encoding.Unicode.GetString(recordData, 3, recordData.Length - 3);
                            }
                            cell.SetLoadedValue(tableText);
                        }
                        else
                        {
                            reader.SeekFromCurrent(-2);
                        }
                        break;

                    default:
                        // Any other record does not belong to this formula, so its id is returned
                        // to the stream.
                        reader.SeekFromCurrent(-2);
                        break;
                }
            }
        }

        /// <summary>
        /// Assembles a string that may be split across a first record and any number of
        /// continuation records, stopping once the declared character count is used up. The first
        /// record holds the total character count in bytes 0-1 and option bits in byte 2.
        /// </summary>
        internal string ReadLongString(MemoryReader reader)
        {
            int remaining = 0;
            string text = null;
            bool isCompressed;
            int offset;
            int charCount;
            // When this flag check returns true, the first record is not read. The loop's first
            // pass then reuses the recordId field that is already set, without reading a new id.
            // Because remaining stays 0, only that one chunk is read, and text starts from null
            // (null + chunk gives chunk).
            bool resumed = FeatureFlags.iew(16664);
            if (!resumed)
            {
                ReadRecordData(reader);
                remaining = BitConverter.ToUInt16(recordData, 0);
                isCompressed = (recordData[2] & 1) == 0;
                bool hasExtendedData = (recordData[2] & 4) != 0;
                bool hasRichText = (recordData[2] & 8) != 0;
                // Worked example: option byte 0x09 means uncompressed with the 8 bit set, so
                // offset = 3 + 2 = 5. For recordLength 25, charCount = (25 - 5) / 2 = 10.
                offset = 3 + (hasRichText ? 2 : 0) + (hasExtendedData ? 4 : 0);
                charCount = (recordLength - offset) / (isCompressed ? 1 : 2);
                text = ByteStringDecoder.ReadChars(recordData, offset, isCompressed, charCount);
                remaining -= charCount;
            }
            while (resumed || remaining > 0)
            {
                bool isContinue = false;
                if (!resumed)
                {
                    recordId = reader.ReadUInt16(headerBuffer);
                    isContinue = recordId == 0x3c;
                }
                resumed = false;
                // A record that is neither a continuation (0x3c) nor 0x207 ends the string early.
                // Its id is rewound and the text gathered so far is returned, even if remaining is
                // still above zero.
                if (!isContinue && recordId != 0x207)
                {
                    reader.SeekFromCurrent(-2);
                    return text;
                }
                ReadRecordData(reader);
                // Each continuation chunk has its own option byte at offset 0, so the width can
                // change from chunk to chunk. The characters start at offset 1.
                isCompressed = (recordData[0] & 1) == 0;
                offset = 1;
                charCount = (recordLength - 1) / (isCompressed ? 1 : 2);
                text = text + ByteStringDecoder.ReadChars(recordData, offset, isCompressed, charCount);
                remaining -= charCount;
            }
            return text;
        }

        /// <summary>
        /// Stores an array formula over a cell range. Rows are 16-bit values, but columns take one
        /// byte each (bytes 4 and 5), so only columns 0-255 can be described.
        /// </summary>
        private void ReadArrayFormula(Cell cell, MemoryReader reader)
        {
            if (FeatureFlags.iew(16668)) { return; }

            ReadRecordData(reader);
            CellArea area = new CellArea();
            area.StartRow = BitConverter.ToUInt16(recordData, 0);
            area.EndRow = BitConverter.ToUInt16(recordData, 2);
            area.StartColumn = recordData[4];
            area.EndColumn = recordData[5];
            // The formula bytes are everything from offset 12 onward. A record shorter than 12
            // bytes would make this array size negative.
            byte[] destinationArray = new byte[recordLength - 12];
            Array.Copy(recordData, 12, destinationArray, 0, destinationArray.Length);
            cell.SetArrayFormula(new ArrayFormula(area, true, destinationArray));
            cell.GetFormulaResult().method_8(true);
        }

        /// <summary>
        /// Builds a DataTableRecord from the range and the option byte. The option byte decides
        /// which input cell references follow at offset 8.
        /// </summary>
        private void ReadDataTable(Cell cell, MemoryReader reader)
        {
            if (FeatureFlags.iew(16672)) { return; }

            ReadRecordData(reader);
            DataTableRecord format = new DataTableRecord();
            CellArea area = new CellArea();
            area.StartRow = BitConverter.ToUInt16(recordData, 0);
            area.EndRow = BitConverter.ToUInt16(recordData, 2);
            area.StartColumn = recordData[4];
            area.EndColumn = recordData[5];
            format.Range = area;
            format.SetOptions(recordData[6]);
            // With two inputs, the row input is read first (offsets 8-10) and the column input
            // second (12-14). With one input, that input takes offsets 8-10 in either case.
            if (format.HasTwoInputs())
            {
                format.RowInputRow = BitConverter.ToUInt16(recordData, 8);
                format.RowInputColumn = BitConverter.ToUInt16(recordData, 10);
                format.ColumnInputRow = BitConverter.ToUInt16(recordData, 12);
                format.ColumnInputColumn = BitConverter.ToUInt16(recordData, 14);
            }
            else if (format.HasColumnInputOnly())
            {
                format.ColumnInputRow = BitConverter.ToUInt16(recordData, 8);
                format.ColumnInputColumn = BitConverter.ToUInt16(recordData, 10);
            }
            else
            {
                format.RowInputRow = BitConverter.ToUInt16(recordData, 8);
                format.RowInputColumn = BitConverter.ToUInt16(recordData, 10);
            }
            cell.SetDataTableRecord(format);
        }
        /// <summary>
        /// Same range layout as ReadArrayFormula, but the formula bytes start at offset 8, and
        /// ArrayFormula is built with false instead of true. The record is read only when the flag
        /// check returns true.
        /// </summary>
        private void ReadSharedFormula(Cell cell, MemoryReader reader)
        {
            if (FeatureFlags.iew(16676))
            {
                ReadRecordData(reader);
                CellArea area = new CellArea();
                area.StartRow = BitConverter.ToUInt16(recordData, 0);
                area.EndRow = BitConverter.ToUInt16(recordData, 2);
                area.StartColumn = recordData[4];
                area.EndColumn = recordData[5];
                byte[] destinationArray = new byte[recordLength - 8];
                Array.Copy(recordData, 8, destinationArray, 0, destinationArray.Length);
                cell.SetArrayFormula(new ArrayFormula(area, false, destinationArray));
            }
        }
        /// <summary>
        /// The column is a single byte (recordData[2]). Byte 7 selects boolean or error, and byte 6
        /// carries the value.
        /// </summary>
        private void ReadBoolErrorCell(MemoryReader reader)
        {
            if (FeatureFlags.iew(16680)) { return; }

            ReadRecordData(reader);
            ushort row = BitConverter.ToUInt16(recordData, 0);
            byte column = recordData[2];
            ushort formatIndex = BitConverter.ToUInt16(recordData, 4);
            byte value = recordData[6];
            byte isError = recordData[7];
            Cell cell = GetCell(row, column);
            cell.SetStyleIndex(formatIndex);
            if (isError == 0)
            {
                // Any nonzero value byte becomes true. For example, 0x01 gives true and 0x00 gives
                // false.
                bool flag = (value == 0) ? false : true;
                cell.SetLoadedValue((object)flag);
            }
            else
            {
                // For errors, the raw byte goes through AlignmentConverter.FHxKqbhMF, and whatever
                // that returns is stored as the loaded value.
                cell.SetLoadedValue(AlignmentConverter.FHxKqbhMF(value));
            }
        }
        /// <summary>
        /// Creates or fetches the cell only to give it a style index. No value is set.
        /// </summary>
        private void ReadBlankCell(MemoryReader reader)
        {
            ReadRecordData(reader);
            ushort row = BitConverter.ToUInt16(recordData, 0);
            byte column = recordData[2];
            ushort formatIndex = BitConverter.ToUInt16(recordData, 4);
            Cell cell = GetCell(row, column);
            cell.SetStyleIndex(formatIndex);
        }
        private void ReadCountrySettings(MemoryReader reader)
        {
            ReadRecordData(reader);
            // Both 16-bit codes are mapped through ToCountryCode. Unmapped codes fall back to
            // CountryCode.Default.
            worksheets.GetWorkbook().Settings.LanguageCode = ToCountryCode(BitConverter.ToUInt16(recordData, 0));
            worksheets.GetWorkbook().Settings.Region = ToCountryCode(BitConverter.ToUInt16(recordData, 2));
        }
        /// <summary>
        /// Maps a numeric country code to the enum. For example, 0x31 (49) gives Germany and 0x2c
        /// (44) gives UnitedKingdom. Code 0 and any code not listed give Default, as does every
        /// code when the flag check returns true.
        /// </summary>
        private CountryCode ToCountryCode(int code)
        {
            if (FeatureFlags.iew(16684)) return CountryCode.Default;
            switch (code)
            {
                case 0x37:
                    return CountryCode.Brazil;

                case 20:
                    return CountryCode.Egypt;

                case 30:
                    return CountryCode.Greece;

                case 0x1f:
                    return CountryCode.Netherlands;

                case 0x20:
                    return CountryCode.Belgium;

                case 0x21:
                    return CountryCode.France;

                case 0x22:
                    return CountryCode.Spain;

                case 0x24:
                    return CountryCode.Hungary;

                case 0x27:
                    return CountryCode.Italy;

                case 0x29:
                    return CountryCode.Switzerland;

                case 0x2b:
                    return CountryCode.Austria;

                case 0x2c:
                    return CountryCode.UnitedKingdom;

                case 0x2d:
                    return CountryCode.Denmark;

                case 0x2e:
                    return CountryCode.Sweden;

                case 0x2f:
                    return CountryCode.Norway;

                case 0x30:
                    return CountryCode.Poland;

                case 0x31:
                    return CountryCode.Germany;

                case 0x34:
                    return CountryCode.Mexico;

                case 0:
                    return CountryCode.Default;

                case 1:
                    return CountryCode.USA;

                case 2:
                    return CountryCode.Canada;

                case 3:
                    return CountryCode.LatinAmeric;

                case 7:
                    return CountryCode.Russia;

                case 0x3d:
                    return CountryCode.Australia;

                case 0x40:
                    return CountryCode.NewZealand;

                case 0x42:
                    return CountryCode.Thailand;

                case 0xd5:
                    return CountryCode.Algeria;

                case 0x51:
                    return CountryCode.Japan;

                case 0x52:
                    return CountryCode.SouthKorea;

                case 0x54:
                    return CountryCode.VietNam;

                case 0x56:
                    return CountryCode.China;

                case 90:
                    return CountryCode.Turkey;

                case 0x5b:
                    return CountryCode.India;

                case 0xd8:
                    return CountryCode.Morocco;

                case 0xda:
                    return CountryCode.Libya;

                case 0x15f:
                    return CountryCode.Portugal;

                case 0x166:
                    return CountryCode.Finland;

                case 0x162:
                    return CountryCode.Iceland;

                case 0x1a4:
                    return CountryCode.Czech;

                case 0x376:
                    return CountryCode.Taiwan;

                case 0x3d5:
                    return CountryCode.Iran;

                case 0x3c1:
                    return CountryCode.Lebanon;

                case 0x3c2:
                    return CountryCode.Jordan;

                case 0x3c3:
                    return CountryCode.Syria;

                case 0x3c4:
                    return CountryCode.Iraq;

                case 0x3c5:
                    return CountryCode.Kuwait;

                case 0x3c6:
                    return CountryCode.Saudi;

                case 0x3cb:
                    return CountryCode.UnitedArabEmirates;

                case 0x3cc:
                    return CountryCode.Israel;

                case 0x3ce:
                    return CountryCode.Qatar;
            }
            return CountryCode.Default;
        }

        /// <summary>
        /// Applies per-cell style indexes for a run of columns in one row. It skips cells whose
        /// index adds nothing over the row's or column's format, so those cells are never created.
        /// </summary>
        private void ReadRowDifferences(MemoryReader reader, ushort[] columnFormats)
        {
            if (FeatureFlags.iew(16688))
            {
                ReadRecordData(reader);
                ushort row = BitConverter.ToUInt16(recordData, 0);
                byte firstColumn = recordData[2];
                SelectRow(row);
                ushort rowFormat = (ushort)currentRow.GetStoredStyleIndex();
                // The loop count is recordData.Length / 2 - 3, which is (Length - 6) / 2. A
                // 12-byte record yields 3 indexes at offsets 4, 6 and 8.
                for (int i = 0; i < (recordData.Length / 2 - 3); i++)
                {
                    ushort formatIndex = BitConverter.ToUInt16(recordData, 4 + (2 * i));
                    // When the row's stored style index is 15, each cell is compared with the
                    // columnFormats entry for its column, which ReadColumnInfo fills when given
                    // the same array. Columns beyond the array always get a cell.
                    if (rowFormat == 15)
                    {
                        int columnIndex = firstColumn + i;
                        if (columnIndex < columnFormats.Length && formatIndex == columnFormats[columnIndex])
                        {
                            continue;
                        }
                    }
                    else if (rowFormat == formatIndex)
                    {
                        // For any other row style, a cell whose index equals the row's own style
                        // is skipped.
                        continue;
                    }
                    Cell cell = GetCell(row, firstColumn + i);
                    cell.SetStyleIndex(formatIndex);
                }
            }
        }
        private void ReadSheetProperty(MemoryReader reader)
        {
            ReadRecordData(reader);
            byte property = recordData[0];
            ushort value = BitConverter.ToUInt16(recordData, 2);
            ushort nextRecordId = reader.ReadUInt16(headerBuffer);
            // The two values are applied only when the next record id is not 0x80. Either way, the
            // id is rewound so it is read again.
            if (nextRecordId != 0x80)
            {
                cells.SetDefaultRowHeightOptions(property);
                cells.aZAkIWX4D = value;
            }
            reader.SeekFromCurrent(-2);
        }
        /// <summary>
        /// Converts the stored standard character width into a width in characters. A stored value
        /// of 8 leaves the standard width untouched.
        /// </summary>
        private void ReadColumnWidth(MemoryReader reader)
        {
            if (FeatureFlags.iew(16692)) { return; }

            ReadRecordData(reader);
            ushort charWidth = BitConverter.ToUInt16(recordData, 0);
            if (charWidth != 8)
            {
                int num = charWidth * 8;
                double width = 0.0;
                // Worked numbers: charWidth 9 gives num = 72 and width (72 - 5) / 7 ≈ 9.571.
                // charWidth 1 gives num = 8, which is below 12, so width = 8 / 12 ≈ 0.667.
                if (num >= 12)
                {
                    width = (num - 5) / 7.0;
                }
                else
                {
                    width = ((double)num) / 12.0;
                }
                cells.Columns.SetStandardWidthInCharacters(width);
            }
            recordId = reader.ReadUInt16(headerBuffer);
            // A directly following 0x200 record is read and discarded so it does not reach the
            // next reader. Any other id is rewound.
            if (recordId == 0x200)
            {
                ReadRecordData(reader);
            }
            else
            {
                reader.SeekFromCurrent(-2);
            }
        }
        /// <summary>
        /// Sets a row's height and option bits, then updates the sheet-wide maximum row outline
        /// level.
        /// </summary>
        private void ReadRowInfo(MemoryReader reader)
        {
            if (FeatureFlags.iew(16696)) { return; }

            ReadRecordData(reader);
            ushort rowIndex = BitConverter.ToUInt16(recordData, 0);
            ushort height = (ushort)cells.GetStandardHeightTwips();
            // Bit 15 of the 16-bit height is masked off when set, so 0x8118 gives 0x0118. The
            // initial standard height is always overwritten by one of these branches.
            if ((recordData[7] & 0x80) == 0)
            {
                height = BitConverter.ToUInt16(recordData, 6);
            }
            else
            {
                height = (ushort)(BitConverter.ToUInt16(recordData, 6) & 0x7fff);
            }
            Row row = rows.akb(rowIndex, false, false);
            row.xQwj6YpWX(height);
            uint l = BitConverter.ToUInt32(recordData, 12);
            if ((l & 0xf0000000) != 0)
            {
                // Any of the top four bits are moved down 16 places into bits 12-15, and the
                // original top bits are cleared. For example, 0x10000100 becomes 0x1100.
                l = ((l & 0xf0000000) >> 0x10) | (l & 0xfffffff);
            }
            if ((l & 0x100) == 0)
            {
                l &= 0xfffffff0;
                l |= 0x100;
            }
            // If bits 16-27 are all zero, 0xf0000 is set.
            if ((l & 0xfff0000) == 0)
            {
                l |= 0xf0000;
            }
            // Height is unsigned, so this branch runs only for a height of 0, which adds bit 0x20.
            if (height <= 0)
            {
                l |= 0x20;
            }
            row.method_9((int)l);
            if (row.GetOutlineLevel() > cells.GetMaxRowOutlineLevel())
            {
                cells.SetMaxRowOutlineLevel(row.GetOutlineLevel());
            }
        }
        /// <summary>
        /// Loads column settings into each column in the record's range. It also records each
        /// column's style index in columnFormats, which ReadRowDifferences consults when given the
        /// same array.
        /// </summary>
        private void ReadColumnInfo(MemoryReader reader, ushort[] columnFormats)
        {
            if (FeatureFlags.iew(16700))
            {
                ReadRecordData(reader);
                ushort firstColumn = BitConverter.ToUInt16(recordData, 0);
                ushort lastColumn = BitConverter.ToUInt16(recordData, 2);
                // A range reaching column 256 or beyond goes to the object from
                // cells.Columns.method_0() instead of per-column objects. Its style index is
                // copied into columnFormats from firstColumn through 255, and a firstColumn above
                // 255 copies nothing. This branch does not touch the maximum column outline level.
                if (lastColumn >= 0x100)
                {
                    cells.Columns.method_0().LoadColumnRecord(recordData);
                    cells.Columns.method_0().RCON39ndS(firstColumn);
                    for (int j = firstColumn; j <= 0xff; j++)
                    {
                        columnFormats[j] = (ushort)cells.Columns.method_0().GetStyleIndex();
                    }
                }
                else
                {
                    // Here lastColumn is at most 255, so the loop stays within the columns that
                    // columnFormats entries 0-255 cover.
                    for (int i = firstColumn; i <= lastColumn; i++)
                    {
                        if (i > 0xff)
                        {
                            return;
                        }
                        Column column = cells.Columns[i];
                        column.LoadColumnRecord(recordData);
                        if (column.GetOutlineLevel() > cells.GetMaxColumnOutlineLevel())
                        {
                            cells.SetMaxColumnOutlineLevel(column.GetOutlineLevel());
                        }
                        columnFormats[i] = (ushort)column.GetStyleIndex();
                    }
                }
            }
        }
        /// <summary>
        /// Byte 8 selects 8-bit compressed or UTF-16 text starting at offset 9. The 16-bit length
        /// at offset 6 counts characters, so UTF-16 text spans length * 2 bytes.
        /// </summary>
        private void ReadStringCell(MemoryReader reader)
        {
            if (FeatureFlags.iew(16704))
            {
                ReadRecordData(reader);
                ushort row = BitConverter.ToUInt16(recordData, 0);
                byte column = recordData[2];
                ushort formatIndex = BitConverter.ToUInt16(recordData, 4);
                int length = BitConverter.ToUInt16(recordData, 6);
                string str;
                if (length > 0)
                {
                    str = (recordData[8] == 0) ? ByteStringDecoder.ReadCompressedChars(recordData, 9, length) : Encoding.Unicode.GetString(recordData, 9, length * 2);
                }
                else
                {
                    str = "";
                }
                Cell cell = GetCell(row, column);
                cell.SetStyleIndex(formatIndex);
                // Unlike the numeric and boolean readers, which call SetLoadedValue, the text is
                // stored through PutValue. A zero length gives "".
                cell.PutValue(str);
            }
        }
        /// <summary>
        /// The value is the 8-byte double at offset 6, stored as read. The column is the single
        /// byte at offset 2.
        /// </summary>
        private void ReadNumberCell(MemoryReader reader)
        {
            ReadRecordData(reader);
            ushort row = BitConverter.ToUInt16(recordData, 0);
            byte column = recordData[2];
            ushort formatIndex = BitConverter.ToUInt16(recordData, 4);
            double d = BitConverter.ToDouble(recordData, 6);
            Cell cell = GetCell(row, column);
            cell.SetStyleIndex(formatIndex);
            cell.SetLoadedValue(d);
        }
        /// <summary>
        /// Decodes a 32-bit packed number into a double, using the same decoding as
        /// ReadRkNumberRow.
        /// </summary>
        private void ReadRkNumberCell(MemoryReader reader)
        {
            if (FeatureFlags.iew(16708))
            {
                ReadRecordData(reader);
                ushort row = BitConverter.ToUInt16(recordData, 0);
                byte column = recordData[2];
                ushort formatIndex = BitConverter.ToUInt16(recordData, 4);
                int num = BitConverter.ToInt32(recordData, 6);
                double num2 = 0.0;
                // Bit 1 set means the upper 30 bits are a signed integer. The arithmetic shift
                // keeps the sign, so 49383 >> 2 = 12345.
                if ((num & 2) != 0)
                {
                    num2 = num >> 2;
                }
                else
                {
                    // With bit 1 clear, the two low bits are dropped and the remaining 32 bits
                    // become the high half of a double. For example, 0x3FF00000 gives
                    // 0x3FF0000000000000, which is 1.0.
                    long num3 = ((long)(num & 0xfffffffc)) << 0x20;
                    num2 = BitConverter.Int64BitsToDouble(num3);
                }
                if ((num & 1) != 0)
                {
                    // Bit 0 divides the result by 100. Continuing the integer example, 49383 has
                    // both low bits set and yields 12345 / 100 = 123.45.
                    num2 /= 100.0;
                }
                Cell cell = GetCell(row, column);
                cell.SetStyleIndex(formatIndex);
                cell.SetLoadedValue(num2);
            }
        }
        /// <summary>
        /// Stores consecutive packed numbers across one row, starting at the 16-bit column at
        /// offset 2. Each entry is a 2-byte style index followed by the 4-byte packed value.
        /// </summary>
        private void ReadRkNumberRow(MemoryReader reader)
        {
            if (FeatureFlags.iew(16712))
            {
                ReadRecordData(reader);
                ushort row = BitConverter.ToUInt16(recordData, 0);
                SelectRow(row);
                ushort firstColumn = BitConverter.ToUInt16(recordData, 2);
                // The entry count ignores the 4-byte header and 2 trailing bytes. With
                // recordLength 18, (18 - 6) / 6 = 2 entries, at offsets 4 and 10.
                int num = (recordLength - 6) / 6;
                for (int i = 0; i < num; i++)
                {
                    ushort formatIndex = BitConverter.ToUInt16(recordData, 4 + (6 * i));
                    int num3 = BitConverter.ToInt32(recordData, 6 + (6 * i));
                    double num4 = 0.0;
                    if ((num3 & 2) != 0)
                    {
                        num4 = num3 >> 2;
                    }
                    else
                    {
                        long num5 = ((long)(num3 & 0xfffffffc)) << 0x20;
                        num4 = BitConverter.Int64BitsToDouble(num5);
                    }
                    if ((num3 & 1) != 0)
                    {
                        num4 /= 100.0;
                    }
                    Cell cell = GetCell(row, firstColumn + i);
                    cell.SetStyleIndex(formatIndex);
                    cell.SetLoadedValue(num4);
                }
            }
        }
        /// <summary>
        /// Despite the method name, the 32-bit value at offset 6 is used as an index into the
        /// shared strings, which set the cell's string.
        /// </summary>
        private void ReadCellNote(MemoryReader reader)
        {
            ReadRecordData(reader);
            ushort row = BitConverter.ToUInt16(recordData, 0);
            byte column = recordData[2];
            ushort formatIndex = BitConverter.ToUInt16(recordData, 4);
            int noteIndex = BitConverter.ToInt32(recordData, 6);
            Cell cell = GetCell(row, column);
            cell.SetStyleIndex(formatIndex);
            cells.GetSharedStrings().SetCellString(cell, noteIndex);
        }
        /// <summary>
        /// Hands the whole record to the sheet's hyperlink collection. It then checks for an
        /// immediately following 0x800 record carrying screen tip text.
        /// </summary>
        private void ReadHyperlink(MemoryReader reader)
        {
            if (FeatureFlags.iew(16716))
            {
                ReadRecordData(reader);
                currentSheet.Hyperlinks.lyDEcrVju(recordData);
                recordId = reader.ReadUInt16(headerBuffer);
                if (recordId == 0x800)
                {
                    ReadRecordData(reader);
                    // The tip goes to the most recently added hyperlink and is dropped if the
                    // collection is empty.
                    if (currentSheet.Hyperlinks.Count != 0)
                    {
                        Hyperlink link = currentSheet.Hyperlinks[currentSheet.Hyperlinks.Count - 1];
                        // The tip is decoded as UTF-16 from offset 10, leaving off the record's
                        // last 2 bytes.
                        link.ScreenTip = Encoding.Unicode.GetString(recordData, 10, recordData.Length - 12);
                    }
                }
                else
                {
                    reader.SeekFromCurrent(-2);
                }
            }
        }

    }
}
