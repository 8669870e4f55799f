/*
 * Reads an external-link part from a stream of records and fills a LinkTarget with its sheet
 * names, link kind and path, named entries and per-sheet cell values. Each record starts with a
 * packed type; most then carry a varint length and a payload. Read loops over top-level records
 * until type 588. Sheet-cell and name records open nested loops that read their own sub-records
 * until the closing type, 364 or 587. The fields buffer, recordType and recordLength are scratch
 * state that every step overwrites, so no value in them should be relied on across calls.
 */
using System;
using System.Collections;
using BinaryStreams;
using Biff.CellIndex;
using CellRecordStorage;
using CellType;
using Descriptors;
using ErrorValues2;
using LinkModel;
using NameModels;
using PathModels;
using SheetOptions;
using TextCodec;
using BinaryWorkbookLoading;
using RecordFieldCoding;
using ExtensionDataKeys;

namespace BytecodeReader
{
    internal class InstructionReader
    {
        private LinkTarget target;
        private VarIntReader reader;
        private WorkbookLoader loader;

        private int recordType;
        private int recordLength;
        private byte[] buffer;
        /// <summary>
        /// Maps a reference key read from a link record to a ReferenceInfo whose Path replaces that
        /// key for web and email links; it is supplied anew on each Read call.
        /// </summary>
        private Hashtable references;

        internal InstructionReader(WorkbookLoader workbookLoader, LinkTarget linkTarget)
        {
            loader = workbookLoader;
            target = linkTarget;
        }

        /// <summary>
        /// Record 588 is the only normal exit from this loop, so the stream must contain it after
        /// all other top-level records.
        /// </summary>
        internal void Read(VarIntReader input, Hashtable referenceTable)
        {
            reader = input;
            references = referenceTable;
            do
            {
                recordType = reader.ReadPackedInt();
                switch (recordType)
                {
                    case 359:
                        ReadSheetNames();
                        break;
                    case 360:
                        ReadLinkTarget();
                        break;
                    case 361:
                    case 362:
                        // Skipping exactly the varint length leaves the stream at the next record
                        // type, so unrecognised records are passed over without losing alignment.
                        recordLength = reader.ReadVarInt();
                        reader.Skip(recordLength);
                        break;
                    case 363:
                        ReadSheetCells();
                        break;
                    case 577:
                        ReadName();
                        break;
                    case 588:
                        return;
                    default:
                        recordLength = reader.ReadVarInt();
                        reader.Skip(recordLength);
                        break;
                }
            } while (true);
        }

        /// <summary>
        /// The name takes its string from offset 0 and is added to the target before its
        /// sub-records are read, so it is registered even if none follow; the loop ends at 587.
        /// </summary>
        private void ReadName()
        {
            buffer = loader.ReadRecordBytes(reader);
            LinkedExternalName cell = new LinkedExternalName(target);

            cell.SetName(RecordFieldCodec.ReadString(buffer, 0));
            target.Names().Add(cell);

            do
            {
                recordType = reader.ReadPackedInt();
                switch (recordType)
                {
                    case 585:
                        buffer = loader.ReadRecordBytes(reader);
                        // Payloads of 4 bytes or fewer leave raw data null, and the writer then
                        // omits the raw-data record for this name.
                        if (buffer.Length <= 4)
                            break;
                        // The copy gives the name its own array, separate from the array the
                        // loader returned.
                        cell.SetRawData(new byte[buffer.Length]);
                        Array.Copy(buffer, 0, cell.GetRawData(), 0, buffer.Length);
                        break;
                    case 586:
                        buffer = loader.ReadRecordBytes(reader);
                        // Flags are 2 bytes at offset 0 and the sheet index is 4 bytes at offset
                        // 2, both read in machine byte order.
                        cell.SetFlags(BitConverter.ToUInt16(buffer, 0));
                        cell.SetSheetIndex(BitConverter.ToInt32(buffer, 2));
                        break;
                    case 587:
                        // The closing record carries one byte, which is skipped without reading a
                        // length.
                        reader.Skip(1L);
                        return;
                    default:
                        recordLength = reader.ReadVarInt();
                        reader.Skip(recordLength);
                        break;
                }
            } while (true);
        }

        /// <summary>
        /// The opening record holds an int sheet index at offset 0, and bit 0 of byte 4 marks the
        /// sheet fixed; for example, byte 4 = 0x03 sets Fixed, while 0x02 does not.
        /// </summary>
        private void ReadSheetCells()
        {
            buffer = loader.ReadRecordBytes(reader);
            int sheetIndex = BitConverter.ToInt32(buffer, 0);
            bool bfix = (buffer[4] & 1) != 0;
            SortedCellIndex sheet = target.GetOrCreateSlot(sheetIndex);
            if (bfix)
            {
                sheet.get_Options().SetOption(ExtensionKey.FixedState, "Fixed");
            }

            // Each cell record attaches to the row named by the most recent 366 record.
            CellRecord row = null;

            do
            {
                recordType = reader.ReadPackedInt();
                switch (recordType)
                {
                    case 364:
                        reader.Skip(1L);
                        return;
                    case 366:
                        buffer = loader.ReadRecordBytes(reader);
                        int rowIndex = BitConverter.ToInt32(buffer, 0);
                        row = sheet.GetOrCreate(rowIndex);
                        break;
                    case 367:
                        ReadBlankValue(row);
                        break;
                    case 368:
                        ReadNumberValue(row);
                        break;
                    case 369:
                        ReadBoolValue(row);
                        break;
                    case 370:
                        ReadErrorValue(row);
                        break;
                    case 371:
                        ReadStringValue(row);
                        break;
                    default:
                        recordLength = reader.ReadVarInt();
                        reader.Skip(recordLength);
                        break;
                }
            } while (true);
        }

