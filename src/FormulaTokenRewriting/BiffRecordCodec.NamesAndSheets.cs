using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Data;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;

namespace FormulaTokenRewriting
{
    internal partial class BiffRecordCodec
    {
        /// <summary>
        /// UpdateCellReferences only does its work when its flag check is true, the reverse of the
        /// other walkers, which return early on a true flag.
        /// </summary>
        internal static void MarkUsedNames(byte[] tokens, int position, int end, bool[] usedNames)
        {
            // A true flag turns the walk into a no-op, and usedNames is left as it was passed in.
            if (Resources2.FeatureFlags.iew(20940)) { return; }
            if (position == -1)
            {
                position = 4;
                // With position -1 the whole stream is walked. The first four bytes hold the token
                // length, so tokens start at 4 and end at length+4. For example, a prefix of 20
                // gives the range 4 to 24.
                end = BitConverter.ToInt32(tokens, 0) + 4;
            }
            while (position < end)
            {
                switch (tokens[position])
                {
                    case 1:
                    case 2:
                        position += 7;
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
                        position++;
                        break;
                    case 23:
                        // This token carries count two-byte entries after its three-byte header.
                        // For example, a count of 4 gives 4*2+3 = 11 bytes.
                        int count = BitConverter.ToUInt16(tokens, position + 1);
                        position += count * 2 + 3;
                        break;
                    case 25:
                        byte attrType = tokens[position + 1];
                        switch (attrType)
                        {
                            case 4:
                                // Attribute type 4 is followed by a skip length, and the bytes it
                                // covers are jumped over along with the five-byte header. Every
                                // other attribute type is four bytes.
                                ushort skip = BitConverter.ToUInt16(tokens, position + 2);
                                position += skip + 5;
                                break;
                            case 1:
                            case 2:
                            case 8:
                            case 16:
                            case 32:
                            case 64:
                                position += 4;
                                break;
                            default:
                                position += 4;
                                break;
                        }
                        break;

                    case 28:
                    case 29:
                        position += 2;
                        break;

                    case 31:
                        position += 9;
                        break;

                    case 32:
                    case 64:
                    case 96:
                        position += 15;
                        break;

                    case 30:
                    case 33:
                    case 65:
                    case 97:
                        position += 3;
                        break;

                    case 34:
                    case 66:
                    case 98:
                        position += 4;
                        break;

                    case 35:
                    case 67:
                    case 99:
                        // A stored index of 0 gives -1 and is dropped by the range check below.
                        int nameIndex = BitConverter.ToUInt16(tokens, position + 1) - 1;
                        if (nameIndex >= 0 && nameIndex < usedNames.Length)
                        {
                            usedNames[nameIndex] = true;
                        }
                        position += 5;
                        break;

                    case 36:
                    case 68:
                    case 100:
                        position += 7;
                        break;

                    case 40:
                    case 72:
                    case 104:
                        position += 7;
                        break;

                    case 41:
                    case 73:
                    case 105:
                        position += 3;
                        break;

                    case 42:
                    case 44:
                    case 74:
                    case 76:
                    case 106:
                    case 108:
                        position += 7;
                        break;

                    case 37:
                    case 43:
                    case 45:
                    case 69:
                    case 75:
                    case 77:
                    case 101:
                    case 107:
                    case 109:
                        position += 13;
                        break;

                    case 57:
                    case 89:
                    case 121:
                        // External name tokens keep a two-byte sheet reference first, so the name
                        // index is read from offset 3, not offset 1.
                        int externNameIndex = BitConverter.ToUInt16(tokens, position + 3) - 1;
                        if (externNameIndex >= 0 && externNameIndex < usedNames.Length)
                        {
                            usedNames[externNameIndex] = true;
                        }
                        position += 7;
                        break;

                    case 58:
                    case 60:
                    case 90:
                    case 92:
                    case 122:
                    case 124:
                        position += 9;
                        break;

                    case 59:
                    case 61:
                    case 91:
                    case 93:
                    case 123:
                    case 125:
                        position += 15;
                        break;

                    // An unknown code stops the walk rather than guessing a length, because one
                    // wrong step would misread every token after it.
                    default:
                        return;

                    // These codes end the walk early. The names marked before this point are kept.
                    case 24:
                    case 26:
                    case 27:
                    case 38:
                    case 39:
                    case 46:
                    case 47:
                    case 48:
                    case 49:
                    case 50:
                    case 51:
                    case 52:
                    case 53:
                    case 54:
                    case 55:
                    case 56:
                    case 62:
                    case 63:
                    case 70:
                    case 71:
                    case 78:
                    case 79:
                    case 80:
                    case 81:
                    case 82:
                    case 83:
                    case 84:
                    case 85:
                    case 86:
                    case 87:
                    case 88:
                    case 94:
                    case 95:
                    case 102:
                    case 103:
                    case 110:
                    case 111:
                    case 112:
                    case 113:
                    case 114:
                    case 115:
                    case 116:
                    case 117:
                    case 118:
                    case 119:
                    case 120:
                        return;
                }
            }
        }

