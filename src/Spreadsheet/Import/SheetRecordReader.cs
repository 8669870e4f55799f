/*
 * Reads the workbook-global records of a binary spreadsheet stream one record at a time and loads
 * them into a Workbook's worksheet collection, settings and global record lists. Each record is a
 * 16-bit id, then a 16-bit length, then a payload. The current id, length and payload sit in
 * shared fields, so every read overwrites what the previous helper left. ReadWorkbookRecords
 * drives the loop: it checks the leading header record, then dispatches on each id until id 0x0A.
 * Helpers that gather runs of related records read one id too far and step back two bytes so the
 * loop sees that id again. The encryption-header record checks a password and hands the reader's
 * stream to one of three cipher routines.
 */
namespace Spreadsheet.Import
{
    using System;
    using Aspose.Cells;
    using CompoundFiles;
    using StandardEncryption;
    using NumberFormatRecords;
    using PackageArchives;
    using XorObfuscation;
    using Rc4Encryption;
    using Pivot.Cache;
    using ExternalNameReading;
    using Streams;
    using WorkbookXmlImport;

    internal partial class SheetRecordReader
    {
        // Fields
        internal CompoundFileHolder RootStorage;
        /// <summary>
        /// Storage passed, together with the reader's stream, to whichever cipher routine the
        /// encryption-header record selects.
        /// </summary>
        private CompoundFileHolder CurrentStorage;
        private System.Collections.ArrayList pendingBlocks;
        private Aspose.Cells.Workbook Workbook;
        private System.Collections.ArrayList recordBuffers;
        private System.Collections.ArrayList continuationBlocks;
        private WorksheetCollection worksheets;
        /// <summary>
        /// Filled by ReadBoundSheets, mapping the 32-bit value at offset 0 of each sheet record to
        /// the index of the worksheet created for it; Hashtable.Add throws on a repeated key.
        /// </summary>
        private System.Collections.Hashtable sheetIndexMap;
        private System.Collections.Hashtable indexLookup;
        private System.Collections.Hashtable conditionalFormatIndex;
        /// <summary>
        /// Row last looked up by SelectRow or GetCell; reusing it avoids a lookup in rows while
        /// consecutive calls stay on one row.
        /// </summary>
        private Aspose.Cells.Row currentRow;
        private RowCollection rows;
        private Cells cells;
        private Worksheet currentSheet;
        private FileFormatType fileFormat;
        /// <summary>
        /// recordId, recordLength and recordData describe the record being handled right now; every
        /// ReadUInt16 or ReadRecordData call overwrites them, and helpers pass their results back
        /// to callers through these fields rather than through return values.
        /// </summary>
        private ushort recordId;
        private ushort recordLength;
        /// <summary>
        /// Two-byte scratch buffer passed to every ReadUInt16 call.
        /// </summary>
        private byte[] headerBuffer;
        private byte[] recordData;

        // Methods
        [Attributes.MarkerAttribute(true)]
        internal SheetRecordReader(Aspose.Cells.Workbook workbook)
        {
            // The constructor empties the target workbook's worksheet collection before any record
            // is read, so sheets it already held are discarded and the collection is rebuilt only
            // from the stream.
            this.sheetIndexMap = new System.Collections.Hashtable();
            this.indexLookup = new System.Collections.Hashtable();
            this.fileFormat = FileFormatType.Default;
            this.Workbook = workbook;
            this.worksheets = this.Workbook.Worksheets;
            this.worksheets.Clear();
            this.headerBuffer = new byte[2];
        }

        /// <summary>
        /// Points currentRow at rowIndex, asking rows.akb only when there is no cached row or the
        /// cached row has a different index, so a run of calls for one row costs a single lookup.
        /// </summary>
        private void SelectRow(int rowIndex)
        {
            if (this.currentRow == null)
            {
                this.currentRow = this.rows.akb(rowIndex, false, false);
                return;
            }
            if (this.currentRow.index == rowIndex)
            {
                return;
            }
            this.currentRow = this.rows.akb(rowIndex, false, false);
        }

        /// <summary>
        /// Uses the same row caching as SelectRow, then fetches the cell at columnIndex from that
        /// row through MxaoiY6NW; reading (4,0), (4,1) and then (5,0) looks up row 4 once and row 5
        /// once.
        /// </summary>
        private Cell GetCell(int rowIndex, int columnIndex)
        {
            if (this.currentRow == null)
            {
                this.currentRow = this.rows.akb(rowIndex, false, false);
            }
            else if (this.currentRow.index != rowIndex)
            {
                this.currentRow = this.rows.akb(rowIndex, false, false);
            }
            return this.currentRow.MxaoiY6NW(this.rows, columnIndex, false, false, false, 0);
        }