        private void ReadBlankValue(CellRecord record)
        {
            buffer = loader.ReadRecordBytes(reader);
            int column = BitConverter.ToInt32(buffer, 0);
            // A null value stores the column as a blank cell.
            record.SetValue(column, null);
        }

        private void ReadNumberValue(CellRecord record)
        {
            buffer = loader.ReadRecordBytes(reader);
            int column = BitConverter.ToInt32(buffer, 0);
            // The 8-byte double follows the 4-byte column, at offset 4.
            double value = BitConverter.ToDouble(buffer, 4);
            record.SetValue(column, value);
        }

        private void ReadBoolValue(CellRecord record)
        {
            buffer = loader.ReadRecordBytes(reader);
            int column = BitConverter.ToInt32(buffer, 0);
            // Only a byte of exactly 1 reads as true; 2 or any other nonzero value reads as false.
            bool value = buffer[4] == 1;
            record.SetValue(column, value);
        }

        private void ReadErrorValue(CellRecord record)
        {
            buffer = loader.ReadRecordBytes(reader);
            int column = BitConverter.ToInt32(buffer, 0);
            byte status = buffer[4];
            ErrorValue err = MapErrorCode(status);
            record.SetValue(column, err);
        }

        /// <summary>
        /// Translates a stored error byte, for example 7 to Div0 and 42 to Na; any code not listed,
        /// such as 1, yields ErrorValue.None instead of throwing.
        /// </summary>
        internal static ErrorValue MapErrorCode(byte code)
        {
            switch (code)
            {
                case 0:
                    return ErrorValue.Null;
                case 7:
                    return ErrorValue.Div0;
                case 15:
                    return ErrorValue.Value;
                case 23:
                    return ErrorValue.Ref;
                case 29:
                    return ErrorValue.Name;
                case 36:
                    return ErrorValue.Num;
                case 42:
                    return ErrorValue.Na;
            }
            return ErrorValue.None;
        }

        private void ReadStringValue(CellRecord record)
        {
            buffer = loader.ReadRecordBytes(reader);
            int column = BitConverter.ToInt32(buffer, 0);
            // The text starts right after the 4-byte column.
            string text = RecordFieldCodec.ReadString(buffer, 4);
            record.SetValue(column, text);
        }

        /// <summary>
        /// The count is at offset 0 and the strings start at offset 4. The check caps the count at
        /// the bytes left: a 10-byte record accepts up to 6, and 7 or a negative count throws.
        /// </summary>
        private void ReadSheetNames()
        {
            buffer = loader.ReadRecordBytes(reader);
            int count = BitConverter.ToInt32(buffer, 0);
            int index = 4;
            if (count < 0 || count > buffer.Length - index)
                throw new System.IO.InvalidDataException("Sheet count exceeds record length.");
            string[] sheetNames = new string[count];
            for (int i = 0; i < count; i++)
                sheetNames[i] = RecordFieldCodec.ReadNextString(buffer, ref index);
            target.SetSheetNames(sheetNames);
        }

        /// <summary>
        /// Byte 0 selects the link kind, and byte 1 is not read. Two strings are read in order from
        /// offset 2: a reference key, then a URL. Kinds 0 and 2 replace the key with the Path found
        /// in references, and kind 1 uses it as is. Any other kind leaves the target unchanged.
        /// </summary>
        private void ReadLinkTarget()
        {
            buffer = loader.ReadRecordBytes(reader);
            int index = 2;
            string refStr = RecordFieldCodec.ReadNextString(buffer, ref index);

            string linkUrl = RecordFieldCodec.ReadNextString(buffer, ref index);
            switch (buffer[0])
            {
                case 0:
                    target.SetKind(LinkKind.Web);
                    refStr = ((ReferenceInfo)references[refStr]).Path;
                    // Web links keep only the path, normalised in web style; the URL string is not
                    // used.
                    target.SetPath(LinkTarget.NormalizePath(refStr, PathModels.PathStyle.Web));
                    break;
                case 1:
                    target.SetKind(LinkKind.FileAndUrl);
                    target.SetTargetParts(linkUrl, refStr);
                    break;
                case 2:
                    target.SetKind(LinkKind.Email);
                    refStr = ((ReferenceInfo)references[refStr]).Path;
                    target.SetTargetParts(linkUrl, refStr);
                    break;
            }
        }
    }
}
