using System;
using System.Collections;
using System.Text;

namespace ExternalNameReading
{
    /// <summary>
    /// Reads the external names of a workbook.
    /// </summary>
    internal static class ExternalNameReader
    {
        /// <summary>
        /// Reads the shared string table of a binary workbook from its record bodies (the table
        /// record and the continue records after it) into the workbook's shared strings: the two
        /// counts, then each string with its formatting runs.
        /// </summary>
        internal static void GgjNQ5aJe(ArrayList records, Aspose.Cells.WorksheetCollection worksheets)
        {
            if (records.Count == 0 || records[0] == null)
            {
                return;
            }
            Source source = new Source(records);
            source.Skip(4);
            int count = (int)source.ReadUInt32();
            for (int i = 0; i < count && !source.AtEnd; i++)
            {
                int length = source.ReadUInt16();
                byte flags = source.ReadByte();
                int runCount = (flags & 8) != 0 ? source.ReadUInt16() : 0;
                int extraLength = (flags & 4) != 0 ? (int)source.ReadUInt32() : 0;
                string text = source.ReadChars(length, (flags & 1) != 0);
                byte[] runs = runCount > 0 ? source.ReadBytes(runCount * 4) : null;
                source.Skip(extraLength);
                RichTextStrings.RichString item = runs != null ? new Spreadsheet.RichText.CellRichText(text, runs, i) : new RichTextStrings.RichString(text, i);
                worksheets.SharedStrings.Add(item);
            }
        }

        // The bytes of the table and its continue records read as one: characters that run on
        // into a continue record start there with a new byte that says whether they take one
        // byte or two.
        private class Source
        {
            private ArrayList records;

            private int record;

            private int offset;

            internal Source(ArrayList records)
            {
                this.records = records;
            }

            internal bool AtEnd
            {
                get
                {
                    Advance();
                    return record >= records.Count;
                }
            }

            private byte[] Current
            {
                get { return (byte[])records[record]; }
            }

            // Moves to the next record with data when this one is used up; returns true when it
            // moved.
            private bool Advance()
            {
                bool moved = false;
                while (record < records.Count && (records[record] == null || offset >= Current.Length))
                {
                    record++;
                    offset = 0;
                    moved = true;
                }
                return moved;
            }

            internal byte ReadByte()
            {
                Advance();
                if (record >= records.Count)
                {
                    throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.InvalidData, "Invalid shared string table.");
                }
                return Current[offset++];
            }

            internal int ReadUInt16()
            {
                return ReadByte() | (ReadByte() << 8);
            }

            internal uint ReadUInt32()
            {
                return (uint)(ReadUInt16() | (ReadUInt16() << 16));
            }

            internal byte[] ReadBytes(int count)
            {
                byte[] bytes = new byte[count];
                for (int i = 0; i < count; i++)
                {
                    bytes[i] = ReadByte();
                }
                return bytes;
            }

            internal void Skip(int count)
            {
                for (int i = 0; i < count; i++)
                {
                    ReadByte();
                }
            }

            internal string ReadChars(int count, bool wide)
            {
                StringBuilder text = new StringBuilder(count);
                while (text.Length < count)
                {
                    if (Advance())
                    {
                        wide = (ReadByte() & 1) != 0;
                    }
                    text.Append(wide ? (char)ReadUInt16() : (char)ReadByte());
                }
                return text.ToString();
            }
        }
    }
}
