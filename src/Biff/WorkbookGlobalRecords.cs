using System.Collections;
using BiffStreams;

namespace Biff
{
    /// <summary>
    /// Records of the globals of a binary workbook that the engine does not model and keeps as
    /// read, so that a save writes them back: the interface records, the function group count,
    /// the revision protection records and the book extension records.
    /// </summary>
    internal class WorkbookGlobalRecords
    {
        private bool hasFunctionGroupCount;

        private ushort functionGroupCount;

        private ArrayList interfaceRecords;

        private byte[] tabIds;

        private ArrayList extensionRecords = new ArrayList();

        private byte[] revisionProtection;

        private byte[] revisionPassword;

        private byte[] bookExtension;

        /// <summary>
        /// The number of built-in function groups (record 0x9C).
        /// </summary>
        internal void SetFunctionGroupCount(ushort count)
        {
            this.functionGroupCount = count;
            this.hasFunctionGroupCount = true;
        }

        /// <summary>
        /// The interface and access records, each kept whole (header and body), or null.
        /// </summary>
        internal ArrayList GetInterfaceRecords()
        {
            return this.interfaceRecords;
        }

        internal void SetInterfaceRecords(ArrayList records)
        {
            this.interfaceRecords = records;
        }

        /// <summary>
        /// The body of the sheet id record (0x13D); the writer makes its own from the sheets.
        /// </summary>
        internal void SetTabIds(byte[] data)
        {
            this.tabIds = data;
        }

        /// <summary>
        /// The bodies of the future records 0x864.
        /// </summary>
        internal ArrayList GetExtensionRecords()
        {
            return this.extensionRecords;
        }

        /// <summary>
        /// The body of the revision protection record (0x1AF).
        /// </summary>
        internal void SetRevisionProtection(byte[] data)
        {
            this.revisionProtection = data;
        }

        /// <summary>
        /// The body of the revision password record (0x1BC).
        /// </summary>
        internal void SetRevisionPassword(byte[] data)
        {
            this.revisionPassword = data;
        }

        /// <summary>
        /// The body of the book extension record (0x863).
        /// </summary>
        internal void SetBookExtension(byte[] data)
        {
            this.bookExtension = data;
        }

        /// <summary>
        /// Writes the records that follow the protection records: function group count and
        /// revision protection.
        /// </summary>
        internal void WriteFunctionGroupsAndRevision(LittleEndianWriter writer)
        {
            if (this.hasFunctionGroupCount)
            {
                writer.WriteInt16FromInt(0x9C);
                writer.WriteInt16FromInt(2);
                writer.WriteUInt16(this.functionGroupCount);
            }
            WriteRecord(writer, 0x1AF, this.revisionProtection);
            WriteRecord(writer, 0x1BC, this.revisionPassword);
        }

        /// <summary>
        /// Writes the book extension record.
        /// </summary>
        internal void WriteBookExtension(LittleEndianWriter writer)
        {
            WriteRecord(writer, 0x863, this.bookExtension);
        }

        /// <summary>
        /// Writes the future records 0x864.
        /// </summary>
        internal void WriteExtensionRecords(LittleEndianWriter writer)
        {
            foreach (byte[] data in this.extensionRecords)
            {
                WriteRecord(writer, 0x864, data);
            }
        }

        private static void WriteRecord(LittleEndianWriter writer, int type, byte[] data)
        {
            if (data == null)
            {
                return;
            }
            writer.WriteInt16FromInt(type);
            writer.WriteInt16FromInt(data.Length);
            writer.WriteAllBytes(data);
        }
    }
}
