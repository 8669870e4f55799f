/*
 * Serializes a shared string table into one record of code 252, followed by records of code 60
 * whenever the strings overflow a buffer, and collects index entries along the way. A caller picks
 * the source with StartBlock (a plain string list) or ContinueBlock (a list plus a map that adds
 * strings after a base count), then calls FlushBlock with the writer. FlushBlock runs
 * WriteStrings, which sends each string through WriteString to one of four encoders. The encoders
 * fill the shared Data buffer at pos and call WriteRecord whenever it runs out. They keep
 * nextRecordStart and recordpos in step, so every uniqueStrings-th string gets an entry holding
 * its stream position and its offset in its record; FlushBlock then passes these entries to
 * RowIndexBuilder and resets the counters.
 */
using System;
using System.Collections;
using System.Text;

using System.Windows.Forms;
using System.Data;
using System.Runtime.Remoting;
using System.Management;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Web;

using Aspose.Cells;
using BiffStreams;
using Spreadsheet.RichText;
using SharedStringTables;
using CellStyleIndexing;
using SparklineRecords;
using StringBucketIndexes;
using RichTextStrings;

namespace RecordWriter
{
    /// <summary>
    /// Writes the Excel BIFF SST record. This record contains a list of strings,
    /// used in cells elsewhere in the document.
    /// </summary>
    class ChunkedRecordWriter : BiffRecordBase.BiffRecord
    {
        /// <summary>
        /// Total string count, written as the first 4 bytes of the first record's body by
        /// WriteRecord.
        /// </summary>
        private uint number;
        /// <summary>
        /// Unique string count, written right after number; without a map it is also how many
        /// entries of strings are written.
        /// </summary>
        private int size;
        /// <summary>
        /// Stride between index entries: one entry per this many strings, never less than 8 (see
        /// StartBlock for the arithmetic).
        /// </summary>
        private uint uniqueStrings;
        /// <summary>
        /// Index entries gathered by WriteStrings and handed to RowIndexBuilder in FlushBlock; only
        /// the constructor creates this list.
        /// </summary>
        private ArrayList continuations;
        /// <summary>
        /// Next free byte in Data; when a record is flushed, everything before pos is what goes
        /// out.
        /// </summary>
        private int pos;
        /// <summary>
        /// Stream position where the record now being filled begins. Each flush advances it by the
        /// bytes written plus the 4-byte record header, plus 8 more while the first record is still
        /// pending.
        /// </summary>
        private long nextRecordStart;
        /// <summary>
        /// String table for the current block; set by StartBlock or ContinueBlock and dropped by
        /// FlushBlock.
        /// </summary>
        private RichString[] strings;
        /// <summary>
        /// Used by WriteString to choose between the 8-bit and 16-bit encoders.
        /// </summary>
        private Regex ascii;
        /// <summary>
        /// Null after StartBlock. When ContinueBlock sets it, WriteStrings writes BaseCount strings
        /// from the table and then the map's AddedStrings.
        /// </summary>
        private ColumnIndexMap map;
        /// <summary>
        /// True until the first record is written. It picks the header form in WriteRecord and adds
        /// the 8 count bytes to nextRecordStart on each flush.
        /// </summary>
        private bool firstrecord;
        /// <summary>
        /// Offset of the next byte within the current record, counting its 4-byte header, and for
        /// the first record the 8 count bytes too; after a flush it is kept at pos + 4.
        /// </summary>
        private int recordpos;
        /// <summary>
        /// Record body buffer: 8216 bytes for the first record, 8224 for later ones, and 8223 for
        /// 16-bit continuation chunks.
        /// </summary>
        private byte[] Data;

        /// <summary>
        /// Sets the base record's code and length and creates the entry list; FlushBlock nulls that
        /// list, so an instance can flush only once.
        /// </summary>
        internal ChunkedRecordWriter()
        {
            // WriteRecord writes the full header with both counts only while this is true.
            this.firstrecord = true;

            // WriteRecord uses the base record's code for the first record only; every later
            // record is written with code 60.
            this.setRecordCode(252);
            // The 8 matches the two 4-byte counts; WriteRecord still writes its own length for
            // each record it emits.
            this.setRecordLength(8);
            this.continuations = new ArrayList();
            // Matches strings that hold a character outside 0x00 to 0x7F; these need 16-bit text.
            this.ascii = new Regex("[^\x00-\x7F]");
        }

        private void setRecordCode(int a)
        {
            SetRecordType(a);
        }

        /// <summary>
        /// The length is narrowed to a 16-bit value before it reaches the base record.
        /// </summary>
        private void setRecordLength(int a)
        {
            SetLength((short)a);
        }

        /// <summary>
        /// Takes its counts and strings from a plain list; map stays as it was, so on a fresh
        /// instance WriteStrings writes all size strings from the table.
        /// </summary>
        internal void StartBlock(SharedStringTables.SharedStringList a)
        {
            this.size = a.GetItemCount();
            this.number = (uint)a.GetTotalCount();
            this.strings = a.StringTable;
            // Worked example: size 1000 gives 1000/128 + 1 = 8, so an entry every 8 strings; size
            // 5000 gives 39 + 1 = 40; size 100 gives 1, raised to the floor of 8.
            this.uniqueStrings = (uint)Math.Max(this.size / 128 + 1, 8);
        }