        /// <summary>
        /// Same walk as MarkUsedNames, but the used flags live in a SortedList keyed by the
        /// zero-based name index. Only keys already present are set to true, so the caller chooses
        /// which names are tracked.
        /// </summary>
        internal static void MarkPresentEntries(byte[] tokens, int position, int end, SortedList entries)
        {
            if (Resources2.FeatureFlags.iew(20944)) { return; }
            if (position == -1)
            {
                position = 4;
                end = BitConverter.ToInt32(tokens, 0) + 4;
            }
            while (position < end)
            {
                switch (tokens[position])
                {
                    case 1:
                    case 2:
                        position += 7;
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
                        position++;
                        break;
                    case 23:
                        int count = BitConverter.ToUInt16(tokens, position + 1);
                        position += (count) * 2 + 3;
                        break;
                    case 25:
                        byte attrType = tokens[position + 1];
                        switch (attrType)
                        {
                            case 4:
                                ushort skip = BitConverter.ToUInt16(tokens, position + 2);
                                position += skip + 5;
                                break;
                            case 1:
                            case 2:
                            case 8:
                            case 16:
                            case 32:
                            case 64:
                                position += 4;
                                break;
                            default:
                                position += 4;
                                break;
                        }
                        break;

                    case 28:
                    case 29:
                        position += 2;
                        break;

                    case 31:
                        position += 9;
                        break;

                    case 32:
                    case 64:
                    case 96:
                        position += 15;
                        break;

                    case 30:
                    case 33:
                    case 65:
                    case 97:
                        position += 3;
                        break;

                    case 34:
                    case 66:
                    case 98:
                        position += 4;
                        break;

                    case 35:
                    case 67:
                    case 99:
                        int nameIndex = BitConverter.ToUInt16(tokens, position + 1) - 1;
                        // The SortedList indexer returns null for a missing key instead of
                        // throwing, so names not in the list are never added.
                        if (entries[nameIndex] != null)
                        {
                            entries[nameIndex] = true;
                        }
                        position += 5;
                        break;

                    case 36:
                    case 68:
                    case 100:
                        position += 7;
                        break;

                    case 40:
                    case 72:
                    case 104:
                        position += 7;
                        break;

                    case 41:
                    case 73:
                    case 105:
                        position += 3;
                        break;

                    case 42:
                    case 44:
                    case 74:
                    case 76:
                    case 106:
                    case 108:
                        position += 7;
                        break;

                    case 37:
                    case 43:
                    case 45:
                    case 69:
                    case 75:
                    case 77:
                    case 101:
                    case 107:
                    case 109:
                        position += 13;
                        break;

                    case 57:
                    case 89:
                    case 121:
                        int externNameIndex = BitConverter.ToUInt16(tokens, position + 3) - 1;
                        if (entries[externNameIndex] != null)
                        {
                            entries[externNameIndex] = true;
                        }
                        position += 7;
                        break;

                    case 58:
                    case 60:
                    case 90:
                    case 92:
                    case 122:
                    case 124:
                        position += 9;
                        break;

                    case 59:
                    case 61:
                    case 91:
                    case 93:
                    case 123:
                    case 125:
                        position += 15;
                        break;

                    default:
                        return;

                    case 24:
                    case 26:
                    case 27:
                    case 38:
                    case 39:
                    case 46:
                    case 47:
                    case 48:
                    case 49:
                    case 50:
                    case 51:
                    case 52:
                    case 53:
                    case 54:
                    case 55:
                    case 56:
                    case 62:
                    case 63:
                    case 70:
                    case 71:
                    case 78:
                    case 79:
                    case 80:
                    case 81:
                    case 82:
                    case 83:
                    case 84:
                    case 85:
                    case 86:
                    case 87:
                    case 88:
                    case 94:
                    case 95:
                    case 102:
                    case 103:
                    case 110:
                    case 111:
                    case 112:
                    case 113:
                    case 114:
                    case 115:
                    case 116:
                    case 117:
                    case 118:
                    case 119:
                    case 120:
                        return;
                }
            }
        }