        /// <summary>
        /// Called after the main loop has read an id of 0xE0. It reads that record's payload, then
        /// keeps absorbing records while the next id is also 0xE0, putting each payload (null for
        /// an empty record) into a fresh continuationBlocks list. A later, separate run of 0xE0
        /// records therefore replaces the earlier list. On the first other id the reader steps back
        /// two bytes so the caller reads that id again.
        /// </summary>
        private void ReadContinuedBlocks(MemoryReader reader)
        {
            this.continuationBlocks = new System.Collections.ArrayList();
            this.ReadRecordData(reader);
            this.continuationBlocks.Add(this.recordData);
            while (true)
            {
                this.recordId = reader.ReadUInt16(this.headerBuffer);
                if (this.recordId != 0xE0)
                {
                    reader.SeekFromCurrent(-2);
                    return;
                }
                this.ReadRecordData(reader);
                this.continuationBlocks.Add(this.recordData);
            }
        }

        /// <summary>
        /// Runs only when FeatureFlags.iew(16588) is true. The first record must have id 0x809,
        /// otherwise a plain Exception is thrown. Byte 1 of its payload then decides the outcome: 6
        /// keeps fileFormat at Default, 5 raises UnsupportedFeature, and any other value raises a
        /// plain Exception. The payload must therefore be at least two bytes long.
        /// </summary>
        private void ReadFileFormat(MemoryReader reader)
        {
            if (Resources2.FeatureFlags.iew(16588))
            {
                this.recordId = reader.ReadUInt16(this.headerBuffer);
                if (this.recordId != 0x809)
                {
                    throw new Exception(Resources2.FeatureFlags.IUuZohKNx(375074));
                }
                this.recordLength = reader.ReadUInt16(this.headerBuffer);
                this.recordData = new byte[this.recordLength];
                reader.ReadBytes(this.recordData);
                if (this.recordData[1] == 6)
                {
                    this.fileFormat = FileFormatType.Default;
                }
                else
                {
                    if (this.recordData[1] == 5)
                    {
                        throw new CellsException(ExceptionType.UnsupportedFeature, Resources2.FeatureFlags.IUuZohKNx(375128));
                    }
                    throw new Exception(Resources2.FeatureFlags.IUuZohKNx(375266));
                }
            }
        }

        /// <summary>
        /// Advances to the first record whose id equals targetId, skipping every other record by
        /// reading its length and seeking past its payload. It returns with the reader just after
        /// the matching id, so the caller still has to read that record's length and payload.
        /// </summary>
        private void SkipUntilRecord(ushort targetId, MemoryReader reader)
        {
            while (true)
            {
                this.recordId = reader.ReadUInt16(this.headerBuffer);
                if (this.recordId == targetId)
                {
                    return;
                }
                this.recordLength = reader.ReadUInt16(this.headerBuffer);
                reader.SeekFromCurrent(this.recordLength);
            }
        }

        /// <summary>
        /// Skipped entirely when FeatureFlags.iew(16592) is true. Otherwise it handles a run of
        /// 0x41E records, turning each payload into a StringRecord appended to the collection's
        /// format records. The first 16-bit value of each payload is handed to method_42 only when
        /// it is greater than what method_41 returns. The next non-0x41E id is pushed back two
        /// bytes for the main loop.
        /// </summary>
        private void ReadSheetEntry(MemoryReader reader)
        {
            if (Resources2.FeatureFlags.iew(16592))
            {
                return;
            }
            while (true)
            {
                this.ReadRecordData(reader);
                StringRecord record = new StringRecord();
                record.SetRecordData(this.recordData);
                this.worksheets.GetFormatRecords().Add(record);
                ushort index = BitConverter.ToUInt16(this.recordData, 0);
                if (index > this.worksheets.method_41())
                {
                    this.worksheets.method_42(index);
                }
                this.recordId = reader.ReadUInt16(this.headerBuffer);
                if (this.recordId != 0x41E)
                {
                    reader.SeekFromCurrent(-2);
                    return;
                }
            }
        }

        /// <summary>
        /// Reads a record's 16-bit length and then exactly that many payload bytes into a new
        /// recordData array, leaving the reader at the next record's id. A zero length leaves
        /// recordData null rather than an empty array, so callers that index recordData straight
        /// away depend on the record being non-empty. Returns the length so callers can test it.
        /// </summary>
        internal int ReadRecordData(MemoryReader reader)
        {
            this.recordLength = reader.ReadUInt16(this.headerBuffer);
            if (this.recordLength != 0)
            {
                this.recordData = new byte[this.recordLength];
                reader.ReadBytes(this.recordData);
            }
            else
            {
                this.recordData = null;
            }
            return this.recordLength;
        }