        /// <summary>
        /// Like StartBlock, except the unique count includes the map's added strings and the map is
        /// kept so WriteStrings writes them after the base strings.
        /// </summary>
        internal void ContinueBlock(SharedStringTables.SharedStringList a, ColumnIndexMap b)
        {
            // Covers both parts, so the stride in the next line is based on every string that will
            // be written.
            this.size = b.BaseCount + b.AddedStrings.Count;
            this.number = (uint)b.TotalCount;
            this.strings = a.StringTable;
            this.uniqueStrings = (uint)Math.Max(this.size / 128 + 1, 8);
            this.map = b;
        }

        /// <summary>
        /// Writes the whole string block at the writer's current position, then the index, and
        /// resets the counters. StartBlock or ContinueBlock must run first so that strings, size
        /// and number are set.
        /// </summary>
        internal void FlushBlock(LittleEndianWriter a, WorksheetCollection b)
        {
            // The first record emitted must carry the full header with both counts.
            this.firstrecord = true;
            // Entry positions are absolute stream positions, so they are measured from where this
            // first record starts.
            this.nextRecordStart = a.GetPosition();
            // The first string begins 12 bytes into the record: 4 header bytes plus the 8 count
            // bytes. recordpos starts at 0 on a new instance and is reset to 0 below.
            this.recordpos += 12;
            this.WriteStrings(a);
            this.Data = null;
            this.strings = null;
            RowIndexBuilder indexBuilder = new RowIndexBuilder();
            // The index is written straight after the last string record, from the entries
            // gathered in WriteStrings.
            indexBuilder.WriteIndex(a, continuations);
            this.continuations.Clear();
            // Once this is null, a second FlushBlock on this instance cannot add entries.
            this.continuations = null;
            this.recordpos = 0;
            this.pos = 0;
            this.size = 0;
            this.number = 0;
        }

        /// <summary>
        /// Emits the first writelength bytes of Data as one record. The first call writes code,
        /// length, both counts and the data; later calls write only code 60, length and data.
        /// </summary>
        private void WriteRecord(LittleEndianWriter a, int writelength)
        {
            if (this.firstrecord)
            {
                a.WriteInt16(getRecordCode());
                // The length field counts the 8 count bytes plus the data, so a full 8216-byte
                // first buffer gives 8224.
                a.WriteInt16((short)(writelength + 8));
                a.WriteUInt32(this.number);
                a.WriteInt32(this.size);
                a.WriteBytes(this.Data, writelength);
                // From here on every flush produces a record of code 60.
                this.firstrecord = false;
            }
            else
            {
                a.WriteInt16FromInt(60);
                a.WriteInt16((short)writelength);
                a.WriteBytes(this.Data, writelength);
            }
        }

        /// <summary>
        /// Encodes every string in order into Data, adding an index entry at each stride boundary,
        /// and finally flushes whatever is left in the buffer.
        /// </summary>
        private void WriteStrings(LittleEndianWriter a)
        {
            // 8216 plus the 8 count bytes equals the 8224-byte body that later buffers use.
            this.Data = new byte[8216];
            int num = this.map == null ? this.size : this.map.BaseCount;
            for (int i = 0; i < num; i++)
            {
                RichString s = this.strings[i];
                // Worked example: with a stride of 8, strings 0, 8, 16 and so on get an entry. The
                // entry is taken before the string is encoded, so it records where that string's
                // header is to begin.
                if (i % this.uniqueStrings == 0L)
                {
                    IndexEntry size = default(IndexEntry);
                    // Absolute position is the record's start plus the offset within it;
                    // RecordOffset keeps that offset as 16 bits.
                    size.StreamPosition = (uint)(this.nextRecordStart + this.recordpos);
                    size.RecordOffset = (ushort)this.recordpos;
                    this.continuations.Add(size);
                }
                // A null table slot becomes an empty string: a 3-byte header with count 0 and no
                // text.
                if (s == null) WriteString("", null, a);
                else if (s.IsRichText()) WriteString(s.valueString, ((CellRichText)s).GetRunData(), a);
                else WriteString(s.valueString, null, a);
            }
            if (this.map != null)
            {
                num = this.map.AddedStrings.Count;
                for (int i = 0; i < num; i++)
                {
                    // Numbering continues from BaseCount so the stride runs on across both loops.
                    // Worked example: BaseCount 10 and stride 8 give an entry at added index 6,
                    // overall index 16.
                    if ((i + this.map.BaseCount) % this.uniqueStrings == 0L)
                    {
                        IndexEntry size = default(IndexEntry);
                        size.StreamPosition = (uint)(this.nextRecordStart + this.recordpos);
                        size.RecordOffset = (ushort)this.recordpos;
                        this.continuations.Add(size);
                    }
                    // Added strings are written as plain text, with no runs.
                    this.WriteString((string)this.map.AddedStrings[i], null, a);
                }
            }
            // Flushes the partly filled last buffer. If the strings never filled the first buffer,
            // this is the call that writes the first record.
            this.WriteRecord(a, this.pos);
        }