        /// <summary>
        /// Collects a Range for every cell or area reference in the formula, in token order.
        /// Same-sheet references use the given cells, and other-sheet references use the resolved
        /// worksheet's cells.
        /// </summary>
        internal static ArrayList ExtractRangeReferences(byte[] tokens, int position, int end, Aspose.Cells.WorksheetCollection worksheets, Aspose.Cells.Cells cells)
        {
            ArrayList ranges = null;
            // When the flag is set, the stream is not read from its length prefix, ranges stays
            // null, and the start is simply moved 7 bytes. A reference token met in that state
            // would fail on the Add call.
            if (Resources2.FeatureFlags.iew(20948))
            {
                position += 7;
            }
            else
            {
                if (position == -1)
                {
                    position = 4;
                    end = BitConverter.ToInt32(tokens, 0) + 4;
                }
                ranges = new ArrayList();
            }
            Aspose.Cells.Range range = null;
            while (position < end)
            {
                switch (tokens[position])
                {
                    case 1:
                    case 2:
                        position += 7;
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
                        position++;
                        break;
                    case 23:
                        int count = BitConverter.ToUInt16(tokens, position + 1);
                        position += (count) * 2 + 3;
                        break;
                    case 25:
                        byte attrType = tokens[position + 1];
                        switch (attrType)
                        {
                            case 4:
                                ushort skip = BitConverter.ToUInt16(tokens, position + 2);
                                position += skip + 5;
                                break;
                            case 1:
                            case 2:
                            case 8:
                            case 16:
                            case 32:
                            case 64:
                                position += 4;
                                break;
                            default:
                                position += 4;
                                break;
                        }
                        break;

                    case 28:
                    case 29:
                        position += 2;
                        break;

                    case 31:
                        position += 9;
                        break;

                    case 32:
                    case 64:
                    case 96:
                        position += 15;
                        break;

                    case 30:
                    case 33:
                    case 65:
                    case 97:
                        position += 3;
                        break;

                    case 34:
                    case 66:
                    case 98:
                        position += 4;
                        break;

                    case 35:
                    case 67:
                    case 99:
                        position += 5;
                        break;

                    case 36:
                    case 68:
                    case 100:
                        int row = BitConverter.ToInt32(tokens, position + 1);
                        // The row is four bytes and the column two bytes, so the token is 1+4+2 =
                        // 7 bytes.
                        int column = Codecs.ByteReader.wHdZDarrJ(tokens, position + 5);
                        range = new Aspose.Cells.Range(row, column, 1, 1, cells);
                        ranges.Add(range);
                        position += 7;
                        break;

                    case 37:
                    case 69:
                    case 101:
                        int lastRow;
                        int lastColumn;

                        row = BitConverter.ToInt32(tokens, position + 1);
                        lastRow = BitConverter.ToInt32(tokens, position + 5);
                        column = Codecs.ByteReader.wHdZDarrJ(tokens, position + 9);
                        lastColumn = Codecs.ByteReader.wHdZDarrJ(tokens, position + 11);
                        // Sizes are inclusive counts. For example, rows 2 to 5 and columns 0 to 1
                        // give a 4 by 2 range.
                        range = new Aspose.Cells.Range(row, column, lastRow - row + 1, lastColumn - column + 1, cells);
                        ranges.Add(range);
                        position += 13;
                        break;

                    case 40:
                    case 72:
                    case 104:
                        position += 7;
                        break;

                    case 41:
                    case 73:
                    case 105:
                        position += 3;
                        break;

                    case 42:
                    case 74:
                    case 106:
                        position += 7;
                        break;

                    case 43:
                    case 75:
                    case 107:
                        position += 13;
                        break;

                    case 44:
                    case 76:
                    case 108:
                        position += 7;
                        break;

                    case 45:
                    case 77:
                    case 109:
                        position += 13;
                        break;

                    case 57:
                    case 89:
                    case 121:
                        position += 7;
                        break;

                    case 58:
                    case 90:
                    case 122:
                        ushort sheetRef = BitConverter.ToUInt16(tokens, position + 1);
                        // A sheet reference that does not resolve (-1) is skipped, but the
                        // position still moves past the token so the walk stays aligned.
                        int sheetIndex = worksheets.GetExternSheets().GetSingleSheetIndex(worksheets, sheetRef);
                        if (sheetIndex != -1)
                        {
                            row = BitConverter.ToInt32(tokens, position + 3);
                            column = Codecs.ByteReader.wHdZDarrJ(tokens, position + 7);
                            range = new Aspose.Cells.Range(row, column, 1, 1, worksheets[sheetIndex].Cells);
                            ranges.Add(range);
                        }
                        position += 9;
                        break;

                    case 59:
                    case 91:
                    case 123:
                        sheetRef = BitConverter.ToUInt16(tokens, position + 1);
                        sheetIndex = worksheets.GetExternSheets().GetSingleSheetIndex(worksheets, sheetRef);
                        if (sheetIndex != -1)
                        {
                            row = BitConverter.ToInt32(tokens, position + 3);
                            lastRow = BitConverter.ToInt32(tokens, position + 7);
                            column = Codecs.ByteReader.wHdZDarrJ(tokens, position + 11);
                            lastColumn = Codecs.ByteReader.wHdZDarrJ(tokens, position + 13);
                            range = new Aspose.Cells.Range(row, column, lastRow - row + 1, lastColumn - column + 1, worksheets[sheetIndex].Cells);
                            ranges.Add(range);
                        }
                        position += 15;
                        break;

                    case 60:
                    case 92:
                    case 124:
                        position += 9;
                        break;

                    case 61:
                    case 93:
                    case 125:
                        position += 15;
                        break;

                    // An unknown code ends the walk with the ranges found so far. Unlike the other
                    // walkers, there is no separate list of stop codes here.
                    default:
                        return ranges;
                }
            }
            return ranges;
        }

