namespace FormulaTokenRewriting {
    using System;
    using Aspose.Cells;
    using Aspose.Cells.Tables;
    using Codecs;
    using Resources2;

    internal partial class BiffRecordCodec
    {
        /// <summary>
        /// Walks a formula token stream and moves row references after rows are inserted (positive
        /// delta) or removed (negative delta) at startIndex. Each case must advance offset by
        /// exactly its token's length, or every later token is misread. References removed entirely
        /// are turned into their deleted form in place, and nothing is ever resized.
        /// </summary>
        internal static void AdjustPtgTokens(Worksheet worksheet, bool shiftReferences, int startIndex, int delta, int readBase, int writeBase, int offset, int end, byte[] tokens)
        {
            if (!FeatureFlags.Check(20908))
            {
                return;
            }
            // An offset of -1 means the whole buffer. The first 4 bytes hold the token length as
            // an Int32, so a stored length of 20 walks bytes 4 to 23.
            if (offset == -1)
            {
                offset = 4;
                end = 4 + BitConverter.ToInt32(tokens, 0);
            }
            while (offset < end)
            {
                int row;
                int lastRow;
                int externIndex;
                bool rowFlag;
                bool lastRowFlag;
                switch (tokens[offset])
                {
                    case 1:
                    case 2:
                        if (shiftReferences)
                        {
                            row = BitConverter.ToInt32(tokens, offset + 1);
                            if (row >= startIndex)
                            {
                                row += delta;
                                // This form is never marked deleted. Rows at or after startIndex
                                // move by delta, and a result past the last row (1048575) is
                                // clamped to that row.
                                if (row > 1048575) row = 1048575;
                                ByteReader.WriteRow(tokens, offset + 1, row, 0, false, false);
                            }
                        }
                        offset += 7;
                        break;
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    case 16:
                    case 17:
                    case 18:
                    case 19:
                    case 20:
                    case 21:
                    case 22:
                        offset++;
                        break;
                    case 23:
                        // This is a length-prefixed string of 2-byte characters plus a 3-byte
                        // header. For example, a count of 5 skips 13 bytes.
                        offset += BitConverter.ToUInt16(tokens, offset + 1) * 2 + 3;
                        break;
                    case 25:
                        if (tokens[offset + 1] == 4)
                        {
                            offset += BitConverter.ToUInt16(tokens, offset + 4) + 4;
                        }
                        else
                        {
                            offset += 4;
                        }
                        break;
                    case 28:
                    case 29:
                        offset += 2;
                        break;
                    case 31:
                        offset += 9;
                        break;
                    case 32:
                    case 64:
                    case 96:
                        offset += 15;
                        break;
                    case 30:
                    case 33:
                    case 65:
                    case 97:
                        offset += 3;
                        break;
                    case 34:
                    case 66:
                    case 98:
                        offset += 4;
                        break;
                    case 35:
                    case 67:
                    case 99:
                        offset += 5;
                        break;
                    case 36:
                    case 68:
                    case 100:
                        if (shiftReferences)
                        {
                            row = BitConverter.ToInt32(tokens, offset + 1);
                            // When the row is removed, adding 6 turns the token into the form that
                            // case 42/74/106 skips with the same 7 bytes, so the stream stays
                            // aligned. Example: 36 becomes 42, and 68 becomes 74, keeping its
                            // class offset of 32.
                            if (ShiftAndCheckDeleted(startIndex, delta, ref row, 1048575))
                                tokens[offset] = (byte)(tokens[offset] + 6);
                            else
                                ByteReader.WriteRow(tokens, offset + 1, row, 0, false, false);
                        }
                        offset += 7;
                        break;
                    case 37:
                    case 69:
                    case 101:
                        if (shiftReferences)
                        {
                            row = BitConverter.ToInt32(tokens, offset + 1);
                            lastRow = BitConverter.ToInt32(tokens, offset + 5);
                            // An area from row 0 to 1048575 covers a whole column. It is left as
                            // is so that it still spans every row after the shift.
                            if (!(row == 0 && lastRow == 1048575))
                            {
                                if (ShiftRangeAndCheckDeleted(startIndex, delta, ref row, ref lastRow, 1048575))
                                {
                                    // Adding 6 maps the area token to 43/75/107, which has the
                                    // same 13-byte length as this token.
                                    tokens[offset] = (byte)(tokens[offset] + 6);
                                }
                                else
                                {
                                    ByteReader.WriteRow(tokens, offset + 1, row, 0, false, false);
                                    ByteReader.WriteRow(tokens, offset + 5, lastRow, 0, false, false);
                                }
                            }
                        }
                        offset += 13;
                        break;
                    case 40:
                    case 72:
                    case 104:
                        offset += 7;
                        break;
                    case 41:
                    case 73:
                    case 105:
                        offset += 3;
                        break;
                    case 42:
                    case 74:
                    case 106:
                        offset += 7;
                        break;
                    case 43:
                    case 75:
                    case 107:
                        offset += 13;
                        break;
                    case 44:
                    case 76:
                    case 108:
                        if (shiftReferences)
                        {
                            rowFlag = HasRowFlag(tokens[offset + 6]);
                            // The row is stored relative to readBase when its flag byte marks it
                            // so. It is resolved to an absolute row, shifted, and then written
                            // back relative to writeBase. This lets the caller re-base the formula
                            // to a different cell in the same pass.
                            row = ByteReader.ReadRelativeRow(tokens, offset + 1, readBase, tokens[offset + 6]);
                            // Subtracting 2 maps 44/76/108 to 42/74/106. Both are 7 bytes long, so
                            // the walk is unaffected.
                            if (ShiftAndCheckDeleted(startIndex, delta, ref row, 1048575))
                                tokens[offset] = (byte)(tokens[offset] - 2);
                            else
                                ByteReader.WriteRow(tokens, offset + 1, row, writeBase, !rowFlag, true);
                        }
                        offset += 7;
                        break;
                    case 45:
                    case 77:
                    case 109:
                        if (shiftReferences)
                        {
                            rowFlag = HasRowFlag(tokens[offset + 10]);
                            lastRowFlag = HasRowFlag(tokens[offset + 12]);
                            row = ByteReader.ReadRelativeRow(tokens, offset + 1, readBase, tokens[offset + 10]);
                            lastRow = ByteReader.ReadRelativeRow(tokens, offset + 5, readBase, tokens[offset + 12]);
                            if (ShiftRangeAndCheckDeleted(startIndex, delta, ref row, ref lastRow, 1048575))
                            {
                                // Subtracting 2 maps 45/77/109 to the 13-byte 43/75/107 form.
                                tokens[offset] = (byte)(tokens[offset] - 2);
                            }
                            else
                            {
                                ByteReader.WriteRow(tokens, offset + 1, row, writeBase, !rowFlag, true);
                                ByteReader.WriteRow(tokens, offset + 5, lastRow, writeBase, !lastRowFlag, true);
                            }
                        }
                        offset += 13;
                        break;
                    case 57:
                    case 89:
                    case 121:
                        offset += 7;
                        break;
                    case 58:
                    case 90:
                    case 122:
                        externIndex = BitConverter.ToUInt16(tokens, offset + 1);
                        // Only references whose extern entry resolves to this worksheet are moved.
                        // References to other sheets are only skipped over.
                        if (worksheet.GetWorksheets().GetExternSheets().GetSheetIndex(externIndex) == worksheet.Index)
                        {
                            row = BitConverter.ToInt32(tokens, offset + 3);
                            // Adding 2 maps 58/90/122 to 60/92/124, which is skipped with the same
                            // 9 bytes.
                            if (ShiftAndCheckDeleted(startIndex, delta, ref row, 1048575))
                                tokens[offset] = (byte)(tokens[offset] + 2);
                            else
                                ByteReader.WriteRow(tokens, offset + 3, row, 0, false, false);
                        }
                        offset += 9;
                        break;
                    case 59:
                    case 91:
                    case 123:
                        externIndex = BitConverter.ToUInt16(tokens, offset + 1);
                        if (worksheet.GetWorksheets().GetExternSheets().GetSheetIndex(externIndex) == worksheet.Index)
                        {
                            row = BitConverter.ToInt32(tokens, offset + 3);
                            lastRow = BitConverter.ToInt32(tokens, offset + 7);
                            // Whole-column areas on this sheet are left unchanged, the same as in
                            // the local area case.
                            if (!(row == 0 && lastRow == 1048575))
                            {
                                if (ShiftRangeAndCheckDeleted(startIndex, delta, ref row, ref lastRow, 1048575))
                                {
                                    // Adding 2 maps 59/91/123 to 61/93/125, which is also 15 bytes
                                    // long.
                                    tokens[offset] = (byte)(tokens[offset] + 2);
                                }
                                else
                                {
                                    ByteReader.WriteRow(tokens, offset + 3, row, 0, false, false);
                                    ByteReader.WriteRow(tokens, offset + 7, lastRow, 0, false, false);
                                }
                            }
                        }
                        offset += 15;
                        break;
                    case 60:
                    case 92:
                    case 124:
                        offset += 9;
                        break;
                    case 61:
                    case 93:
                    case 125:
                        offset += 15;
                        break;
                    // An unknown token code has no known length, so the walk stops here rather
                    // than reading later bytes at the wrong position.
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// This walks the same token layout as AdjustPtgTokens and rewrites row references in the
        /// same buffer.
        /// </summary>
        internal static void AdjustPtgTokensInPlace(Worksheet worksheet, bool shiftReferences, int startIndex, int delta, int readBase, int writeBase, int offset, int end, ref byte[] tokens)
        {
            if (!FeatureFlags.Check(20912))
            {
                return;
            }
            if (offset == -1)
            {
                offset = 4;
                end = 4 + BitConverter.ToInt32(tokens, 0);
            }
            while (offset < end)
            {
                int row;
                int lastRow;
                int externIndex;
                bool rowFlag;
                bool lastRowFlag;
                switch (tokens[offset])
                {
                    case 1:
                    case 2:
                        if (shiftReferences)
                        {
                            row = BitConverter.ToInt32(tokens, offset + 1);
                            if (row >= startIndex)
                            {
                                row += delta;
                                if (row > 1048575) row = 1048575;
                                ByteReader.WriteRow(tokens, offset + 1, row, 0, false, false);
                            }
                        }
                        offset += 7;
                        break;
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    case 16:
                    case 17:
                    case 18:
                    case 19:
                    case 20:
                    case 21:
                    case 22:
                        offset++;
                        break;
                    case 23:
                        offset += BitConverter.ToUInt16(tokens, offset + 1) * 2 + 3;
                        break;
                    case 25:
                        if (tokens[offset + 1] == 4)
                        {
                            offset += BitConverter.ToUInt16(tokens, offset + 2) + 5;
                        }
                        else
                        {
                            offset += 4;
                        }
                        break;
                    case 28:
                    case 29:
                        offset += 2;
                        break;
                    case 31:
                        offset += 9;
                        break;
                    case 32:
                    case 64:
                    case 96:
                        offset += 15;
                        break;
                    case 30:
                    case 33:
                    case 65:
                    case 97:
                        offset += 3;
                        break;
                    case 34:
                    case 66:
                    case 98:
                        offset += 4;
                        break;
                    case 35:
                    case 67:
                    case 99:
                        offset += 5;
                        break;
                    case 36:
                    case 68:
                    case 100:
                        if (shiftReferences & HasRowFlag(tokens[offset + 6]))
                        {
                            row = BitConverter.ToInt32(tokens, offset + 1);
                            if (ShiftAndCheckDeleted(startIndex, delta, ref row, 1048575))
                                tokens[offset] = (byte)(tokens[offset] + 6);
                            else
                                ByteReader.WriteRow(tokens, offset + 1, row, 0, false, false);
                        }
                        offset += 7;
                        break;
                    case 37:
                    case 69:
                    case 101:
                        if (shiftReferences)
                        {
                            row = BitConverter.ToInt32(tokens, offset + 1);
                            lastRow = BitConverter.ToInt32(tokens, offset + 5);
                            // Each end of the area is passed together with its own flag byte, at
                            // +10 and +12, so it can be shifted according to that flag.
                            if (ShiftRelativeRangeAndCheckDeleted(startIndex, delta, ref row, tokens[offset + 10], ref lastRow, tokens[offset + 12], 1048575))
                            {
                                tokens[offset] = (byte)(tokens[offset] + 6);
                            }
                            else
                            {
                                ByteReader.WriteRow(tokens, offset + 1, row, 0, false, false);
                                ByteReader.WriteRow(tokens, offset + 5, lastRow, 0, false, false);
                            }
                        }
                        offset += 13;
                        break;
                    case 40:
                    case 72:
                    case 104:
                        offset += 7;
                        break;
                    case 41:
                    case 73:
                    case 105:
                        offset += 3;
                        break;
                    case 42:
                    case 74:
                    case 106:
                        offset += 7;
                        break;
                    case 43:
                    case 75:
                    case 107:
                        offset += 13;
                        break;
                    case 44:
                    case 76:
                    case 108:
                        if (shiftReferences)
                        {
                            rowFlag = HasRowFlag(tokens[offset + 6]);
                            // startIndex is passed as the base both for reading the relative row
                            // and for writing it back.
                            row = ByteReader.ReadRelativeRow(tokens, offset + 1, startIndex, tokens[offset + 6]);
                            if (ShiftAndCheckDeleted(startIndex, delta, ref row, 1048575))
                                tokens[offset] = (byte)(tokens[offset] - 2);
                            else
                                ByteReader.WriteRow(tokens, offset + 1, row, startIndex, !rowFlag, true);
                        }
                        offset += 7;
                        break;
                    case 45:
                    case 77:
                    case 109:
                        if (shiftReferences)
                        {
                            rowFlag = HasRowFlag(tokens[offset + 10]);
                            lastRowFlag = HasRowFlag(tokens[offset + 12]);
                            row = ByteReader.ReadRelativeRow(tokens, offset + 1, startIndex, tokens[offset + 10]);
                            lastRow = ByteReader.ReadRelativeRow(tokens, offset + 5, startIndex, tokens[offset + 12]);
                            if (ShiftRangeAndCheckDeleted(startIndex, delta, ref row, ref lastRow, 1048575))
                            {
                                tokens[offset] = (byte)(tokens[offset] - 2);
                            }
                            else
                            {
                                ByteReader.WriteRow(tokens, offset + 1, row, startIndex, !rowFlag, true);
                                ByteReader.WriteRow(tokens, offset + 5, lastRow, startIndex, !lastRowFlag, true);
                            }
                        }
                        offset += 13;
                        break;
                    case 57:
                    case 89:
                    case 121:
                        offset += 7;
                        break;
                    case 58:
                    case 90:
                    case 122:
                        externIndex = BitConverter.ToUInt16(tokens, offset + 1);
                        // The extra flag test means that this form is only shifted when the flag
                        // byte at +8 passes HasRowFlag.
                        if (worksheet.GetWorksheets().GetExternSheets().GetSheetIndex(externIndex) == worksheet.Index && HasRowFlag(tokens[offset + 8]))
                        {
                            row = BitConverter.ToInt32(tokens, offset + 3);
                            if (ShiftAndCheckDeleted(startIndex, delta, ref row, 1048575))
                                tokens[offset] = (byte)(tokens[offset] + 2);
                            else
                                ByteReader.WriteRow(tokens, offset + 3, row, 0, false, false);
                        }
                        offset += 9;
                        break;
                    case 59:
                    case 91:
                    case 123:
                        externIndex = BitConverter.ToUInt16(tokens, offset + 1);
                        if (worksheet.GetWorksheets().GetExternSheets().GetSheetIndex(externIndex) == worksheet.Index)
                        {
                            row = BitConverter.ToInt32(tokens, offset + 3);
                            lastRow = BitConverter.ToInt32(tokens, offset + 7);
                            // The flag bytes for the two ends of this area are at +12 and +14.
                            if (ShiftRelativeRangeAndCheckDeleted(startIndex, delta, ref row, tokens[offset + 12], ref lastRow, tokens[offset + 14], 1048575))
                            {
                                tokens[offset] = (byte)(tokens[offset] + 2);
                            }
                            else
                            {
                                ByteReader.WriteRow(tokens, offset + 3, row, 0, false, false);
                                ByteReader.WriteRow(tokens, offset + 7, lastRow, 0, false, false);
                            }
                        }
                        offset += 15;
                        break;
                    case 60:
                    case 92:
                    case 124:
                        offset += 9;
                        break;
                    case 61:
                    case 93:
                    case 125:
                        offset += 15;
                        break;
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// This is the column counterpart of AdjustPtgTokens. It also moves structured table
        /// references whose columns lie in the shifted range. Column limits are 0 to 16383.
        /// </summary>
        internal static void AdjustPtgTokensWithTables(Worksheet worksheet, bool shiftReferences, int startIndex, int delta, int readBase, int writeBase, int offset, int end, byte[] tokens)
        {
            if (FeatureFlags.Check(20916))
            {
                return;
            }
            if (offset == -1)
            {
                offset = 4;
                end = 4 + BitConverter.ToInt32(tokens, 0);
            }
            while (offset < end)
            {
                int column;
                int lastColumn;
                int externIndex;
                bool columnFlag;
                bool lastColumnFlag;
                switch (tokens[offset])
                {
                    case 1:
                    case 2:
                        if (shiftReferences)
                        {
                            // The column field of a single reference is read at +5, after the
                            // 4-byte row.
                            column = ByteReader.ReadColumn(tokens, offset + 5);
                            if (column >= startIndex)
                            {
                                column += delta;
                                // Columns at or after startIndex move by delta and are clamped to
                                // the last column (16383). They are never marked deleted.
                                if (column > 16383) column = 16383;
                                ByteReader.WriteColumn(tokens, offset + 5, column, 0, false, false);
                            }
                        }
                        offset += 7;
                        break;
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    case 16:
                    case 17:
                    case 18:
                    case 19:
                    case 20:
                    case 21:
                    case 22:
                        offset++;
                        break;
                    case 23:
                        offset += BitConverter.ToUInt16(tokens, offset + 1) * 2 + 3;
                        break;
                    case 24:
                        // Subcode 29 is skipped with 5 bytes, and subcode 25 is a 14-byte table
                        // reference that is adjusted in place. Any other subcode is treated as a
                        // 1-byte token.
                        if (tokens[offset + 1] == 29)
                        {
                            offset += 5;
                        }
                        else if (tokens[offset + 1] == 25)
                        {
                            AdjustTableReference(worksheet, startIndex, delta, offset, tokens);
                            offset += 14;
                        }
                        else
                        {
                            offset++;
                        }
                        break;
                    case 25:
                        if (tokens[offset + 1] == 4)
                        {
                            offset += BitConverter.ToUInt16(tokens, offset + 4) + 4;
                        }
                        else
                        {
                            offset += 4;
                        }
                        break;
                    case 28:
                    case 29:
                        offset += 2;
                        break;
                    case 31:
                        offset += 9;
                        break;
                    case 32:
                    case 64:
                    case 96:
                        offset += 15;
                        break;
                    case 30:
                    case 33:
                    case 65:
                    case 97:
                        offset += 3;
                        break;
                    case 34:
                    case 66:
                    case 98:
                        offset += 4;
                        break;
                    case 35:
                    case 67:
                    case 99:
                        offset += 5;
                        break;
                    case 36:
                    case 68:
                    case 100:
                        if (shiftReferences)
                        {
                            column = ByteReader.ReadColumn(tokens, offset + 5);
                            if (ShiftAndCheckDeleted(startIndex, delta, ref column, 16383))
                                tokens[offset] = (byte)(tokens[offset] + 6);
                            else
                                ByteReader.WriteColumn(tokens, offset + 5, column, 0, false, false);
                        }
                        offset += 7;
                        break;
                    case 37:
                    case 69:
                    case 101:
                        if (shiftReferences)
                        {
                            column = ByteReader.ReadColumn(tokens, offset + 9);
                            lastColumn = ByteReader.ReadColumn(tokens, offset + 11);
                            // An area from column 0 to 16383 spans whole rows and is left
                            // untouched.
                            if (!(column == 0 && lastColumn == 16383))
                            {
                                if (ShiftRangeAndCheckDeleted(startIndex, delta, ref column, ref lastColumn, 16383))
                                {
                                    tokens[offset] = (byte)(tokens[offset] + 6);
                                }
                                else
                                {
                                    ByteReader.WriteColumn(tokens, offset + 9, column, 0, false, false);
                                    ByteReader.WriteColumn(tokens, offset + 11, lastColumn, 0, false, false);
                                }
                            }
                        }
                        offset += 13;
                        break;
                    case 40:
                    case 72:
                    case 104:
                        offset += 7;
                        break;
                    case 41:
                    case 73:
                    case 105:
                        offset += 3;
                        break;
                    case 42:
                    case 74:
                    case 106:
                        offset += 7;
                        break;
                    case 43:
                    case 75:
                    case 107:
                        offset += 13;
                        break;
                    case 44:
                    case 76:
                    case 108:
                        if (shiftReferences)
                        {
                            columnFlag = HasColumnFlag(tokens[offset + 6]);
                            // The column is resolved against readBase using the flag byte at +6,
                            // and is then written back relative to writeBase in its original mode.
                            column = ByteReader.ReadRelativeColumn(tokens, offset + 5, readBase, tokens[offset + 6]);
                            if (ShiftAndCheckDeleted(startIndex, delta, ref column, 16383))
                                tokens[offset] = (byte)(tokens[offset] - 2);
                            else
                                ByteReader.WriteColumn(tokens, offset + 5, column, writeBase, !columnFlag, true);
                        }
                        offset += 7;
                        break;
                    case 45:
                    case 77:
                    case 109:
                        if (shiftReferences)
                        {
                            columnFlag = HasColumnFlag(tokens[offset + 10]);
                            lastColumnFlag = HasColumnFlag(tokens[offset + 12]);
                            column = ByteReader.ReadRelativeColumn(tokens, offset + 9, readBase, tokens[offset + 10]);
                            lastColumn = ByteReader.ReadRelativeColumn(tokens, offset + 11, readBase, tokens[offset + 12]);
                            if (ShiftRangeAndCheckDeleted(startIndex, delta, ref column, ref lastColumn, 16383))
                            {
                                tokens[offset] = (byte)(tokens[offset] - 2);
                            }
                            else
                            {
                                ByteReader.WriteColumn(tokens, offset + 9, column, writeBase, !columnFlag, true);
                                ByteReader.WriteColumn(tokens, offset + 11, lastColumn, writeBase, !lastColumnFlag, true);
                            }
                        }
                        offset += 13;
                        break;
                    case 57:
                    case 89:
                    case 121:
                        offset += 7;
                        break;
                    case 58:
                    case 90:
                    case 122:
                        externIndex = BitConverter.ToUInt16(tokens, offset + 1);
                        // Only columns of 3D references that resolve to this worksheet are moved.
                        if (worksheet.GetWorksheets().GetExternSheets().GetSheetIndex(externIndex) == worksheet.Index)
                        {
                            column = ByteReader.ReadColumn(tokens, offset + 7);
                            if (ShiftAndCheckDeleted(startIndex, delta, ref column, 16383))
                                tokens[offset] = (byte)(tokens[offset] + 2);
                            else
                                ByteReader.WriteColumn(tokens, offset + 7, column, 0, false, false);
                        }
                        offset += 9;
                        break;
                    case 59:
                    case 91:
                    case 123:
                        externIndex = BitConverter.ToUInt16(tokens, offset + 1);
                        if (worksheet.GetWorksheets().GetExternSheets().GetSheetIndex(externIndex) == worksheet.Index)
                        {
                            column = ByteReader.ReadColumn(tokens, offset + 11);
                            lastColumn = ByteReader.ReadColumn(tokens, offset + 13);
                            if (!(column == 0 && lastColumn == 16383))
                            {
                                if (ShiftRangeAndCheckDeleted(startIndex, delta, ref column, ref lastColumn, 16383))
                                {
                                    tokens[offset] = (byte)(tokens[offset] + 2);
                                }
                                else
                                {
                                    ByteReader.WriteColumn(tokens, offset + 11, column, 0, false, false);
                                    ByteReader.WriteColumn(tokens, offset + 13, lastColumn, 0, false, false);
                                }
                            }
                        }
                        offset += 15;
                        break;
                    case 60:
                    case 92:
                    case 124:
                        offset += 9;
                        break;
                    case 61:
                    case 93:
                    case 125:
                        offset += 15;
                        break;
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// This rewrites the column span of a structured reference to a table. Columns are stored
        /// relative to the table's first column, so they are made absolute for the shift and
        /// converted back afterwards.
        /// </summary>
        private static void AdjustTableReference(Worksheet worksheet, int startIndex, int delta, int offset, byte[] tokens)
        {
            int externIndex = BitConverter.ToUInt16(tokens, offset + 2);
            int tableId = BitConverter.ToInt32(tokens, offset + 6);
            int bookIndex = worksheet.GetWorksheets().GetExternSheets().GetBookIndex(externIndex);
            int sheetIndex = worksheet.GetWorksheets().GetExternSheets().GetSheetIndex(externIndex);
            // Tables in other workbooks are not affected by a column change on this sheet.
            if (bookIndex != worksheet.GetWorksheets().GetOwnBookIndex())
            {
                return;
            }
            // An extern entry that points outside this workbook's sheets is ignored, so that it is
            // never used as an index.
            if (sheetIndex < 0 || sheetIndex >= worksheet.GetWorksheets().Count)
            {
                return;
            }
            ListObject table = worksheet.GetWorksheets()[sheetIndex].ListObjects.FindById(tableId);
            // The bits 48 in the byte at +5 are what this method sets when the columns are
            // deleted. References that already carry them, or whose table no longer exists, are
            // left unchanged.
            if (table == null || (tokens[offset + 5] & 48) != 0)
            {
                return;
            }
            int firstColumn = BitConverter.ToUInt16(tokens, offset + 10);
            int lastColumn = BitConverter.ToUInt16(tokens, offset + 12);
            // A first column outside the table cannot be mapped, so the reference is kept as is.
            if (firstColumn >= table.ListColumns.Count)
            {
                return;
            }
            // When the last column is out of range, the span is treated as a single column.
            if (lastColumn >= table.ListColumns.Count) lastColumn = firstColumn;
            // For example, with StartColumn 3 and columns 1 to 2, the shift works on sheet columns
            // 4 to 5.
            firstColumn += table.StartColumn;
            lastColumn += table.StartColumn;
            if (ShiftRangeAndCheckDeleted(startIndex, delta, ref firstColumn, ref lastColumn, 16383))
            {
                // When every referenced column is removed, the reference is marked with bits 48
                // and its table id is set to all ones (-1).
                tokens[offset + 5] |= 48;
                tokens[offset + 6] = 255;
                tokens[offset + 7] = 255;
                tokens[offset + 8] = 255;
                tokens[offset + 9] = 255;
            }
            else
            {
                firstColumn -= table.StartColumn;
                lastColumn -= table.StartColumn;
                // Only the low 2 bytes of each relative column are copied, matching the UInt16
                // fields read above.
                Array.Copy(BitConverter.GetBytes(firstColumn), 0, tokens, offset + 10, 2);
                Array.Copy(BitConverter.GetBytes(lastColumn), 0, tokens, offset + 12, 2);
            }
        }

        /// <summary>
        /// True when a reference's flag byte marks its row relative (bit 0x80).
        /// </summary>
        internal static bool HasRowFlag(byte flags)
        {
            return (flags & 0x80) != 0;
        }

        /// <summary>
        /// True when a reference's flag byte marks its column relative (bit 0x40).
        /// </summary>
        internal static bool HasColumnFlag(byte flags)
        {
            return (flags & 0x40) != 0;
        }

        /// <summary>
        /// Moves an index for rows or columns inserted (positive delta) or removed (negative
        /// delta) at startIndex. Returns true when the index is removed, or pushed past max.
        /// </summary>
        private static bool ShiftAndCheckDeleted(int startIndex, int delta, ref int index, int max)
        {
            if (index < startIndex)
            {
                return false;
            }
            if (delta >= 0)
            {
                if (index + delta > max)
                {
                    return true;
                }
                index += delta;
                return false;
            }
            if (index < startIndex - delta)
            {
                return true;
            }
            index += delta;
            return false;
        }

        /// <summary>
        /// Moves the ends of a span for rows or columns inserted or removed at startIndex: the
        /// span grows or shrinks with the lines inside it. Returns true when all of it is removed,
        /// or pushed past max.
        /// </summary>
        private static bool ShiftRangeAndCheckDeleted(int startIndex, int delta, ref int first, ref int last, int max)
        {
            if (delta >= 0)
            {
                if (first >= startIndex)
                {
                    first += delta;
                }
                if (last >= startIndex)
                {
                    last += delta;
                }
                if (first > max)
                {
                    return true;
                }
                if (last > max)
                {
                    last = max;
                }
                return false;
            }
            int removedEnd = startIndex - delta;
            if (first >= startIndex && last < removedEnd)
            {
                return true;
            }
            if (first >= removedEnd)
            {
                first += delta;
            }
            else if (first >= startIndex)
            {
                first = startIndex;
            }
            if (last >= removedEnd)
            {
                last += delta;
            }
            else if (last >= startIndex)
            {
                last = startIndex - 1;
            }
            return false;
        }

        /// <summary>
        /// As ShiftRangeAndCheckDeleted, but an end moves only when its flag byte marks its row
        /// relative. Returns true when both ends are relative and the whole span is removed.
        /// </summary>
        private static bool ShiftRelativeRangeAndCheckDeleted(int startIndex, int delta, ref int first, byte firstFlags, ref int last, byte lastFlags, int max)
        {
            int shiftedFirst = first;
            int shiftedLast = last;
            bool deleted = ShiftRangeAndCheckDeleted(startIndex, delta, ref shiftedFirst, ref shiftedLast, max);
            bool firstRelative = HasRowFlag(firstFlags);
            bool lastRelative = HasRowFlag(lastFlags);
            if (deleted)
            {
                return firstRelative && lastRelative;
            }
            if (firstRelative)
            {
                first = shiftedFirst;
            }
            if (lastRelative)
            {
                last = shiftedLast;
            }
            return false;
        }
    }
}