        /// <summary>
        /// Writes an 8-bit string as a 2-byte character count, an option byte of 0, and the text
        /// bytes. The text may run across several records, and each continuation record starts with
        /// a 0 option byte before its text.
        /// </summary>
        private void WriteCompressedString(string s, byte[] textBytes, LittleEndianWriter writer)
        {
            // The string fits in the current buffer when header plus text end at or before
            // Data.Length.
            if (this.pos + 3 + textBytes.Length > this.Data.Length)
            {
                // At least one text byte fits after the header here, so the header and the start
                // of the text stay in this record and the rest goes on.
                if (this.pos + 3 < this.Data.Length)
                {
                    System.Array.Copy(BitConverter.GetBytes((short)s.Length), 0, this.Data, this.pos, 2);
                    this.Data[this.pos + 2] = 0;
                    System.Array.Copy(textBytes, 0, this.Data, this.pos + 3, this.Data.Length - this.pos - 3);
                    // Advances past the full buffer plus its 4-byte header, and past the 8 count
                    // bytes if this is the first record.
                    this.nextRecordStart += (uint)(this.Data.Length + 4);
                    if (this.firstrecord)
                        this.nextRecordStart += 8;
                    WriteRecord(writer, this.Data.Length);
                    // i counts text bytes already written. Worked example: pos 8200 in the
                    // 8216-byte first buffer leaves 13 bytes; a 100-byte text then has 87 bytes
                    // left.
                    int i = this.Data.Length - this.pos - 3;
                    // Byte 0 of the new buffer stays 0, the same 8-bit flag the header used, so
                    // text is copied from offset 1.
                    this.Data = new byte[8224];
                    // Each full continuation record holds 8223 text bytes after its flag byte.
                    while (textBytes.Length - i > 8223)
                    {
                        System.Array.Copy(textBytes, i, this.Data, 1, 8223);
                        i += 8223;
                        this.nextRecordStart += (uint)(this.Data.Length + 4);
                        if (this.firstrecord)
                            this.nextRecordStart += 8;
                        WriteRecord(writer, this.Data.Length);
                        this.Data = new byte[8224];
                    }
                    System.Array.Copy(textBytes, i, this.Data, 1, textBytes.Length - i);
                    // pos sits after the flag byte and the last piece, and recordpos adds the
                    // 4-byte header. In the example above, 87 bytes give pos 88 and recordpos 92.
                    this.pos = textBytes.Length - i + 1;
                    this.recordpos = textBytes.Length - i + 5;
                }
                else
                {
                    // The header alone does not fit, so the current buffer goes out as it is and
                    // the whole string starts a new record.
                    this.nextRecordStart += (uint)(this.pos + 4);
                    if (this.firstrecord)
                        this.nextRecordStart += 8;
                    WriteRecord(writer, this.pos);
                    this.pos = 0;
                    // A new record's first byte is at offset 4, after its header.
                    this.recordpos = 4;
                    this.Data = new byte[8224];
                    System.Array.Copy(BitConverter.GetBytes((short)s.Length), 0, this.Data, 0, 2);
                    this.Data[2] = 0;
                    if (textBytes.Length + 3 > 8224)
                    {
                        // 8221 bytes fill the new 8224-byte buffer after the 3-byte header.
                        System.Array.Copy(textBytes, 0, this.Data, 3, 8221);
                        int i = 8221;
                        this.nextRecordStart += (uint)(this.Data.Length + 4);
                        if (this.firstrecord)
                            this.nextRecordStart += 8;
                        WriteRecord(writer, this.Data.Length);
                        this.Data = new byte[8224];
                        while (textBytes.Length - i > 8223)
                        {
                            System.Array.Copy(textBytes, i, this.Data, 1, 8223);
                            i += 8223;
                            this.nextRecordStart += (uint)(this.Data.Length + 4);
                            if (this.firstrecord)
                                this.nextRecordStart += 8;
                            WriteRecord(writer, this.Data.Length);
                            this.Data = new byte[8224];
                        }
                        System.Array.Copy(textBytes, i, this.Data, 1, textBytes.Length - i);
                        this.pos = textBytes.Length - i + 1;
                        this.recordpos = textBytes.Length - i + 5;
                    }
                    else
                    {
                        System.Array.Copy(textBytes, 0, this.Data, 3, textBytes.Length);
                        // pos and recordpos here are 0 and 4, so these additions give the values
                        // after the string.
                        this.pos += 3 + textBytes.Length;
                        this.recordpos += 3 + textBytes.Length;
                    }
                }
            }
            else
            {
                // The whole string fits and is copied after the header at pos.
                System.Array.Copy(BitConverter.GetBytes((short)s.Length), 0, this.Data, this.pos, 2);
                this.Data[this.pos + 2] = 0;
                System.Array.Copy(textBytes, 0, this.Data, this.pos + 3, textBytes.Length);
                this.pos += 3 + textBytes.Length;
                this.recordpos += 3 + textBytes.Length;
            }
        }