        /// <summary>
        /// Rewrites name references in place through indexMap, which maps an old zero-based index
        /// to a new one. A mapping that is unchanged or negative leaves the bytes as they are.
        /// </summary>
        internal static void RemapSheetIndexes(byte[] tokens, int position, int end, Hashtable indexMap, Aspose.Cells.WorksheetCollection worksheets)
        {
            if (Resources2.FeatureFlags.iew(20952)) { return; }
            // With an empty or null map there is nothing to rename, so the stream is not walked.
            if (indexMap == null || indexMap.Count == 0) { return; }
            if (position == -1)
            {
                position = 4;
                end = BitConverter.ToInt32(tokens, 0) + 4;
            }
            while (position < end)
            {
                switch (tokens[position])
                {
                    case 1:
                    case 2:
                        position += 7;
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
                        position++;
                        break;
                    case 23:
                        int count = BitConverter.ToUInt16(tokens, position + 1);
                        position += (count) * 2 + 3;
                        break;
                    case 25:
                        byte attrType = tokens[position + 1];
                        switch (attrType)
                        {
                            case 4:
                                ushort skip = BitConverter.ToUInt16(tokens, position + 2);
                                position += skip + 5;
                                break;
                            case 1:
                            case 2:
                            case 8:
                            case 16:
                            case 32:
                            case 64:
                                position += 4;
                                break;
                            default:
                                position += 4;
                                break;
                        }
                        break;

                    case 28:
                    case 29:
                        position += 2;
                        break;

                    case 31:
                        position += 9;
                        break;

                    case 32:
                    case 64:
                    case 96:
                        position += 15;
                        break;

                    case 30:
                    case 33:
                    case 65:
                    case 97:
                        position += 3;
                        break;

                    case 34:
                    case 66:
                    case 98:
                        position += 4;
                        break;

                    case 35:
                    case 67:
                    case 99:
                        int nameIndex = BitConverter.ToUInt16(tokens, position + 1) - 1;
                        if (indexMap[nameIndex] != null)
                        {
                            int mappedIndex = (int)indexMap[nameIndex];
                            if (mappedIndex != nameIndex && mappedIndex >= 0)
                            {
                                // The new index is written back 1-based as two little-endian bytes
                                // over the old value. A mapped value above 65534 would wrap when
                                // cast to ushort.
                                Array.Copy(BitConverter.GetBytes((ushort)(mappedIndex + 1)), 0, tokens, position + 1, 2);
                            }
                        }
                        position += 5;
                        break;

                    case 36:
                    case 68:
                    case 100:
                        position += 7;
                        break;

                    case 40:
                    case 72:
                    case 104:
                        position += 7;
                        break;

                    case 41:
                    case 73:
                    case 105:
                        position += 3;
                        break;

                    case 42:
                    case 44:
                    case 74:
                    case 76:
                    case 106:
                    case 108:
                        position += 7;
                        break;

                    case 37:
                    case 43:
                    case 45:
                    case 69:
                    case 75:
                    case 77:
                    case 101:
                    case 107:
                    case 109:
                        position += 13;
                        break;

                    case 57:
                    case 89:
                    case 121:
                        int externNameIndex = BitConverter.ToUInt16(tokens, position + 3) - 1;
                        int sheetRef = BitConverter.ToUInt16(tokens, position + 1);
                        // An external name is renumbered only when its sheet reference resolves to
                        // the same value as worksheets.method_36(). Names that resolve elsewhere
                        // keep their index.
                        if (indexMap[externNameIndex] != null && worksheets.GetExternSheets().GetEntrySheet(sheetRef) == worksheets.GetSelfLinkIndex())
                        {
                            int mappedExternIndex = (int)indexMap[externNameIndex];
                            if (mappedExternIndex != externNameIndex && mappedExternIndex >= 0)
                            {
                                // Offset 3 is used because the sheet reference takes the two bytes
                                // before the name index.
                                Array.Copy(BitConverter.GetBytes((ushort)(mappedExternIndex + 1)), 0, tokens, position + 3, 2);
                            }
                        }
                        position += 7;
                        break;

                    case 58:
                    case 60:
                    case 90:
                    case 92:
                    case 122:
                    case 124:
                        position += 9;
                        break;

                    case 59:
                    case 61:
                    case 91:
                    case 93:
                    case 123:
                    case 125:
                        position += 15;
                        break;

                    default:
                        return;

                    case 24:
                    case 26:
                    case 27:
                    case 38:
                    case 39:
                    case 46:
                    case 47:
                    case 48:
                    case 49:
                    case 50:
                    case 51:
                    case 52:
                    case 53:
                    case 54:
                    case 55:
                    case 56:
                    case 62:
                    case 63:
                    case 70:
                    case 71:
                    case 78:
                    case 79:
                    case 80:
                    case 81:
                    case 82:
                    case 83:
                    case 84:
                    case 85:
                    case 86:
                    case 87:
                    case 88:
                    case 94:
                    case 95:
                    case 102:
                    case 103:
                    case 110:
                    case 111:
                    case 112:
                    case 113:
                    case 114:
                    case 115:
                    case 116:
                    case 117:
                    case 118:
                    case 119:
                    case 120:
                        return;
                }
            }
        }