        /// <summary>
        /// Collects the current record plus every directly following record with id 60 into one
        /// list of payloads, in stream order. Only after the run ends is the whole list handed,
        /// with the worksheet collection, to ExternalNameReader.GgjNQ5aJe, so that call receives
        /// the complete run at once. The id that ends the run is pushed back for the main loop.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void ReadExternalNameList(MemoryReader reader)
        {
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            this.ReadRecordData(reader);
            list.Add(this.recordData);
            while (true)
            {
                this.recordId = reader.ReadUInt16(this.headerBuffer);
                if (this.recordId != 60)
                {
                    reader.SeekFromCurrent(-2);
                    ExternalNameReader.GgjNQ5aJe(list, this.worksheets);
                    return;
                }
                this.ReadRecordData(reader);
                list.Add(this.recordData);
            }
        }

        /// <summary>
        /// Main loop over the global records, run only when FeatureFlags.iew(16600) is true. Every
        /// branch must leave the reader on the next record id: simple cases call ReadRecordData or
        /// seek past the payload, helpers that scan ahead step back two bytes, and the default case
        /// skips payloads it does not handle. The only return is in the 0x0A case.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        internal void ReadWorkbookRecords(MemoryReader reader)
        {
            if (Resources2.FeatureFlags.iew(16600))
            {
                this.ReadFileFormat(reader);
                while (true)
                {
                    this.recordId = reader.ReadUInt16(this.headerBuffer);
                    ushort switch1 = this.recordId;
                    switch (switch1)
                    {
                        // Id 0x0A ends the global section. Its two-byte length field is skipped
                        // unread, and a standard column width is derived and applied to every
                        // sheet already in the collection. WorkbookImportState.qWOZlsBCN is then
                        // called and the method returns.
                        case 0x0A:
                        {
                            reader.SeekFromCurrent(2);
                            // Rounds maxDigit*8 + padding down to a multiple of 8 with integer
                            // division, then adds one more step of 8; with digit width 7 and
                            // padding 5 this gives 61/8 = 7 and (7+1)*8 = 64 pixels, so (64-5)/7 ≈
                            // 8.43 characters becomes the standard width.
                            int width = ((this.worksheets.GetMaxDigitWidth() * 8 + this.worksheets.GetCellPadding()) / 8 + 1) * 8;
                            double columnWidth = (double)(width - this.worksheets.GetCellPadding()) / (double)this.worksheets.GetMaxDigitWidth();
                            for (int index = 0; index < this.worksheets.Count; index++)
                            {
                                Cells sheetCells = this.worksheets[index].Cells;
                                sheetCells.Columns.SetStandardWidthInCharacters(columnWidth);
                            }
                            WorkbookStateHost.WorkbookImportState.qWOZlsBCN();
                            return;
                        }
                        case 0xEB:
                            ReadBiffRecords(reader, this.worksheets.method_84());
                        break;

                        // A whole run of consecutive 0xE0 records is collected by
                        // ReadContinuedBlocks rather than one record per loop pass.
                        case 0xE0:
                            this.ReadContinuedBlocks(reader);
                        break;

                        // These ids are all handled alike: after AppendRecordData, the current
                        // recordData is added to the global interface-record list, which is
                        // created on first use.
                        case 0x5C:
                        case 0xC1:
                        case 0xC2:
                        case 0xC3:
                        case 0xE1:
                        case 0xE2:
                        {
                            AppendRecordData(reader, this.recordId);
                            if (this.worksheets.GetGlobalRecords().GetInterfaceRecords() == null)
                            {
                                this.worksheets.GetGlobalRecords().SetInterfaceRecords(new System.Collections.ArrayList());
                            }
                            this.worksheets.GetGlobalRecords().GetInterfaceRecords().Add(this.recordData);
                            break;
                        }
                        // The first 16-bit value of the payload goes to method_9.
                        case 0xDA:
                            this.ReadRecordData(reader);
                            this.worksheets.method_9(BitConverter.ToUInt16(this.recordData, 0));
                        break;

                        case 0xFC:
                            this.ReadExternalNameList(reader);
                        break;

                        case 0x13D:
                            this.ReadRecordData(reader);
                            this.worksheets.GetGlobalRecords().SetTabIds(this.recordData);
                        break;

                        // method_15(true) is called when either of the first two payload bytes is
                        // non-zero; a zero value leaves it untouched. This id also ends the scan
                        // in ReadConditionalFormats.
                        case 0x160:
                            this.ReadRecordData(reader);
                            if ((this.recordData[0] != 0) || (this.recordData[1] != 0))
                            {
                                this.worksheets.method_15(true);
                            }
                        break;

                        case 0x1A9:
                            this.ReadRecordData(reader);
                            this.worksheets.method_21().Add(this.recordData);
                        break;

                        // Byte 2 of the payload chooses the encoding for everything from byte 3
                        // onward: 0 means one byte per character, read by ReadCompressedChars, and
                        // any other value means UTF-16LE; a 9-byte payload with byte 2 = 1 yields
                        // three characters.
                        case 0x1BA:
                            this.ReadRecordData(reader);
                            if (this.recordData[2] == 0)
                            {
                                this.worksheets.mMPl8pnSq(
                                TextCodec.ByteStringDecoder.ReadCompressedChars(
                                    this.recordData,
                                    3,
                                    this.recordData.Length - 3));
                            }
                            else
                            {
                                this.worksheets.mMPl8pnSq(
                                System.Text.Encoding.Unicode.GetString(this.recordData, 3, this.recordData.Length - 3));
                            }
                        break;

                        case 0x1BC:
                            this.ReadRecordData(reader);
                            this.worksheets.GetGlobalRecords().SetRevisionPassword(this.recordData);
                        break;

                        case 0x1AF:
                            this.ReadRecordData(reader);
                            this.worksheets.GetGlobalRecords().SetRevisionProtection(this.recordData);
                        break;

                        case 0x1AE:
                            this.ReadSupBook(reader);
                        break;

                        // The payload is skipped unread and only the record's presence is
                        // recorded, through method_20(true).
                        case 0x1BD:
                            this.recordLength = reader.ReadUInt16(this.headerBuffer);
                            if (this.recordLength != 0)
                            {
                                reader.SeekFromCurrent(this.recordLength);
                            }
                            this.worksheets.method_20(true);
                        break;

                        case 0x41E:
                            this.ReadSheetEntry(reader);
                        break;

                        case 0x293:
                            this.CollectStyleRecords(reader);
                        break;

                        case 0x864:
                            this.ReadRecordData(reader);
                            this.worksheets.GetGlobalRecords().GetExtensionRecords().Add(this.recordData);
                        break;

                        case 0x863:
                            this.ReadRecordData(reader);
                            this.worksheets.GetGlobalRecords().SetBookExtension(this.recordData);
                        break;

                        case 0x87D:
                            ReadExtendedFormat(reader);
                        break;

                        case 0x866:
                            ReadBiffRecords(reader, this.worksheets.GetOrCreateDrawingGroup());
                        break;

                        case 0x896:
                            this.ReadCustomXmlParts(reader);
                        break;

                        case 0x894:
                            this.ReadNameComment(reader);
                        break;

                        case 0x88D:
                            ReadDifferentialFormat(reader);
                        break;

                        case 0x88E:
                            this.ReadTableStyles(reader);
                        break;

                        case 0x88C:
                            this.ReadRecordData(reader);
                            // CheckComptiliblity becomes true when byte 12 is zero and false
                            // otherwise, so the payload needs at least 13 bytes.
                            this.worksheets.GetWorkbook().Settings.CheckComptiliblity = this.recordData[12] == 0;
                        break;

                        // PrecisionAsDisplayed is only ever switched on here, when byte 0 is zero;
                        // a non-zero byte leaves the existing setting as it is.
                        case 0x0E:
                        {
                            this.ReadRecordData(reader);
                            if (this.recordData[0] == 0)
                            {
                                this.worksheets.GetWorkbook().Settings.PrecisionAsDisplayed = true;
                            }
                            break;
                        }
                        case 0x12:
                            this.ReadRecordData(reader);
                            // Structure protection is set only for a non-empty record whose first
                            // byte is 1; the length test comes first because an empty record
                            // leaves recordData null.
                            this.worksheets.SetStructureProtected((this.recordLength != 0) && (this.recordData[0] == 1));
                        break;

                        case 0x13:
                            this.ReadRecordData(reader);
                            // The 16-bit hash at offset 0 is stored as it is; no password is
                            // checked against it here.
                            this.worksheets.SetPasswordHash(BitConverter.ToUInt16(this.recordData, 0));
                        break;

                        case 0x17:
                            this.ReadExternSheet(reader);
                        break;

                        case 0x18:
                            this.ReadNames(reader);
                        break;

                        case 0x19:
                            this.ReadRecordData(reader);
                            this.worksheets.SetWindowProtected(this.recordData[0] == 1);
                        break;

                        // Reads the encryption header directly rather than through ReadRecordData,
                        // so an empty payload gives a zero-length array instead of null. Three
                        // layouts are told apart: both leading bytes zero, byte 4 equal to 1, and
                        // everything else.
                        case 0x2F:
                        {
                            this.recordLength = reader.ReadUInt16(this.headerBuffer);
                            this.recordData = new byte[this.recordLength];
                            reader.ReadBytes(this.recordData);
                            // In the layout with two leading zero bytes, a 16-bit key at offset 2
                            // and a 16-bit hash at offset 4 are checked against the password from
                            // the workbook settings. A resource fallback string is used when that
                            // password is null or empty. A failed check raises IncorrectPassword
                            // before any cipher is applied.
                            if ((this.recordData[0] == 0) && (this.recordData[1] == 0))
                            {
                                string word = this.Workbook.Settings.Password;
                                if ((this.Workbook.Settings.Password == null) || (this.Workbook.Settings.Password == ""))
                                {
                                    word = Resources2.FeatureFlags.IUuZohKNx(375370);
                                }
                                ushort key = BitConverter.ToUInt16(this.recordData, 2);
                                ushort hash = BitConverter.ToUInt16(this.recordData, 4);
                                if (!EncryptionInfo.Kt9uFefHx(word, hash, key))
                                {
                                    throw new CellsException(ExceptionType.IncorrectPassword, Resources2.FeatureFlags.IUuZohKNx(375778));
                                }
                                ApplyFirstStreamCipher(reader.Stream, this.CurrentStorage, new EncryptionInfo(word));
                            }
                            else if (this.recordData[4] == 1)
                            {
                                // Copies three 16-byte blocks from offsets 6, 22 and 38, so this
                                // layout needs at least 54 payload bytes. Together with the chosen
                                // password they build a CryptoInfo, which is stored on the
                                // collection through method_29 and then passed to
                                // ApplySecondStreamCipher.
                                byte[] buffer = new byte[0x10];
                                byte[] buffer2 = new byte[0x10];
                                byte[] buffer3 = new byte[0x10];
                                System.Array.Copy(this.recordData, 6, buffer, 0, 0x10);
                                System.Array.Copy(this.recordData, 0x16, buffer2, 0, 0x10);
                                System.Array.Copy(this.recordData, 0x26, buffer3, 0, 0x10);
                                try
                                {
                                    CryptoInfo stongEncryptionData = null;
                                    if ((this.Workbook.Settings.Password != null) && (this.Workbook.Settings.Password != ""))
                                    {
                                        stongEncryptionData = new CryptoInfo(
                                        this.Workbook.Settings.Password,
                                        buffer,
                                        buffer2,
                                        buffer3);
                                    }
                                    else
                                    {
                                        stongEncryptionData = new CryptoInfo(
                                        Resources2.FeatureFlags.IUuZohKNx(375404),
                                        buffer,
                                        buffer2,
                                        buffer3);
                                    }
                                    this.worksheets.method_29(stongEncryptionData);
                                    ApplySecondStreamCipher(reader.Stream, this.CurrentStorage, stongEncryptionData);
                                }
                                catch
                                {
                                    // Any failure while building the CryptoInfo or deciphering
                                    // becomes IncorrectPassword, with one message when the user
                                    // supplied a password and another when the fallback string was
                                    // used.
                                    if ((this.Workbook.Settings.Password != null) && (this.Workbook.Settings.Password != ""))
                                    {
                                        throw new CellsException(ExceptionType.IncorrectPassword, Resources2.FeatureFlags.IUuZohKNx(375438));
                                    }
                                    throw new CellsException(ExceptionType.IncorrectPassword, Resources2.FeatureFlags.IUuZohKNx(375476));
                                }
                            }
                            else
                            {
                                // In the remaining layout, the 32-bit header size at offset 10 is
                                // range-checked against the payload starting at offset 14. Four
                                // 32-bit fields are then read at 0x16, 0x1A, 30 and 0x22.
                                int length = BitConverter.ToInt32(this.recordData, 10);
                                this.CheckRecordRange(14, length);
                                uint algorithmId = BitConverter.ToUInt32(this.recordData, 0x16);
                                uint hashAlgorithmId = BitConverter.ToUInt32(this.recordData, 0x1a);
                                uint keyBits = BitConverter.ToUInt32(this.recordData, 30);
                                uint providerType = BitConverter.ToUInt32(this.recordData, 0x22);
                                // The provider name starts at 0x2E and takes header size minus
                                // 0x22 bytes, so it ends at 12 + size, two bytes before the
                                // header's end at 14 + size.
                                string providerName = System.Text.Encoding.Unicode.GetString(
                                    this.recordData,
                                    0x2e,
                                    length - 0x22);
                                // After the header come a 32-bit size, then a salt and a verifier
                                // of that same size, then another 32-bit size and the verifier
                                // hash. With header size 64, the salt size sits at 78; if it is
                                // 16, the salt spans 82–97 and the verifier 98–113, the hash size
                                // sits at 114 and the hash starts at 118.
                                int offset = 14 + length;
                                length = BitConverter.ToInt32(this.recordData, offset);
                                offset += 4;
                                this.CheckRecordRange(offset, length);
                                // Checks the verifier's slot, which begins right after the salt
                                // and has the salt's length.
                                this.CheckRecordRange(offset + length, length);
                                byte[] salt = new byte[length];
                                byte[] encryptedVerifier = new byte[length];
                                System.Array.Copy(this.recordData, offset, salt, 0, length);
                                offset += length;
                                System.Array.Copy(this.recordData, offset, encryptedVerifier, 0, length);
                                offset += length;
                                length = BitConverter.ToInt32(this.recordData, offset);
                                offset += 4;
                                this.CheckRecordRange(offset, length);
                                byte[] encryptedVerifierHash = new byte[length];
                                System.Array.Copy(this.recordData, offset, encryptedVerifierHash, 0, length);
                                try
                                {
                                    CompoundRecordData encryptionAgileData = null;
                                    if ((this.Workbook.Settings.Password != null) && (this.Workbook.Settings.Password != ""))
                                    {
                                        encryptionAgileData = new CompoundRecordData(
                                        this.Workbook.Settings.Password,
                                        salt,
                                        providerName,
                                        providerType,
                                        (uint) 0,
                                        hashAlgorithmId,
                                        algorithmId,
                                        keyBits);
                                    }
                                    else
                                    {
                                        encryptionAgileData = new CompoundRecordData(
                                        Resources2.FeatureFlags.IUuZohKNx(375572),
                                        salt,
                                        providerName,
                                        providerType,
                                        (uint) 0,
                                        hashAlgorithmId,
                                        algorithmId,
                                        keyBits);
                                    }
                                    // The verifier and its hash must match the password-derived
                                    // key before ApplyThirdStreamCipher runs. Only after that is
                                    // the workbook marked as StrongCryptographicProvider, with
                                    // keyBits as its key size.
                                    if (!encryptionAgileData.ORb9BsWip(encryptedVerifier, encryptedVerifierHash))
                                    {
                                        throw new CellsException(ExceptionType.IncorrectPassword, Resources2.FeatureFlags.IUuZohKNx(375606));
                                    }
                                    ApplyThirdStreamCipher(reader.Stream, this.CurrentStorage, encryptionAgileData);
                                    this.worksheets.GetWorkbook().method_13(EncryptionType.StrongCryptographicProvider);
                                    this.worksheets.GetWorkbook().method_15((int) keyBits);
                                }
                                catch
                                {
                                    // Everything thrown in the try block lands here, including the
                                    // verifier mismatch raised just above. The caller therefore
                                    // sees one of these two IncorrectPassword messages, chosen by
                                    // whether a password was supplied.
                                    if ((this.Workbook.Settings.Password != null) && (this.Workbook.Settings.Password != ""))
                                    {
                                        throw new CellsException(ExceptionType.IncorrectPassword, Resources2.FeatureFlags.IUuZohKNx(375644));
                                    }
                                    throw new CellsException(ExceptionType.IncorrectPassword, Resources2.FeatureFlags.IUuZohKNx(375682));
                                }
                            }
                            break;
                        }
                        case 0x31:
                            this.CollectFontRecords(reader);
                        break;

                        case 0x3D:
                            this.ReadWindow1(reader);
                        break;

                        case 0x22:
                            this.ReadRecordData(reader);
                            // Checks for an empty record before reading. Date1904 is set only by a
                            // non-zero first byte and is never cleared here.
                            if ((this.recordData != null) && (this.recordData[0] != 0))
                            {
                                this.worksheets.GetWorkbook().Settings.Date1904 = true;
                            }
                        break;

                        case 0x42:
                            this.ReadRecordData(reader);
                            // The signed 16-bit value at offset 0 is stored in Settings.QYx7GRaat.
                            this.worksheets.GetWorkbook().Settings.QYx7GRaat = BitConverter.ToInt16(this.recordData, 0);
                        break;

                        case 0x5B:
                            this.ReadRecordData(reader);
                            // Byte 0 equal to 1 sets RecommendReadOnly, and the 16-bit value at
                            // offset 2 goes to Settings.method_5.
                            this.worksheets.GetWorkbook().Settings.RecommendReadOnly = this.recordData[0] == 1;
                            this.worksheets.GetWorkbook().Settings.method_5(BitConverter.ToUInt16(this.recordData, 2));
                        break;

                        case 0x8C:
                            ReadCountrySettings(reader);
                        break;

                        case 0x8D:
                            this.ReadRecordData(reader);
                            // Byte 0 values 0, 1 and 2 map to DisplayShapes, Placeholders and
                            // Hide; any other value leaves DisplayDrawingObjects unchanged.
                            switch (this.recordData[0])
                            {
                                case 0:
                                    this.worksheets.GetWorkbook().Settings.DisplayDrawingObjects = DisplayDrawingObjects.DisplayShapes;
                                break;

                                case 1:
                                    this.worksheets.GetWorkbook().Settings.DisplayDrawingObjects = DisplayDrawingObjects.Placeholders;
                                break;

                                case 2:
                                    this.worksheets.GetWorkbook().Settings.DisplayDrawingObjects = DisplayDrawingObjects.Hide;
                                break;
                            }
                        break;

                        case 0x85:
                            this.BuildStyles(reader);
                        break;

                        // Only the record's presence matters: its payload is read and ignored, and
                        // IsWriteProtected is set.
                        case 0x86:
                            this.ReadRecordData(reader);
                            this.worksheets.GetWorkbook().Settings.IsWriteProtected = true;
                        break;

                        case 0x9C:
                            this.ReadRecordData(reader);
                            // The first 16-bit value is stored as the function-group count.
                            this.worksheets.GetGlobalRecords().SetFunctionGroupCount(BitConverter.ToUInt16(this.recordData, 0));
                        break;

                        case 0x92:
                            this.ReadPalette(reader);
                        break;

                        // The payload is skipped unread and only the record's presence is
                        // recorded, through method_18(true).
                        case 0xD3:
                            this.recordLength = reader.ReadUInt16(this.headerBuffer);
                            if (this.recordLength != 0)
                            {
                                reader.SeekFromCurrent(this.recordLength);
                            }
                            this.worksheets.method_18(true);
                        break;

                        // Id 0xD5 starts the group read by ReadConditionalFormats. That group runs
                        // until id 0x160 or 0x85, which is stepped back so this switch dispatches
                        // it next.
                        case 0xD5:
                            this.ReadConditionalFormats(reader);
                        break;

                        // Unhandled ids are skipped by their length, which keeps the loop aligned
                        // on record boundaries.
                        default:
                            this.recordLength = reader.ReadUInt16(this.headerBuffer);
                            reader.SeekFromCurrent(this.recordLength);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Throws InvalidData unless [offset, offset + count) lies inside recordData, and also
        /// rejects negative values. Comparing offset with Length - count avoids adding offset and
        /// count, so large values cannot overflow. With 100 bytes, offset 90 and count 16 fails
        /// because 90 &gt; 84.
        /// </summary>
        private void CheckRecordRange(int offset, int count)
        {
            if ((offset < 0) || (count < 0) || (offset > this.recordData.Length - count))
            {
                throw new CellsException(ExceptionType.InvalidData, "Invalid encryption header.");
            }
        }

        /// <summary>
        /// Runs only when FeatureFlags.iew(16604) is true. It builds one in-memory stream from the
        /// current payload after a 16-byte prefix, plus each following 0x87F payload after a
        /// 12-byte prefix, then opens that stream as a package archive. When the archive holds the
        /// entry named by a resource string, that entry is parsed as XML and loaded into the
        /// workbook by WorkbookXmlLoader.
        /// </summary>
        private void ReadCustomXmlParts(MemoryReader reader)
        {
            if (Resources2.FeatureFlags.iew(16604))
            {
                this.ReadRecordData(reader);
                System.IO.MemoryStream stream = new System.IO.MemoryStream();
                stream.Write(this.recordData, 16, this.recordLength - 16);
                while (true)
                {
                    this.recordId = reader.ReadUInt16(this.headerBuffer);
                    if (this.recordId != 0x87F)
                    {
                        break;
                    }
                    this.ReadRecordData(reader);
                    stream.Write(this.recordData, 12, this.recordLength - 12);
                }
                // The loop ends one id too far; stepping back two bytes lets the main loop read
                // that id.
                reader.SeekFromCurrent(-2);
                // The stream is empty when the first payload is exactly 16 bytes and no 0x87F
                // record follows, and then there is nothing to open.
                if (stream.Length == 0L)
                {
                    return;
                }
                // Any failure in opening the archive or loading the XML is swallowed, so the
                // import carries on without this data, and archive.lZVmjYsW0 is skipped as well.
                try
                {
                    stream.Position = 0L;
                    PackageArchive archive = PackageArchive.axu(stream);
                    string name = Resources2.FeatureFlags.IUuZohKNx(375816);
                    if (archive.m3WWAx0NW(name, true) != -1)
                    {
                        PackageArchiveEntries.ArchiveEntry item = archive.f60nenXeL(name);
                        System.IO.Stream stream2 = archive.CTA6OEGO5(item);
                        System.Xml.XmlDocument document = XmlHelpers.XmlDocumentLoader.Load(stream2);
                        stream2.Close();
                        WorkbookXmlLoader loader = new WorkbookXmlLoader(this.worksheets.GetWorkbook(), name);
                        loader.Load(document);
                    }
                    archive.lZVmjYsW0();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns at once when FeatureFlags.iew(16608) is true. Otherwise, starting from the 0xD5
        /// id the main loop just read, it groups records into pivot caches until id 0x160 or 0x85.
        /// Each 0xD5 opens a new PivotTableData registered with the collection's pivot caches.
        /// Every payload, the opening one included, goes into the RawChunks of the latest cache.
        /// For example, ids D5, E3, 51, D5, 85 give two caches holding three and one chunks, and 85
        /// is left for the main loop.
        /// </summary>
        private void ReadConditionalFormats(MemoryReader reader)
        {
            if (Resources2.FeatureFlags.iew(16608))
            {
                return;
            }
            PivotTableData pivotData = null;
            while (this.recordId != 0x160)
            {
                if (this.recordId == 0x85)
                {
                    break;
                }
                AppendRecordData(reader, this.recordId);
                switch (this.recordId)
                {
                    case 0xE3:
                        // The 16-bit value at offset 4 is converted by
                        // AlignmentConverter.dZdN7yU7F and set as the current cache's SourceType.
                        int sourceType = BitConverter.ToUInt16(this.recordData, 4);
                        pivotData.SourceType = ErrorValues.AlignmentConverter.dZdN7yU7F(sourceType);
                    break;

                    case 0xD5:
                        pivotData = new PivotTableData(this.worksheets.GetPivotCaches());
                        this.worksheets.GetPivotCaches().FV3KOagYu(pivotData);
                        // CTA6OEGO5 is incremented once per opened cache, and f60nenXeL keeps the
                        // largest SourceIndex seen across them.
                        this.worksheets.GetPivotCaches().CTA6OEGO5++;
                        pivotData.RawChunks = new System.Collections.ArrayList();
                        pivotData.SourceIndex = BitConverter.ToUInt16(this.recordData, 4);
                        if (pivotData.SourceIndex > this.worksheets.GetPivotCaches().f60nenXeL)
                        {
                            this.worksheets.GetPivotCaches().f60nenXeL = pivotData.SourceIndex;
                        }
                    break;
                }
                pivotData.RawChunks.Add(this.recordData);
                this.recordId = reader.ReadUInt16(this.headerBuffer);
            }
            reader.SeekFromCurrent(-2);
        }

        /// <summary>
        /// Runs only when FeatureFlags.iew(16596) is true, and works on the recordData already
        /// loaded. Byte 7 chooses the name encoding: 0 means single-byte characters from offset 8,
        /// widened to UTF-16LE by placing each byte in the low half of a two-byte slot, and any
        /// other value means UTF-16LE as stored. The 32-bit value at offset 0 is mapped to the
        /// worksheet index returned by UvYqbERAE. Byte 4 goes to SetVisibilityFlags and byte 5
        /// picks the sheet type.
        /// </summary>
        private void ReadBoundSheets(MemoryReader reader)
        {
            if (Resources2.FeatureFlags.iew(16596))
            {
                try
                {
                    byte[] buffer;
                    int index;
                    string name;
                    if (this.recordData[7] == 0)
                    {
                        // The widened buffer holds two bytes for each of the Length - 8 name
                        // bytes, so a 13-byte payload yields a 10-byte buffer and a five-character
                        // name; the high bytes stay zero from array initialisation.
                        buffer = new byte[(2 * this.recordData.Length) - 0x10];
                        for (index = 0; index < (this.recordData.Length - 8); index++)
                        {
                            buffer[2 * index] = this.recordData[8 + index];
                        }
                        name = System.Text.Encoding.Unicode.GetString(buffer);
                    }
                    else
                    {
                        name = System.Text.Encoding.Unicode.GetString(this.recordData, 8, this.recordData.Length - 8);
                    }
                    int sheetIndex = this.worksheets.UvYqbERAE(name);
                    this.sheetIndexMap.Add(BitConverter.ToInt32(this.recordData, 0), sheetIndex);
                    this.worksheets[sheetIndex].SetVisibilityFlags(this.recordData[4]);
                    // Type codes 0, 1, 2 and 6 map to Worksheet, BIFF4Macro, Chart and VB, and
                    // every other code becomes Other.
                    switch (this.recordData[5])
                    {
                        case 0:
                            this.worksheets[sheetIndex].Type = SheetType.Worksheet;
                        break;

                        case 1:
                            this.worksheets[sheetIndex].Type = SheetType.BIFF4Macro;
                        break;

                        case 2:
                            this.worksheets[sheetIndex].Type = SheetType.Chart;
                        break;

                        case 6:
                            this.worksheets[sheetIndex].Type = SheetType.VB;
                        break;

                        default:
                            this.worksheets[sheetIndex].Type = SheetType.Other;
                        break;
                    }
                }
                catch
                {
                    // Any failure, including a short payload or a repeated key in sheetIndexMap,
                    // is reported as this single InvalidData exception, and the original exception
                    // is not kept.
                    throw new CellsException(ExceptionType.InvalidData, Resources2.FeatureFlags.IUuZohKNx(375320));
                }
            }
        }
    }
}