        /// <summary>
        /// Writes an 8-bit string with formatting runs: character count, option byte 8, a 2-byte
        /// run count equal to runs.Length / 4, then the text and the 4-byte runs. The text may
        /// continue over records as in WriteCompressedString, and the runs are split only at 4-byte
        /// boundaries.
        /// </summary>
        private void WriteCompressedRichString(string s, byte[] textBytes, byte[] runs, LittleEndianWriter writer)
        {
            // The string fits when the 5-byte header, the text and the runs all fit in the buffer.
            if (this.pos + 5 + textBytes.Length + runs.Length > this.Data.Length)
            {
                // There is room for the 5-byte header before the end of the buffer.
                if (this.pos + 5 < this.Data.Length)
                {
                    System.Array.Copy(BitConverter.GetBytes((short)s.Length), 0, this.Data, this.pos, 2);
                    this.Data[this.pos + 2] = 8;
                    System.Array.Copy(BitConverter.GetBytes((ushort)(runs.Length / 4)), 0, this.Data, this.pos + 3, 2);
                    // pos moves by 2 only, so pos + 3 is where the text begins, just after the
                    // 5-byte header.
                    this.pos += 2;
                    if (this.pos + 3 + textBytes.Length > this.Data.Length)
                    {
                        System.Array.Copy(textBytes, 0, this.Data, this.pos + 3, this.Data.Length - this.pos - 3);
                        this.nextRecordStart += (uint)(this.Data.Length + 4);
                        if (this.firstrecord)
                            this.nextRecordStart += 8;
                        WriteRecord(writer, this.Data.Length);
                        // i counts the text bytes that fit in the record just flushed.
                        int i = this.Data.Length - this.pos - 3;
                        this.Data = new byte[8224];
                        while (textBytes.Length - i > 8223)
                        {
                            System.Array.Copy(textBytes, i, this.Data, 1, 8223);
                            i += 8223;
                            this.nextRecordStart += (uint)(this.Data.Length + 4);
                            if (this.firstrecord)
                                this.nextRecordStart += 8;
                            WriteRecord(writer, this.Data.Length);
                            this.Data = new byte[8224];
                        }
                        System.Array.Copy(textBytes, i, this.Data, 1, textBytes.Length - i);
                        // The new record holds a 0 flag byte and the last text piece, so pos is
                        // that length plus 1, and recordpos adds 4 for the header.
                        this.pos = textBytes.Length - i + 1;
                        this.recordpos = textBytes.Length - i + 5;

                        if (this.pos + runs.Length > this.Data.Length)
                        {
                            // Rounds the space left down to a whole number of 4-byte runs. Worked
                            // example: 8224 - 8214 = 10 bytes of room gives 8, so 2 runs stay and
                            // the rest move on.
                            int length = (this.Data.Length - this.pos) / 4 * 4;
                            System.Array.Copy(runs, 0, this.Data, this.pos, length);
                            this.nextRecordStart += (uint)(this.pos + length + 4);
                            if (this.firstrecord)
                                this.nextRecordStart += 8;
                            WriteRecord(writer, this.pos + length);
                            this.Data = new byte[8224];
                            // The remaining runs start the new record at offset 0, with no flag
                            // byte, since the flag is only for text.
                            this.pos = runs.Length - length;
                            this.recordpos = runs.Length - length + 4;
                            System.Array.Copy(runs, length, this.Data, 0, this.pos);
                        }
                        else
                        {
                            System.Array.Copy(runs, 0, this.Data, this.pos, runs.Length);
                            this.pos += runs.Length;
                            this.recordpos += runs.Length;
                        }
                    }
                    else
                    {
                        // The text fits, so pos moves past the last 3 header bytes and the text
                        // follows.
                        this.pos += 3;
                        System.Array.Copy(textBytes, 0, this.Data, this.pos, textBytes.Length);
                        this.pos += textBytes.Length;
                        if (this.pos + runs.Length > this.Data.Length)
                        {
                            int length = (this.Data.Length - this.pos) / 4 * 4;
                            // Zero means not one run fits, so the current buffer is flushed as it
                            // is and every run goes to the next record.
                            if (length != 0)
                            {
                                System.Array.Copy(runs, 0, this.Data, this.pos, length);
                                this.nextRecordStart += (uint)(this.pos + length + 4);
                                if (this.firstrecord)
                                    this.nextRecordStart += 8;
                                WriteRecord(writer, this.pos + length);
                                this.Data = new byte[8224];
                                System.Array.Copy(runs, length, this.Data, 0, runs.Length - length);
                                this.pos = runs.Length - length;
                                this.recordpos = runs.Length - length + 4;
                            }
                            else
                            {
                                this.nextRecordStart += (uint)(this.pos + 4);
                                if (this.firstrecord)
                                    this.nextRecordStart += 8;
                                WriteRecord(writer, this.pos);
                                this.Data = new byte[8224];
                                System.Array.Copy(runs, length, this.Data, 0, runs.Length);
                                this.pos = runs.Length;
                                this.recordpos = runs.Length + 4;
                            }
                        }
                        else
                        {
                            System.Array.Copy(runs, 0, this.Data, this.pos, runs.Length);
                            this.pos += runs.Length;
                            // recordpos was not advanced earlier in this branch, so the whole
                            // string is added here at once.
                            this.recordpos += 5 + textBytes.Length + runs.Length;
                        }
                    }
                }
                else
                {
                    // The 5-byte header does not fit, so the buffer goes out as it is and the
                    // string starts a new record.
                    this.nextRecordStart += (uint)(this.pos + 4);
                    if (this.firstrecord)
                        this.nextRecordStart += 8;
                    WriteRecord(writer, this.pos);
                    this.pos = 0;
                    this.recordpos = 4;
                    this.Data = new byte[8224];
                    System.Array.Copy(BitConverter.GetBytes((short)s.Length), 0, this.Data, 0, 2);
                    this.Data[2] = 8;
                    System.Array.Copy(BitConverter.GetBytes((ushort)(runs.Length / 4)), 0, this.Data, 3, 2);
                    // 8219 is what is left of the 8224-byte buffer after the 5-byte header.
                    if (textBytes.Length + 5 > 8224)
                    {
                        System.Array.Copy(textBytes, 0, this.Data, 5, 8219);
                        int i = 8219;
                        this.nextRecordStart += (uint)(this.Data.Length + 4);
                        if (this.firstrecord)
                            this.nextRecordStart += 8;
                        WriteRecord(writer, this.Data.Length);
                        this.Data = new byte[8224];
                        while (textBytes.Length - i > 8223)
                        {
                            System.Array.Copy(textBytes, i, this.Data, 1, 8223);
                            i += 8223;
                            this.nextRecordStart += (uint)(this.Data.Length + 4);
                            if (this.firstrecord)
                                this.nextRecordStart += 8;
                            WriteRecord(writer, this.Data.Length);
                            this.Data = new byte[8224];
                        }
                        System.Array.Copy(textBytes, i, this.Data, 1, textBytes.Length - i);
                        this.pos = textBytes.Length - i + 1;
                        this.recordpos = textBytes.Length - i + 5;
                    }
                    else
                    {
                        System.Array.Copy(textBytes, 0, this.Data, 5, textBytes.Length);
                        this.pos += 5 + textBytes.Length;
                        this.recordpos += 5 + textBytes.Length;
                    }
                    // The runs are placed by the same rules as in the branch above, now measured
                    // from where the text ended.
                    if (this.pos + runs.Length > this.Data.Length)
                    {
                        int length = (this.Data.Length - this.pos) / 4 * 4;
                        if (length != 0)
                        {
                            System.Array.Copy(runs, 0, this.Data, this.pos, length);
                            this.nextRecordStart += (uint)(this.pos + length + 4);
                            if (this.firstrecord)
                                this.nextRecordStart += 8;
                            WriteRecord(writer, this.pos + length);
                            this.Data = new byte[8224];
                            System.Array.Copy(runs, length, this.Data, 0, runs.Length - length);
                            this.pos = runs.Length - length;
                            this.recordpos = runs.Length - length + 4;
                        }
                        else
                        {
                            this.nextRecordStart += (uint)(this.pos + 4);
                            if (this.firstrecord)
                                this.nextRecordStart += 8;
                            WriteRecord(writer, this.pos);
                            this.Data = new byte[8224];
                            System.Array.Copy(runs, length, this.Data, 0, runs.Length);
                            this.pos = runs.Length;
                            this.recordpos = runs.Length + 4;
                        }
                    }
                    else
                    {
                        System.Array.Copy(runs, 0, this.Data, this.pos, runs.Length);
                        this.pos += runs.Length;
                        this.recordpos += runs.Length;
                    }
                }
            }
            else
            {
                // Everything fits: header, text and runs go in one after another at pos.
                System.Array.Copy(BitConverter.GetBytes((short)s.Length), 0, this.Data, this.pos, 2);
                this.Data[this.pos + 2] = 8;
                System.Array.Copy(BitConverter.GetBytes((ushort)(runs.Length / 4)), 0, this.Data, this.pos + 3, 2);
                System.Array.Copy(textBytes, 0, this.Data, this.pos + 5, textBytes.Length);
                this.pos += 5 + textBytes.Length;
                System.Array.Copy(runs, 0, this.Data, this.pos, runs.Length);
                this.pos += runs.Length;
                this.recordpos += 5 + textBytes.Length + runs.Length;
            }
        }