        /// <summary>
        /// Shifts the row and column of each relative reference in the stream by the given row and
        /// column. Only token codes 44/76/108 (one cell) and 45/77/109 (an area) are rewritten.
        /// Other references, including those on other sheets, are skipped unchanged.
        /// </summary>
        internal static void UpdateCellReferences(byte[] tokens, int position, int end, int row, int column)
        {
            if (Resources2.FeatureFlags.iew(20956))
            {
                if (position == -1)
                {
                    position = 4;
                    // This reads the length prefix as a UInt16, while the other walkers read it as
                    // an Int32. Only the low two bytes of the four-byte prefix count here.
                    end = BitConverter.ToUInt16(tokens, 0) + 4;
                }
                while (position < end)
                {
                    switch (tokens[position])
                    {
                        case 24:
                            return;
                        case 26:
                            return;
                        case 27:
                            return;
                        case 38:
                            return;
                        case 39:
                            return;
                        case 46:
                            return;
                        case 47:
                            return;
                        case 48:
                            return;
                        case 49:
                            return;
                        case 50:
                            return;
                        case 51:
                            return;
                        case 52:
                            return;
                        case 53:
                            return;
                        case 54:
                            return;
                        case 55:
                            return;
                        case 56:
                            return;
                        case 62:
                            return;
                        case 63:
                            return;
                        case 70:
                            return;
                        case 71:
                            return;
                        case 78:
                            return;
                        case 79:
                            return;
                        case 80:
                            return;
                        case 81:
                            return;
                        case 82:
                            return;
                        case 83:
                            return;
                        case 84:
                            return;
                        case 85:
                            return;
                        case 86:
                            return;
                        case 87:
                            return;
                        case 88:
                            return;
                        case 94:
                            return;
                        case 95:
                            return;
                        case 102:
                            return;
                        case 103:
                            return;
                        case 110:
                            return;
                        case 111:
                            return;
                        case 112:
                            return;
                        case 113:
                            return;
                        case 114:
                            return;
                        case 115:
                            return;
                        case 116:
                            return;
                        case 117:
                            return;
                        case 118:
                            return;
                        case 119:
                            return;
                        case 120:
                            return;
                        case 1:
                        case 2:
                            position += 7;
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
                            position++;
                            break;
                        case 23:
                            int count = BitConverter.ToUInt16(tokens, position + 1);
                            position += (count) * 2 + 3;
                            break;
                        case 25:
                            byte attrType = tokens[position + 1];
                            switch (attrType)
                            {
                                case 4:
                                    ushort skip = BitConverter.ToUInt16(tokens, position + 2);
                                    position += skip + 5;
                                    break;
                                case 1:
                                case 2:
                                case 8:
                                case 16:
                                case 32:
                                case 64:
                                    position += 4;
                                    break;
                                default:
                                    position += 4;
                                    break;
                            }
                            break;

                        case 28:
                        case 29:
                            position += 2;
                            break;

                        case 31:
                            position += 9;
                            break;

                        case 32:
                        case 64:
                        case 96:
                            position += 15;
                            break;

                        case 30:
                        case 33:
                        case 65:
                        case 97:
                            position += 3;
                            break;

                        case 34:
                        case 66:
                        case 98:
                            position += 4;
                            break;

                        case 35:
                        case 67:
                        case 99:
                            position += 5;
                            break;

                        case 36:
                        case 68:
                        case 100:
                            position += 7;
                            break;

                        case 40:
                        case 72:
                        case 104:
                            position += 7;
                            break;

                        case 41:
                        case 73:
                        case 105:
                            position += 3;
                            break;

                        case 42:
                        case 74:
                        case 106:
                            position += 7;
                            break;

                        case 37:
                        case 43:
                        case 69:
                        case 75:
                        case 101:
                        case 107:
                            position += 13;
                            break;

                        case 44:
                        case 76:
                        case 108:
                            // Clearing bit 8 (mask 247) of the token code changes what code later
                            // readers see. For example, 44 becomes 36 and 108 becomes 100, while
                            // 76 and 77 have that bit clear and stay as they are.
                            tokens[position] &= 247;
                            // The flag byte for a single-cell token is at offset 6, after the
                            // four-byte row and the two-byte column. It decides, per axis, whether
                            // that axis is relative and so gets shifted.
                            byte flags = tokens[position + 6];
                            if (HasRowFlag(flags))
                            {
                                // The new row is worked out from the stored row, the base row and
                                // the flags before it is written back in place over the same four
                                // bytes.
                                int newRow = Codecs.ByteReader.eig(tokens, position + 1, row, flags);
                                Codecs.ByteReader.Fi973KKdM(tokens, position + 1, newRow, row, false, false);
                            }
                            if (HasColumnFlag(flags))
                            {
                                int newColumn = Codecs.ByteReader.iwBLUhE3S(tokens, position + 5, column, flags);
                                Codecs.ByteReader.HI99OwnSa(tokens, position + 5, newColumn, column, false, false);
                            }
                            position += 7;
                            break;

                        case 45:
                        case 77:
                        case 109:
                            tokens[position] &= 247;
                            // The area token stores first row, last row, first column and last
                            // column at offsets 1, 5, 9 and 11. The first corner's flags are at
                            // offset 10 and the second corner's at 12.
                            flags = tokens[position + 10];
                            if (HasRowFlag(flags))
                            {
                                int newRow = Codecs.ByteReader.eig(tokens, position + 1, row, flags);
                                Codecs.ByteReader.Fi973KKdM(tokens, position + 1, newRow, row, false, false);
                            }
                            if (HasColumnFlag(flags))
                            {
                                int newColumn = Codecs.ByteReader.iwBLUhE3S(tokens, position + 9, column, flags);
                                Codecs.ByteReader.HI99OwnSa(tokens, position + 9, newColumn, column, false, false);
                            }
                            // The second corner is handled on its own with its own flags, so each
                            // end of an area can be relative or absolute independently.
                            flags = tokens[position + 12];
                            if (HasRowFlag(flags))
                            {
                                int newRow = Codecs.ByteReader.eig(tokens, position + 5, row, flags);
                                Codecs.ByteReader.Fi973KKdM(tokens, position + 5, newRow, row, false, false);
                            }
                            if (HasColumnFlag(flags))
                            {
                                int newColumn = Codecs.ByteReader.iwBLUhE3S(tokens, position + 11, column, flags);
                                Codecs.ByteReader.HI99OwnSa(tokens, position + 11, newColumn, column, false, false);
                            }
                            // 13 bytes is the code byte plus 4+4 for rows and 2+2 for columns. The
                            // flag bytes sit inside the column fields, so they add no length.
                            position += 13;
                            break;

                        case 57:
                        case 89:
                        case 121:
                            position += 7;
                            break;

                        case 58:
                        case 60:
                        case 90:
                        case 92:
                        case 122:
                        case 124:
                            position += 9;
                            break;

                        case 59:
                        case 61:
                        case 91:
                        case 93:
                        case 123:
                        case 125:
                            position += 15;
                            break;

                        default:
                            return;
                    }
                }
            }
        }
    }
}
