/*
 * Reads a workbook stored in a compound file and fills the worksheet model from it. ImportStorage
 * picks the main workbook stream from the root storage and hands it to PrepareWorkbookParts, which
 * parses workbook records and then sheet records. ImportStorage then ties pivot cache sources to
 * named ranges, moves each OLE object's sub-storage into the object, and reads the shared-mode and
 * XML map streams. ReadBiffRecords parses a drawing-group record and its continuations into
 * pictures, cluster entries and raw blobs. It shares the recordId, recordData and recordLength
 * state that ReadRecordHeader refills and ReadContinued walks across record boundaries.
 */
namespace Spreadsheet.Import
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Xml;
    using Aspose.Cells;
    using Aspose.Cells.Drawing;
    using Aspose.Cells.Pivot;
    using App.ShapeLinks;
    using ImageConversion;
    using LinkModel;
    using Streams;
    using SheetImportRegistry;
    using XmlMapSerialization;
    using CompoundFiles;
    using StandardEncryption;
    using XorObfuscation;
    using Rc4Encryption;
    using ExternalLinkTargets;
    using StreamKeyFormatting;
    using DrawingPictureHeaders;
    using DrawingPictureData;
    using FeatureFlags = Resources2.FeatureFlags;
    using NumericText = NumericTextParsing.NumericText;
    using MarkerAttribute = Attributes.MarkerAttribute;
    using XmlReaderFactory = XmlReaderFactoryHost.XmlReaderFactory;
    using DrawingRecordFormat = BiffVersion.DrawingRecordFormat;
    using BinaryDrawingGroup = global::Biff.BinaryDrawingGroup;

    internal partial class SheetRecordReader
    {
        internal void ImportStorage(CompoundFileHolder storage)
        {
            // When flag 16832 is set the method returns at once, before RootStorage is assigned,
            // so nothing in the storage is read or removed.
            if (FeatureFlags.IsSet(16832))
                return;
            // RootStorage is assigned before the stream lookup, so it stays set even when no
            // workbook stream is found and the method returns early.
            this.RootStorage = storage;
            // GetStream yields null for a missing name, and that null selects the fallback lookups
            // below; up to three stream names are tried in turn.
            MemoryStream stream = storage.GetRoot().GetStream(FeatureFlags.GetText(376816));
            if (stream == null)
            {
                // The first name is absent, so the second name is tried and an entry is removed
                // from the root under another name.
                stream = storage.GetRoot().GetStream(FeatureFlags.GetText(376836));
                storage.GetRoot().Remove(FeatureFlags.GetText(376856));
            }
            else
            {
                // The first name was found, and the entry removed here is named by its own text
                // rather than by the lookup name.
                storage.GetRoot().Remove(FeatureFlags.GetText(376876));
            }
            if (stream == null)
            {
                // Last fallback: if this third stream is also missing, the method returns having
                // imported nothing.
                stream = storage.GetRoot().GetStream(FeatureFlags.GetText(376896));
                if (stream == null)
                {
                    return;
                }
                // The first six bytes must match a fixed signature exactly; any other content ends
                // the import with an UnsupportedFeature CellsException.
                byte[] buffer = new byte[6];
                stream.Read(buffer, 0, buffer.Length);
                if ((buffer[0] == 9) && (buffer[1] == 8) && (buffer[2] == 16) && (buffer[3] == 0) && (buffer[4] == 0) && (buffer[5] == 6))
                {
                    storage.GetRoot().Remove(FeatureFlags.GetText(376908));
                    // Seeking back six bytes from the current position undoes the signature read,
                    // so the parser sees the stream from the same point it started.
                    stream.Seek(-6L, SeekOrigin.Current);
                }
                else
                {
                    throw new CellsException(ExceptionType.UnsupportedFeature, FeatureFlags.GetText(376920));
                }
            }
            // PrepareWorkbookParts reads every record from the stream; the pivot, OLE and map
            // steps below work on the worksheets it has filled.
            this.PrepareWorkbookParts(stream);
            // For a stream longer than 20,000,000 bytes the reference is dropped and a full
            // collection plus a finalizer wait are forced, so its buffer can be reclaimed before
            // the OLE data is copied; smaller streams only drop the reference.
            if (stream.Length > 20000000L)
            {
                stream = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            else
            {
                stream = null;
            }
            for (int i = 0; i < this.worksheets.Count; i++)
            {
                Name name;
                Range range;
                Worksheet worksheet = this.worksheets[i];
                // A pivot table whose cache source names a source is resolved through the
                // workbook's Names; when the name yields a range, that range becomes the cache's
                // single source range.
                if ((worksheet.PivotTableList != null) && (worksheet.PivotTableList.Count != 0))
                {
                    foreach (PivotTable table in worksheet.PivotTableList)
                    {
                        if ((table.CacheSource != null) && (table.CacheSource.SourceName != null) && (table.CacheSource.SourceName.Length != 0))
                        {
                            name = this.worksheets.Names[table.CacheSource.SourceName];
                            if (name != null)
                            {
                                range = name.GetRange();
                                if (range != null)
                                {
                                    // Area and SourceArea are both set to the same resolved range.
                                    SheetRangeRecord record = new SheetRangeRecord(table.CacheSource, range.Worksheet, range.RefersTo);
                                    record.Area = range;
                                    record.SourceArea = range;
                                    // Source ranges already present are left as they are; only an
                                    // empty list is filled.
                                    if (table.CacheSource.SourceRanges == null)
                                    {
                                        table.CacheSource.SourceRanges = new SheetRangeRecord[] { record };
                                    }
                                }
                            }
                        }
                    }
                }
                // OLE objects are handled only when the sheet has a shape container and at least
                // one object.
                if ((worksheet.GetShapeContainer() != null) && (worksheet.OleObjects.Count != 0))
                {
                    foreach (OleObject oleObject in worksheet.OleObjects)
                    {
                        // This check runs before the storage test, so the workbook's max object id
                        // rises to cover every OLE object, including those without a storage.
                        if (oleObject.GetObjectId() > this.worksheets.GetMaxObjectId())
                        {
                            this.worksheets.SetMaxObjectId(oleObject.GetObjectId());
                        }
                        // Objects without their own storage keep whatever data they already hold.
                        if (!oleObject.HasStorage())
                        {
                            continue;
                        }
                        // Each object's sub-storage path is a fixed prefix followed by its object
                        // id as formatted by KeyFormatter, giving one storage per id.
                        string path = FeatureFlags.GetText(377068) + KeyFormatter.Format(oleObject.GetObjectId());
                        CacheStorage oleDir = storage.GetRoot().GetStorage(path);
                        MemoryStream data = null;
                        // There are three cases: a package storage supplies one stream and marks
                        // the object as a package; an embedded storage goes through file-type
                        // detection; any other storage gives one stream whose entry is then
                        // removed.
                        if (NumericText.IsPackageStorage(oleDir))
                        {
                            data = oleDir.GetStream(FeatureFlags.GetText(377078));
                            oleObject.SetPackage(true);
                        }
                        else if (NumericText.IsEmbeddedStorage(oleDir))
                        {
                            // isDone becomes true only when an inner stream itself becomes the
                            // object's data; otherwise the whole storage is reserialized below.
                            bool isDone = false;
                            // The file type comes from which named child exists, tested in this
                            // order; the first match wins, so a storage holding several of these
                            // children gets the earliest type.
                            if (oleDir.GetStream(FeatureFlags.GetText(377106)) != null)
                            {
                                oleObject.SetFileType(OleFileType.Xls);
                            }
                            else if (oleDir.GetStream(FeatureFlags.GetText(377126)) != null)
                            {
                                oleObject.SetFileType(OleFileType.Ppt);
                            }
                            else if (oleDir.GetStream(FeatureFlags.GetText(377168)) != null)
                            {
                                oleObject.SetFileType(OleFileType.Doc);
                            }
                            else if (oleDir.GetStream(FeatureFlags.GetText(377196)) != null)
                            {
                                oleObject.SetFileType(OleFileType.MSEquation);
                            }
                            else if (oleDir.GetStorage(FeatureFlags.GetText(377230)) != null)
                            {
                                // For the message type, the class id of the outer storage is
                                // copied onto an inner sub-storage and oleDir is switched to it.
                                // The data saved below and the class id set at the end therefore
                                // come from that inner storage.
                                oleObject.SetFileType(OleFileType.MapiMessage);
                                Guid iD = oleDir.GetClassId();
                                oleDir = oleDir.GetStorage(FeatureFlags.GetText(377256));
                                oleDir.SetClassId(iD);
                            }
                            else if (oleDir.GetStream(FeatureFlags.GetText(377282)) != null)
                            {
                                // The class id is read before the inner stream is fetched and
                                // written back afterward, so oleDir keeps the same id.
                                Guid clsid = oleDir.GetClassId();
                                data = oleDir.GetStream(FeatureFlags.GetText(377300));
                                oleDir.SetClassId(clsid);
                                isDone = true;
                                string strInner = path;
                                // Pptx, Docx and Xlsx append a suffix text to the source path;
                                // Xlsb sets the type without a suffix. Any other detected format
                                // clears isDone, so the whole storage is saved instead of the
                                // inner stream.
                                switch (CellsHelper.DetectFileFormat(data))
                                {
                                    case FileFormatType.Pptx:
                                        strInner = strInner + FeatureFlags.GetText(377318);
                                        oleObject.SetFileType(OleFileType.Pptx);
                                        break;

                                    case FileFormatType.Docx:
                                        strInner = strInner + FeatureFlags.GetText(377332);
                                        oleObject.SetFileType(OleFileType.Docx);
                                        break;

                                    case FileFormatType.Xlsb:
                                        oleObject.SetFileType(OleFileType.Xlsb);
                                        break;

                                    case FileFormatType.Xlsx:
                                        strInner = strInner + FeatureFlags.GetText(377346);
                                        oleObject.SetFileType(OleFileType.Xlsx);
                                        break;

                                    default:
                                        isDone = false;
                                        break;
                                }
                                // The source path is set only for the four formats recognised
                                // above, after the suffix has been appended.
                                if (isDone)
                                {
                                    oleObject.SetSourcePath(strInner, false, false);
                                }
                            }
                            if (!isDone)
                            {
                                // The storage, or the inner message storage, is written into a new
                                // MemoryStream as a standalone compound file. This covers the
                                // typed cases above and inner streams of unrecognised format.
                                CompoundFileHolder holder = new CompoundFileHolder(oleDir);
                                data = new MemoryStream();
                                holder.Save(data);
                            }
                        }
                        else
                        {
                            // In the plain case the data stream is taken and its entry removed
                            // from the object's storage.
                            data = oleDir.GetStream(FeatureFlags.GetText(377360));
                            oleDir.Remove(FeatureFlags.GetText(377380));
                        }
                        // When no data was found, the object's storage stays in the root and the
                        // object is left unchanged.
                        if (data != null)
                        {
                            // The object's storage leaves the root once its data has been moved
                            // into the object. The class id comes from oleDir, which is the inner
                            // storage for the message type.
                            storage.GetRoot().Remove(path);
                            oleObject.SetClassId(oleDir.GetClassId());
                            oleObject.SetLinked(false);
                            // Depending on UsesStream, the object keeps the MemoryStream itself or
                            // a byte array copied from it by ToArray.
                            if (oleObject.UsesStream())
                            {
                                oleObject.SetDataStream(data);
                            }
                            else
                            {
                                oleObject.ObjectData = data.ToArray();
                            }
                        }
                    }
                }
            }
            IList keyList = storage.GetRoot().GetKeyList();
            for (int index = 0; index < keyList.Count; index++)
            {
                string key = (string) keyList[index];
                if (key.StartsWith(FeatureFlags.GetText(377400)))
                {
                    Convert.ToInt32(key.Substring(3), 16);
                }
            }
            // Only the presence of this stream matters; its content is not read, and its existence
            // alone marks the workbook as shared.
            stream = storage.GetRoot().GetStream(FeatureFlags.GetText(377410));
            if (stream != null)
            {
                this.Workbook.Settings.Shared = true;
            }
            // The XML map stream's entry is removed from the root before parsing, and the stream
            // object already fetched is still read.
            stream = storage.GetRoot().GetStream(FeatureFlags.GetText(377434));
            if (stream != null)
            {
                storage.GetRoot().Remove(FeatureFlags.GetText(377444));
                XmlTextReader xr = null;
                try
                {
                    // The maps are read against a WorksheetRegistry built over this workbook.
                    xr = XmlReaderFactory.Create(stream);
                    WorksheetRegistry registry = new WorksheetRegistry(this.Workbook);
                    XmlMapsReader mapsReader = new XmlMapsReader(registry);
                    mapsReader.ReadXmlMaps(xr);
                }
                finally
                {
                    // The reader is closed in the finally block, so it is released even when map
                    // parsing throws.
                    if (xr != null)
                    {
                        xr.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Decrypts the stream in place from its current position, then restores that position so
        /// later reading starts where it did before. Every child of one named sub-storage is then
        /// decrypted and rewound to 0. An absent sub-storage is skipped. Each child is cast to
        /// MemoryStream, so a child of another type throws InvalidCastException.
        /// </summary>
        private void ApplyFirstStreamCipher(Stream stream, CompoundFileHolder storage, EncryptionInfo info)
        {
            StreamCipher cipher = new StreamCipher();
            long position = stream.Position;
            cipher.Decrypt(stream, info);
            stream.Position = position;
            CacheStorage ydir = storage.GetRoot().GetStorage(FeatureFlags.GetText(377454));
            if (ydir != null)
            {
                for (int i = 0; i < ydir.Count; i++)
                {
                    MemoryStream part = (MemoryStream) ydir.GetByIndex(i);
                    cipher.Decrypt(part, info);
                    part.Position = 0L;
                }
            }
        }

        /// <summary>
        /// Does the same as ApplyFirstStreamCipher, but decrypts with a CryptoInfo through
        /// DecryptWithCrypto and uses its own sub-storage name.
        /// </summary>
        private void ApplySecondStreamCipher(Stream stream, CompoundFileHolder storage, CryptoInfo info)
        {
            StreamCipher cipher = new StreamCipher();
            long position = stream.Position;
            cipher.DecryptWithCrypto(stream, info);
            stream.Position = position;
            CacheStorage ydir = storage.GetRoot().GetStorage(FeatureFlags.GetText(377478));
            if (ydir != null)
            {
                for (int i = 0; i < ydir.Count; i++)
                {
                    MemoryStream part = (MemoryStream) ydir.GetByIndex(i);
                    cipher.DecryptWithCrypto(part, info);
                    part.Position = 0L;
                }
            }
        }

        /// <summary>
        /// Does the same as the other two cipher methods, but decrypts with CompoundRecordData
        /// through DecryptWithRecord.
        /// </summary>
        private void ApplyThirdStreamCipher(Stream stream, CompoundFileHolder storage, CompoundRecordData info)
        {
            StreamCipher cipher = new StreamCipher();
            long position = stream.Position;
            cipher.DecryptWithRecord(stream, info);
            stream.Position = position;
            CacheStorage ydir = storage.GetRoot().GetStorage(FeatureFlags.GetText(377502));
            if (ydir != null)
            {
                for (int i = 0; i < ydir.Count; i++)
                {
                    MemoryStream part = (MemoryStream) ydir.GetByIndex(i);
                    cipher.DecryptWithRecord(part, info);
                    part.Position = 0L;
                }
            }
        }

        /// <summary>
        /// Wraps the stream in a new holder and records it as CurrentStorage before importing. The
        /// holder is returned so the caller keeps the parsed storage, which ImportStorage has
        /// trimmed of consumed entries.
        /// </summary>
        internal CompoundFileHolder OpenStorage(Stream stream)
        {
            this.CurrentStorage = new CompoundFileHolder(stream);
            this.ImportStorage(this.CurrentStorage);
            return this.CurrentStorage;
        }

        /// <summary>
        /// Does the same as OpenStorage for a holder the caller already built; no value is
        /// returned.
        /// </summary>
        internal void LoadStorage(CompoundFileHolder storage)
        {
            this.CurrentStorage = storage;
            this.ImportStorage(storage);
        }

        private void PrepareWorkbookParts(MemoryStream data)
        {
            // When flag 16836 is set nothing is parsed and the worksheets stay as they were.
            if (!FeatureFlags.IsSet(16836))
            {
                MemoryReader reader = new MemoryReader(data);
                // BeginLoad runs before any workbook record is read.
                this.worksheets.BeginLoad();
                this.ReadWorkbookRecords(reader);
                int selfIndex = 0;
                int index = 0;
                // If the workbook records produced no link targets, a new collection holding one
                // self-reference target is installed, so selfIndex stays 0. Otherwise the first
                // self-reference target is searched for, and if there is none selfIndex also
                // remains 0.
                if ((this.worksheets.GetLinkTargets() == null) || (this.worksheets.GetLinkTargets().Count == 0))
                {
                    this.worksheets.SetLinkTargets(new LinkTargetCollection());
                    LinkTarget selfTarget = new LinkTarget();
                    selfTarget.SetSelfReference(true);
                    this.worksheets.GetLinkTargets().AddTarget(selfTarget);
                }
                else
                {
                    while (index < this.worksheets.GetLinkTargets().Count)
                    {
                        LinkTarget target = this.worksheets.GetLinkTargets().GetAt(index);
                        if (target.IsSelfReference())
                        {
                            selfIndex = index;
                            break;
                        }
                        index++;
                    }
                }
                // Every sheet i gets the entry (selfIndex, i, i). For example, with the self
                // target at 2 and three sheets the entries are (2,0,0), (2,1,1) and (2,2,2). The
                // ushort casts wrap for values above 65535.
                for (int i = 0; i < this.worksheets.Count; i++)
                {
                    this.worksheets.GetSheetIndexTable().AddEntry((ushort) selfIndex, (ushort) i, (ushort) i);
                }
                // External links load the link targets, including any self target added above,
                // before the sheet records are read.
                this.worksheets.ExternalLinks.LoadTargets(this.worksheets.GetLinkTargets());
                this.ReadSheetRecords(reader);
                // Runs only after all sheet records are in, so references recorded while sheets
                // were read can be resolved against the full workbook.
                this.FinalizeWorkbook();
            }
        }

        private void FinalizeWorkbook()
        {
            // Resolves the references gathered while loading, once all sheets exist.
            this.worksheets.PendingReferences.Resolve();
        }

        /// <summary>
        /// Copies count bytes of the current record from offset on into buffer at index, going on
        /// into the following continue records when the record ends; returns the offset in the
        /// record last read.
        /// </summary>
        private int ReadContinued(MemoryReader reader, int startOffset, int offset, byte[] buffer, int index, int count)
        {
            // When offset reaches the end of the current record, the next record is read and
            // offset restarts at startOffset, skipping that many leading bytes of each
            // continuation. For example, with recordLength 100, offset 90, count 30 and
            // startOffset 0, it copies 10 bytes, loads the next record, copies 20 more and returns
            // 20. A count of 0 or less copies nothing and returns offset unchanged.
            while (count > 0)
            {
                if (offset >= this.recordLength)
                {
                    // A nonzero startOffset selects the extended header check; a next record of an
                    // unaccepted id throws IOException from ReadRecordHeader.
                    this.ReadRecordHeader(reader, startOffset > 0);
                    offset = startOffset;
                    continue;
                }
                // Copies no more than the part of this record left after offset.
                int n = Math.Min(count, this.recordLength - offset);
                Array.Copy(this.recordData, offset, buffer, index, n);
                offset += n;
                index += n;
                count -= n;
            }
            return offset;
        }

        /// <summary>
        /// The body of the record last read.
        /// </summary>
        internal byte[] GetRecordData()
        {
            return this.recordData;
        }

        /// <summary>
        /// Returns the same array that GetRecordData returns, not a copy.
        /// </summary>
        internal byte[] GetCurrentRecordData()
        {
            return this.GetRecordData();
        }

        /// <summary>
        /// The length of the record last read.
        /// </summary>
        internal ushort GetRecordLength()
        {
            return this.recordLength;
        }

        /// <summary>
        /// Reads the next record's 16-bit id and accepts only continuation ids. In extended mode
        /// only 0x866 is allowed; otherwise 60 or 235 are allowed. An accepted id loads the body
        /// through ReadRecordData, which refills the recordData and recordLength that the readers
        /// here rely on. Any other id throws IOException with a fixed message.
        /// </summary>
        [MarkerAttribute(true)]
        private void ReadRecordHeader(MemoryReader reader, bool extended)
        {
            this.recordId = reader.ReadUInt16(this.headerBuffer);
            if (extended)
            {
                switch (this.recordId)
                {
                    case 0x866:
                        this.ReadRecordData(reader);
                        return;
                }
                throw new IOException(FeatureFlags.GetText(377526));
            }
            switch (this.recordId)
            {
                case 60:
                case 235:
                    this.ReadRecordData(reader);
                    return;
            }
            throw new IOException(FeatureFlags.GetText(377564));
        }

        /// <summary>
        /// Parses a drawing-group record stream. The first record is loaded, and a 32-bit length at
        /// startOffset + 4 gives the bytes left in the outer container. startOffset is 14 in the
        /// Extended format and 0 otherwise. Each child is then read as an 8-byte header: instance
        /// in the upper 12 bits and version in the lower 4 bits of the first ushort, then a ushort
        /// type and an int length. The children go into the group's pictures, external cluster part
        /// or raw blobs.
        /// </summary>
        [MarkerAttribute(true)]
        private void ReadBiffRecords(MemoryReader reader, BinaryDrawingGroup info)
        {
            if (!FeatureFlags.IsSet(16840))
            {
                int length = 0;
                int remaining = 0;
                ushort type = 0;
                byte[] beginBuffer = null;
                // The first record is loaded directly, without an id check; only the later
                // continuations are checked by ReadRecordHeader.
                this.ReadRecordData(reader);
                int startOffset = 0;
                if (info.GetFormat() == DrawingRecordFormat.Extended)
                {
                    startOffset = 14;
                }
                int offset = startOffset;
                remaining = BitConverter.ToInt32(this.recordData, offset + 4);
                offset += 8;
                short instance = 0;
                byte version = 0;
                // The loop stops when the container's declared bytes are used up; each child
                // removes its own 8-byte header plus its length.
                while (remaining > 0)
                {
                    // A header split across two records is assembled in beginBuffer. For example,
                    // with recordLength 100 and offset 97, split is 3: three bytes come from this
                    // record and five from the next, read after startOffset, so offset ends at
                    // startOffset + 5.
                    if ((offset < this.recordLength) && ((offset + 8) > this.recordLength))
                    {
                        beginBuffer = new byte[8];
                        int split = this.recordLength - offset;
                        Array.Copy(this.recordData, offset, beginBuffer, 0, split);
                        this.ReadRecordHeader(reader, startOffset > 0);
                        Array.Copy(this.recordData, startOffset, beginBuffer, split, 8 - split);
                        instance = (short) (BitConverter.ToUInt16(beginBuffer, 0) >> 4);
                        version = (byte) (beginBuffer[0] & 15);
                        type = BitConverter.ToUInt16(beginBuffer, 2);
                        length = BitConverter.ToInt32(beginBuffer, 4);
                        offset = (startOffset + 8) - split;
                    }
                    else
                    {
                        // An offset sitting exactly at the record's end means the whole header is
                        // in the next record, so that record is loaded first.
                        if (offset == this.recordLength)
                        {
                            this.ReadRecordHeader(reader, startOffset > 0);
                            offset = startOffset;
                        }
                        instance = (short) (BitConverter.ToUInt16(this.recordData, offset) >> 4);
                        version = (byte) (this.recordData[offset] & 15);
                        type = BitConverter.ToUInt16(this.recordData, offset + 2);
                        length = BitConverter.ToInt32(this.recordData, offset + 4);
                        offset += 8;
                    }
                    // A child must have a non-negative length that fits in the remaining bytes
                    // less its own 8-byte header; otherwise IOException is thrown before any of
                    // its data is read.
                    if ((length < 0) || (length > (remaining - 8)))
                    {
                        throw new IOException();
                    }
                    remaining -= length + 8;
                    // For type 0xf001, the header's instance gives the number of 0xf007 entries
                    // expected, counted down in pending, and the loop consumes this child's length
                    // into left.
                    if (type == 0xf001)
                    {
                        int left = length;
                        int pending = instance;
                        bool readHeader = true;
                        while (left != 0)
                        {
                            // readHeader is false only when a 0xf007 header was already read ahead
                            // inside a short entry, so that header is not read twice.
                            if (readHeader)
                            {
                                if ((offset < this.recordLength) && ((offset + 8) > this.recordLength))
                                {
                                    beginBuffer = new byte[8];
                                    int split = this.recordLength - offset;
                                    Array.Copy(this.recordData, offset, beginBuffer, 0, split);
                                    this.ReadRecordHeader(reader, startOffset > 0);
                                    offset = startOffset;
                                    Array.Copy(this.recordData, offset, beginBuffer, split, 8 - split);
                                    instance = (short) (BitConverter.ToUInt16(beginBuffer, 0) >> 4);
                                    type = BitConverter.ToUInt16(beginBuffer, 2);
                                    length = BitConverter.ToInt32(beginBuffer, 4);
                                    offset += 8 - split;
                                }
                                else
                                {
                                    if (offset == this.recordLength)
                                    {
                                        this.ReadRecordHeader(reader, startOffset > 0);
                                        offset = startOffset;
                                    }
                                    instance = (short) (BitConverter.ToUInt16(this.recordData, offset) >> 4);
                                    type = BitConverter.ToUInt16(this.recordData, offset + 2);
                                    length = BitConverter.ToInt32(this.recordData, offset + 4);
                                    offset += 8;
                                }
                            }
                            if ((length < 0) || (length > (left - 8)))
                            {
                                throw new IOException();
                            }
                            // A child that is not 0xf007 is read and discarded through
                            // ReadContinued. Such a child may appear only once every expected
                            // 0xf007 entry has been counted; before that, IOException is thrown.
                            if (type != 0xf007)
                            {
                                if (pending > 0)
                                {
                                    throw new IOException(FeatureFlags.GetText(377602));
                                }
                                left -= 8 + length;
                                if (length != 0)
                                {
                                    offset = this.ReadContinued(reader, startOffset, offset, new byte[length], 0, length);
                                }
                                continue;
                            }
                            pending--;
                            int position = 0;
                            // An entry of 38 bytes or fewer is parsed as a 36-byte fixed header,
                            // with any image following as a separate header.
                            if (length <= 38)
                            {
                                length = 36;
                            }
                            left -= length + 8;
                            // The picture joins the group before it is parsed, so it stays in the
                            // list even if a later check throws.
                            PictureConverter picture = new PictureConverter();
                            info.GetPictures().AddPicture(picture);
                            picture.SetFormatCode((byte) instance);
                            byte[] entry = new byte[length];
                            offset = this.ReadContinued(reader, startOffset, offset, entry, 0, length);
                            PictureHeader header = picture.GetHeader();
                            // The fixed layout is: bytes 0 and 1 hold the two type codes, bytes 2
                            // to 17 a 16-byte id, byte 18 the tag, byte 20 the size, byte 24 the
                            // reference count, byte 32 the usage, byte 33 the name length, and
                            // bytes 34 and 35 the reserved bytes. Bytes 28 to 31 are skipped.
                            header.WindowsType = entry[position];
                            header.MacType = entry[position + 1];
                            bool emptyId = true;
                            // emptyId records whether all 16 id bytes are zero; it decides below
                            // whether a short entry is followed by image data.
                            for (int k = 0; k < 16; k++)
                            {
                                if (entry[(position + 2) + k] != 0)
                                {
                                    emptyId = false;
                                    break;
                                }
                            }
                            position += 18;
                            header.Tag = BitConverter.ToInt16(entry, position);
                            uint size = BitConverter.ToUInt32(entry, position + 2);
                            position += 6;
                            header.ReferenceCount = BitConverter.ToInt32(entry, position);
                            position += 8;
                            header.Usage = entry[position];
                            byte nameLength = entry[position + 1];
                            header.Reserved2 = entry[position + 2];
                            header.Reserved3 = entry[position + 3];
                            position += 4;
                            // A name is skipped by its length without being read.
                            if (nameLength != 0)
                            {
                                position += nameLength;
                            }
                            // For a 36-byte entry with a nonzero id and a size above 8, the next 8
                            // bytes are read as a header. If another 0xf007 follows, this picture
                            // gets empty 16-byte data and that header is processed next. Any other
                            // header starts this picture's image, and its length is checked and
                            // charged to left. An empty id or a small size gives empty 16-byte
                            // data.
                            if (length == 36)
                            {
                                if (!emptyId && (size > 8))
                                {
                                    entry = new byte[8];
                                    offset = this.ReadContinued(reader, startOffset, offset, entry, 0, 8);
                                    ushort nextType = BitConverter.ToUInt16(entry, 2);
                                    if (nextType == 0xf007)
                                    {
                                        instance = (short) (BitConverter.ToUInt16(entry, 0) >> 4);
                                        type = nextType;
                                        length = BitConverter.ToInt32(entry, 4);
                                        readHeader = false;
                                        picture.GetHeader().Data = new byte[16];
                                        continue;
                                    }
                                    position = 0;
                                    length = BitConverter.ToInt32(entry, position + 4);
                                    if ((length < 0) || (length > (left - 8)))
                                    {
                                        throw new IOException();
                                    }
                                    left -= length + 8;
                                }
                                else
                                {
                                    picture.GetHeader().Data = new byte[16];
                                    continue;
                                }
                            }
                            // The image header at position gives the chunk's instance and record
                            // type and the length of its image bytes.
                            readHeader = true;
                            ImageData image = picture.GetChunk();
                            image.SetInstance((short) (BitConverter.ToUInt16(entry, position) >> 4));
                            image.SetRecordType(BitConverter.ToUInt16(entry, position + 2));
                            length = BitConverter.ToInt32(entry, position + 4);
                            position += 8;
                            // An 8-byte entry holds only the image header, so the whole image is
                            // read into a fresh buffer and parsing restarts at 0.
                            if (entry.Length == 8)
                            {
                                entry = new byte[length];
                                offset = this.ReadContinued(reader, startOffset, offset, entry, 0, length);
                                position = 0;
                            }
                            // extra is the number of image bytes not yet read into entry. It must
                            // lie between 0 and left, and it is fetched from the following records
                            // further down.
                            int extra = length - (entry.Length - position);
                            if ((extra < 0) || (extra > left))
                            {
                                throw new IOException();
                            }
                            left -= extra;
                            // A second 16-byte id is present only for format code 4 with instance
                            // 0x543, code 6 with 0x6E1, or code 7 with 0x7A9 (instance XOR the
                            // constant equals 1). Every other code has none.
                            bool hasSecondId = false;
                            switch (picture.GetFormatCode())
                            {
                                case 4:
                                    hasSecondId = (image.GetInstance() ^ 0x542) == 1;
                                    break;

                                case 6:
                                    hasSecondId = (image.GetInstance() ^ 0x6e0) == 1;
                                    break;

                                case 7:
                                    hasSecondId = (image.GetInstance() ^ 0x7a8) == 1;
                                    break;
                            }
                            // The metafile layout is: a 16-byte id, an optional second id, the
                            // uncompressed size, a 16-byte bounds box, two size ints, 12 skipped
                            // bytes, then the compression and filter bytes.
                            if (image.IsMetafile())
                            {
                                position += 16;
                                if (hasSecondId)
                                {
                                    image.SetSecondaryId(new byte[16]);
                                    Array.Copy(entry, position, image.GetSecondaryId(), 0, 16);
                                    position += 16;
                                }
                                image.UncompressedSize = BitConverter.ToInt32(entry, position);
                                position += 4;
                                // The bounds width is the int at position + 8 minus the int at
                                // position.
                                int boundsWidth = BitConverter.ToInt32(entry, position + 8) - BitConverter.ToInt32(entry, position);
                                position += 16;
                                // Each size int is scaled by the workbook DPI, divided by 914400
                                // and rounded by adding 0.5; for example, 1828800 at 96 DPI gives
                                // 192 pixels.
                                picture.SetPixelWidth((int) (BitConverter.ToInt32(entry, position) * this.worksheets.GetHorizontalDpi() / 914400 + 0.5));
                                picture.SetPixelHeight((int) (BitConverter.ToInt32(entry, position + 4) * this.worksheets.GetVerticalDpi() / 914400 + 0.5));
                                // Only format code 3 with a nonzero pixel width gets a DPI of
                                // boundsWidth * 96 / pixelWidth; for example, a width of 384 over
                                // 192 pixels gives 192.
                                if ((picture.GetFormatCode() == 3) && (picture.GetPixelWidth() != 0))
                                {
                                    picture.SetDpi((boundsWidth * 96) / picture.GetPixelWidth());
                                }
                                position += 8;
                                position += 4;
                                image.Compression = entry[position];
                                image.Filter = entry[position + 1];
                                position += 2;
                            }
                            else
                            {
                                // In the non-metafile layout an optional second id comes first,
                                // then 16 id bytes and a tag byte, after which the image bytes
                                // begin.
                                if (hasSecondId)
                                {
                                    image.SetSecondaryId(new byte[16]);
                                    Array.Copy(entry, position, image.GetSecondaryId(), 0, 16);
                                    position += 16;
                                }
                                image.Tag = entry[position + 16];
                                position += 17;
                            }
                            // The chunk's bytes are what is left of entry plus extra further bytes
                            // pulled from later records.
                            int available = entry.Length - position;
                            image.SetBytes(new byte[available + extra]);
                            Array.Copy(entry, position, image.GetBytes(), 0, available);
                            if (extra != 0)
                            {
                                offset = this.ReadContinued(reader, startOffset, offset, image.GetBytes(), available, extra);
                            }
                            // The decoded bytes become the header's Data, while the chunk keeps
                            // the raw bytes.
                            byte[] decoded = ByteTransform.Decode(image.GetBytes());
                            picture.GetHeader().Data = decoded;
                            if (!picture.GetChunk().IsMetafile())
                            {
                                // Format code 7 takes its pixel size from the ints at raw bytes 4
                                // and 8; other formats ask PathBounds, passing whether the format
                                // code is 254.
                                byte formatCode = picture.GetFormatCode();
                                if (formatCode == 7)
                                {
                                    picture.SetPixelWidth(BitConverter.ToInt32(image.GetBytes(), 4));
                                    picture.SetPixelHeight(BitConverter.ToInt32(image.GetBytes(), 8));
                                }
                                else
                                {
                                    try
                                    {
                                        int[] bounds = PathBoundsHelpers.PathBounds.arr(picture.GetFormatCode() == 254, image.GetBytes(), this.worksheets.GetHorizontalDpi());
                                        picture.SetPixelWidth(bounds[0]);
                                        picture.SetPixelHeight(bounds[1]);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                    }
                    else if (type == 0xf006)
                    {
                        // For type 0xf006, four ints are read from the current record: the max
                        // shape id, the cluster count plus one, the saved shape count and the
                        // saved drawing count.
                        ExternalPart part = info.GetExternalPart();
                        DataHeader header = part.GetHeader();
                        header.MaxShapeId = BitConverter.ToInt32(this.recordData, offset);
                        // The stored count includes one extra, so one is subtracted. The result
                        // must fit in the record's body after its 16-byte header at 8 bytes per
                        // cluster; for example, a length of 40 allows at most 3 clusters.
                        int clusterCount = BitConverter.ToInt32(this.recordData, offset + 4) - 1;
                        if (clusterCount > ((length - 16) / 8))
                        {
                            throw new IOException();
                        }
                        header.SavedShapeCount = BitConverter.ToInt32(this.recordData, offset + 8);
                        header.SavedDrawingCount = BitConverter.ToInt32(this.recordData, offset + 12);
                        offset += 16;
                        for (int i = 0; i < clusterCount; i++)
                        {
                            DrawingClusterLinks.LinkEntry item = new DrawingClusterLinks.LinkEntry();
                            part.GetEntries().Add(item);
                            // Each 8-byte cluster holds a drawing id and a shape id count, and one
                            // split across records is reassembled as for child headers.
                            if ((offset < this.recordLength) && ((offset + 8) > this.recordLength))
                            {
                                beginBuffer = new byte[8];
                                int split = this.recordLength - offset;
                                Array.Copy(this.recordData, offset, beginBuffer, 0, split);
                                this.ReadRecordHeader(reader, startOffset > 0);
                                offset = startOffset;
                                Array.Copy(this.recordData, offset, beginBuffer, split, 8 - split);
                                item.DrawingId = BitConverter.ToInt32(beginBuffer, 0);
                                item.ShapeIdCount = BitConverter.ToInt32(beginBuffer, 4);
                                offset += 8 - split;
                            }
                            else
                            {
                                if (offset == this.recordLength)
                                {
                                    this.ReadRecordHeader(reader, startOffset > 0);
                                    offset = startOffset;
                                }
                                item.DrawingId = BitConverter.ToInt32(this.recordData, offset);
                                item.ShapeIdCount = BitConverter.ToInt32(this.recordData, offset + 4);
                                offset += 8;
                            }
                            // MaxId rises to the largest drawing id seen, cast to ushort.
                            if (item.DrawingId > part.GetMaxId())
                            {
                                part.SetMaxId((ushort) item.DrawingId);
                            }
                        }
                    }
                    else
                    {
                        // Any other child is kept verbatim in blobs: its 8-byte header is rebuilt
                        // from the parsed instance, version, type and length, followed by its body
                        // read across continuations.
                        byte[] buffer = new byte[8 + length];
                        Array.Copy(BitConverter.GetBytes((short) (instance << 4 | version)), 0, buffer, 0, 2);
                        Array.Copy(BitConverter.GetBytes(type), 0, buffer, 2, 2);
                        Array.Copy(BitConverter.GetBytes(length), 0, buffer, 4, 4);
                        offset = this.ReadContinued(reader, startOffset, offset, buffer, 8, length);
                        info.GetBlobs().Add(buffer);
                    }
                }
            }
        }
    }
}