        /// <summary>
        /// Writes a string holding a non-ASCII character with formatting runs: option byte 9,
        /// 16-bit text from Encoding.Unicode, then the runs. When the text splits, the rest of the
        /// string is checked again and goes on in 8-bit form if it is all ASCII.
        /// </summary>
        private void WriteUnicodeRichString(string s, byte[] runs, LittleEndianWriter writer)
        {
            // Two bytes per UTF-16 code unit, so text.Length is twice s.Length.
            byte[] text = Encoding.Unicode.GetBytes(s);
            if (this.pos + 5 + text.Length + runs.Length > this.Data.Length)
            {
                if (this.pos + 5 < this.Data.Length)
                {
                    System.Array.Copy(BitConverter.GetBytes((short)s.Length), 0, this.Data, this.pos, 2);
                    this.Data[this.pos + 2] = 9;
                    System.Array.Copy(BitConverter.GetBytes((ushort)(runs.Length / 4)), 0, this.Data, this.pos + 3, 2);
                    this.pos += 2;
                    if (this.pos + 3 + text.Length > this.Data.Length)
                    {
                        // Rounding down to an even count keeps each 2-byte code unit whole within
                        // one record.
                        int j = this.Data.Length - this.pos - 3;
                        if (j % 2 != 0) j--;
                        System.Array.Copy(text, 0, this.Data, this.pos + 3, j);
                        // Covers the header, the j text bytes and 4 more for the record header,
                        // since pos here is 2 less than the header start.
                        this.nextRecordStart += (uint)(this.pos + j + 7);
                        if (this.firstrecord)
                            this.nextRecordStart += 8;
                        WriteRecord(writer, this.pos + j + 3);

                        // j bytes hold j / 2 characters, so the rest of the string starts there.
                        string sub = s.Substring(j / 2);
                        byte[] textsub = Encoding.ASCII.GetBytes(sub);
                        string encodeStr = Encoding.ASCII.GetString(textsub);
                        bool isAscii = true;
                        // Encoding.ASCII replaces non-ASCII characters, so the round trip differs
                        // from sub exactly when sub needs 16-bit text.
                        if (encodeStr != sub)
                        {
                            textsub = Encoding.Unicode.GetBytes(sub);
                            isAscii = false;
                        }
                        j = 0;
                        // An all-ASCII remainder goes on in 8224-byte records whose flag byte is
                        // 0, 8223 text bytes per record.
                        if (isAscii)
                        {
                            this.Data = new byte[8224];
                            while (textsub.Length - j > 8223)
                            {
                                System.Array.Copy(textsub, j, this.Data, 1, 8223);
                                j += 8223;
                                this.nextRecordStart += (uint)(this.Data.Length + 4);
                                if (this.firstrecord)
                                    this.nextRecordStart += 8;
                                WriteRecord(writer, this.Data.Length);
                                this.Data = new byte[8224];
                            }
                        }
                        else
                        {
                            // A 16-bit remainder uses 8223-byte buffers with flag byte 1 and an
                            // even 8222 text bytes, so no code unit is split.
                            this.Data = new byte[8223];
                            this.Data[0] = 1;
                            while (textsub.Length - j > 8222)
                            {
                                System.Array.Copy(textsub, j, this.Data, 1, 8222);
                                j += 8222;
                                this.nextRecordStart += (uint)(this.Data.Length + 4);
                                if (this.firstrecord)
                                    this.nextRecordStart += 8;
                                WriteRecord(writer, this.Data.Length);
                                this.Data = new byte[8223];
                                this.Data[0] = 1;
                            }
                        }
                        System.Array.Copy(textsub, j, this.Data, 1, textsub.Length - j);
                        // The last piece sits after the flag byte, and recordpos adds the 4-byte
                        // header.
                        this.pos = textsub.Length - j + 1;

                        this.recordpos = textsub.Length - j + 5;
                    }
                    else
                    {
                        System.Array.Copy(text, 0, this.Data, this.pos + 3, text.Length);
                        this.pos += 3 + text.Length;
                        // pos was first moved by 2 and then by 3, so recordpos takes the whole
                        // 5-byte header at once.
                        this.recordpos += 5 + text.Length;
                    }


                    // Runs are placed as in WriteCompressedRichString: split at a 4-byte boundary,
                    // or moved whole when none fit.
                    if (this.pos + runs.Length > this.Data.Length)
                    {
                        int j = (this.Data.Length - this.pos) / 4 * 4;
                        if (j != 0)
                        {
                            System.Array.Copy(runs, 0, this.Data, this.pos, j);
                            this.nextRecordStart += (uint)(this.pos + j + 4);
                            if (this.firstrecord)
                                this.nextRecordStart += 8;
                            WriteRecord(writer, this.pos + j);
                            this.Data = new byte[8224];
                            System.Array.Copy(runs, j, this.Data, 0, runs.Length - j);
                            this.pos = runs.Length - j;
                            this.recordpos = runs.Length - j + 4;
                        }
                        else
                        {
                            this.nextRecordStart += (uint)(this.pos + 4);
                            if (this.firstrecord)
                                this.nextRecordStart += 8;
                            WriteRecord(writer, this.pos);
                            this.Data = new byte[8224];
                            System.Array.Copy(runs, j, this.Data, 0, runs.Length);
                            this.pos = runs.Length;
                            this.recordpos = runs.Length + 4;
                        }
                    }
                    else
                    {
                        System.Array.Copy(runs, 0, this.Data, this.pos, runs.Length);
                        this.pos += runs.Length;
                        this.recordpos += runs.Length;
                    }
                }
                else
                {
                    // The header does not fit, so the buffer goes out and the string starts a new
                    // record at offset 0.
                    this.nextRecordStart += (uint)(this.pos + 4);
                    if (this.firstrecord)
                        this.nextRecordStart += 8;
                    WriteRecord(writer, this.pos);
                    this.pos = 0;
                    this.recordpos = 4;
                    this.Data = new byte[8224];
                    System.Array.Copy(BitConverter.GetBytes((short)s.Length), 0, this.Data, 0, 2);
                    this.Data[2] = 9;
                    System.Array.Copy(BitConverter.GetBytes((ushort)(runs.Length / 4)), 0, this.Data, this.pos + 3, 2);
                    this.pos += 2;
                    if (text.Length + 5 > 8224)
                    {
                        // 8218 bytes fill the record up to 8223 after the 5-byte header, an even
                        // count.
                        System.Array.Copy(text, 0, this.Data, this.pos + 3, 8218);

                        // 8223 bytes written plus the 4-byte header.
                        this.nextRecordStart += 8227;
                        if (this.firstrecord)
                            this.nextRecordStart += 8;
                        WriteRecord(writer, 8223);

                        // 8218 bytes hold 8218 / 2 = 4109 characters, so the remainder starts
                        // there.
                        string sub = s.Substring(4109);
                        byte[] textsub = Encoding.ASCII.GetBytes(sub);
                        string encodeStr = Encoding.ASCII.GetString(textsub);
                        bool isAscii = true;
                        if (encodeStr != sub)
                        {
                            textsub = Encoding.Unicode.GetBytes(sub);
                            isAscii = false;
                        }
                        int j = 0;
                        if (isAscii)
                        {
                            this.Data = new byte[8224];
                            while (textsub.Length - j > 8223)
                            {
                                System.Array.Copy(textsub, j, this.Data, 1, 8223);
                                j += 8223;
                                this.nextRecordStart += (uint)(this.Data.Length + 4);
                                if (this.firstrecord)
                                    this.nextRecordStart += 8;
                                WriteRecord(writer, this.Data.Length);
                                this.Data = new byte[8224];
                            }
                        }
                        else
                        {
                            this.Data = new byte[8223];
                            this.Data[0] = 1;
                            while (textsub.Length - j > 8222)
                            {
                                System.Array.Copy(textsub, j, this.Data, 1, 8222);
                                j += 8222;
                                this.nextRecordStart += (uint)(this.Data.Length + 4);
                                if (this.firstrecord)
                                    this.nextRecordStart += 8;
                                WriteRecord(writer, this.Data.Length);
                                this.Data = new byte[8223];
                                this.Data[0] = 1;
                            }
                        }
                        System.Array.Copy(textsub, j, this.Data, 1, textsub.Length - j);
                        this.pos = textsub.Length - j + 1;

                        this.recordpos = textsub.Length - j + 5;
                    }
                    else
                    {
                        System.Array.Copy(text, 0, this.Data, this.pos + 3, text.Length);
                        this.pos += 3 + text.Length;
                        this.recordpos += 5 + text.Length;
                    }
                    // Runs go after the text in the same way as in the branch above.
                    if (this.pos + runs.Length > this.Data.Length)
                    {
                        int j = (this.Data.Length - this.pos) / 4 * 4;
                        if (j != 0)
                        {
                            System.Array.Copy(runs, 0, this.Data, this.pos, j);
                            this.nextRecordStart += (uint)(this.pos + j + 4);
                            if (this.firstrecord)
                                this.nextRecordStart += 8;
                            WriteRecord(writer, this.pos + j);
                            this.Data = new byte[8224];
                            System.Array.Copy(runs, j, this.Data, 0, runs.Length - j);
                            this.pos = runs.Length - j;
                            this.recordpos = runs.Length - j + 4;
                        }
                        else
                        {
                            this.nextRecordStart += (uint)(this.pos + 4);
                            if (this.firstrecord)
                                this.nextRecordStart += 8;
                            WriteRecord(writer, this.pos);
                            this.Data = new byte[8224];
                            System.Array.Copy(runs, j, this.Data, 0, runs.Length);
                            this.pos = runs.Length;
                            this.recordpos = runs.Length + 4;
                        }
                    }
                    else
                    {
                        System.Array.Copy(runs, 0, this.Data, this.pos, runs.Length);
                        this.pos += runs.Length;
                        this.recordpos += runs.Length;
                    }
                }
            }
            else
            {
                // Everything fits: header, 16-bit text and runs go in at pos.
                System.Array.Copy(BitConverter.GetBytes((short)s.Length), 0, this.Data, this.pos, 2);
                this.Data[this.pos + 2] = 9;
                System.Array.Copy(BitConverter.GetBytes((ushort)(runs.Length / 4)), 0, this.Data, this.pos + 3, 2);
                System.Array.Copy(text, 0, this.Data, this.pos + 5, text.Length);
                this.pos += 5 + text.Length;
                System.Array.Copy(runs, 0, this.Data, this.pos, runs.Length);
                this.pos += runs.Length;
                this.recordpos += 5 + text.Length + runs.Length;
            }
        }

        /// <summary>
        /// Writes a string holding a non-ASCII character without runs: count, option byte 1, then
        /// UTF-16 text. When split, the remainder is checked again and may go on in 8-bit form, as
        /// in WriteUnicodeRichString.
        /// </summary>
        private void WriteUnicodeString(string s, LittleEndianWriter writer)
        {
            byte[] text = Encoding.Unicode.GetBytes(s);
            if (this.pos + 3 + text.Length > this.Data.Length)
            {
                // pos + 4 below the length leaves at least 2 bytes after the header, so at least
                // one character stays with the header.
                if (this.pos + 4 < this.Data.Length)
                {
                    System.Array.Copy(BitConverter.GetBytes((short)s.Length), 0, this.Data, this.pos, 2);
                    this.Data[this.pos + 2] = 1;
                    // Space left after the header, made even so no code unit is split.
                    int j = this.Data.Length - this.pos - 3;
                    if (j % 2 != 0) j--;
                    System.Array.Copy(text, 0, this.Data, this.pos + 3, j);
                    // The header, the j text bytes and 4 for the record header.
                    this.nextRecordStart += (uint)(this.pos + j + 7);
                    if (this.firstrecord)
                        this.nextRecordStart += 8;
                    WriteRecord(writer, this.pos + j + 3);

                    // The remainder starts after the j / 2 characters already written.
                    string sub = s.Substring(j / 2);
                    byte[] textsub = Encoding.ASCII.GetBytes(sub);
                    string encodeStr = Encoding.ASCII.GetString(textsub);
                    bool isAscii = true;
                    if (encodeStr != sub)
                    {
                        textsub = Encoding.Unicode.GetBytes(sub);
                        isAscii = false;
                    }
                    j = 0;
                    if (isAscii)
                    {
                        this.Data = new byte[8224];
                        while (textsub.Length - j > 8223)
                        {
                            System.Array.Copy(textsub, j, this.Data, 1, 8223);
                            j += 8223;
                            this.nextRecordStart += (uint)(this.Data.Length + 4);
                            if (this.firstrecord)
                                this.nextRecordStart += 8;
                            WriteRecord(writer, this.Data.Length);
                            this.Data = new byte[8224];
                        }
                    }
                    else
                    {
                        this.Data = new byte[8223];
                        this.Data[0] = 1;
                        while (textsub.Length - j > 8222)
                        {
                            System.Array.Copy(textsub, j, this.Data, 1, 8222);
                            j += 8222;
                            this.nextRecordStart += (uint)(this.Data.Length + 4);
                            if (this.firstrecord)
                                this.nextRecordStart += 8;
                            WriteRecord(writer, this.Data.Length);
                            this.Data = new byte[8223];
                            this.Data[0] = 1;
                        }
                    }
                    System.Array.Copy(textsub, j, this.Data, 1, textsub.Length - j);
                    this.pos = textsub.Length - j + 1;

                    this.recordpos = textsub.Length - j + 5;
                }
                else
                {
                    // The header and one character do not fit, so the buffer goes out and the
                    // string starts a new record.
                    this.nextRecordStart += (uint)(this.pos + 4);
                    if (this.firstrecord)
                        this.nextRecordStart += 8;
                    WriteRecord(writer, this.pos);
                    this.pos = 0;
                    this.recordpos = 4;
                    this.Data = new byte[8224];
                    System.Array.Copy(BitConverter.GetBytes((short)s.Length), 0, this.Data, 0, 2);
                    this.Data[2] = 1;
                    if (text.Length + 3 > 8224)
                    {
                        // 8220 is the even count that fits after the 3-byte header in 8224 bytes;
                        // the last byte stays unused.
                        System.Array.Copy(text, 0, this.Data, 3, 8220);

                        // 8223 bytes written plus the 4-byte header give 8227.
                        this.nextRecordStart += (uint)(8224 + 3);
                        if (this.firstrecord)
                            this.nextRecordStart += 8;
                        WriteRecord(writer, this.Data.Length - 1);

                        // (8224 - 3) / 2 = 4110 characters, the 8220 bytes already written.
                        string sub = s.Substring((this.Data.Length - 3) / 2);
                        byte[] textsub = Encoding.ASCII.GetBytes(sub);
                        string encodeStr = Encoding.ASCII.GetString(textsub);
                        bool isAscii = true;
                        if (encodeStr != sub)
                        {
                            textsub = Encoding.Unicode.GetBytes(sub);
                            isAscii = false;
                        }
                        int j = 0;
                        if (isAscii)
                        {
                            this.Data = new byte[8224];
                            while (textsub.Length - j > 8223)
                            {
                                System.Array.Copy(textsub, j, this.Data, 1, 8223);
                                j += 8223;
                                this.nextRecordStart += (uint)(this.Data.Length + 4);
                                if (this.firstrecord)
                                    this.nextRecordStart += 8;
                                WriteRecord(writer, this.Data.Length);
                                this.Data = new byte[8224];
                            }
                        }
                        else
                        {
                            this.Data = new byte[8223];
                            this.Data[0] = 1;
                            while (textsub.Length - j > 8222)
                            {
                                System.Array.Copy(textsub, j, this.Data, 1, 8222);
                                j += 8222;
                                this.nextRecordStart += (uint)(this.Data.Length + 4);
                                if (this.firstrecord)
                                    this.nextRecordStart += 8;
                                WriteRecord(writer, this.Data.Length);
                                this.Data = new byte[8223];
                                this.Data[0] = 1;
                            }
                        }
                        System.Array.Copy(textsub, j, this.Data, 1, textsub.Length - j);
                        this.pos = textsub.Length - j + 1;
                        this.recordpos = textsub.Length - j + 5;
                    }
                    else
                    {
                        System.Array.Copy(text, 0, this.Data, 3, text.Length);
                        // pos and recordpos were set to 0 and 4 above, so these give the values
                        // after the string.
                        this.pos += 3 + text.Length;
                        this.recordpos += 3 + text.Length;
                    }
                }
            }
            else
            {
                // The string fits and is copied after its 3-byte header at pos.
                System.Array.Copy(BitConverter.GetBytes((short)s.Length), 0, this.Data, this.pos, 2);
                this.Data[this.pos + 2] = 1;
                System.Array.Copy(text, 0, this.Data, this.pos + 3, text.Length);
                this.pos += 3 + text.Length;
                this.recordpos += 3 + text.Length;
            }
        }

        /// <summary>
        /// Routes each string by its characters and by whether it has runs. A string with a
        /// character outside ASCII goes to the 16-bit writers, and any other string goes to the
        /// 8-bit writers, which take Encoding.ASCII bytes. A null or empty runs array means plain text.
        /// </summary>
        private void WriteString(string s, byte[] runs, LittleEndianWriter writer)
        {
            // An empty string has no match and goes to the 8-bit writer as a header with count 0.
            Match match = this.ascii.Match(s);
            if (match.Success)
            {
                if (runs != null && runs.Length > 0)
                {
                    WriteUnicodeRichString(s, runs, writer);
                }
                else
                {
                    WriteUnicodeString(s, writer);
                }
            }
            else
                if (runs != null && runs.Length > 0)
                {
                    WriteCompressedRichString(s, Encoding.ASCII.GetBytes(s), runs, writer);
                }
                else
                {
                    WriteCompressedString(s, Encoding.ASCII.GetBytes(s), writer);
                }
        }
    }
}
