namespace BiffRecordBase
{
    /// <summary>
    /// Base of the binary file-format records: each record writes itself to a record stream.
    /// </summary>
    internal class BiffRecord
    {
        /// <summary>
        /// The record's data, written after its type and length.
        /// </summary>
        internal byte[] bzz;

        /// <summary>
        /// The file format that the record is written for.
        /// </summary>
        internal Aspose.Cells.FileFormatType TargetFormat;

        private short recordType;

        private short length;

        internal byte[] data
        {
            get { return bzz; }
            set { bzz = value; }
        }

        internal byte[] Data
        {
            get { return bzz; }
            set { bzz = value; }
        }

        internal byte[] Buffer
        {
            get { return bzz; }
            set { bzz = value; }
        }

        internal Aspose.Cells.FileFormatType FileFormat
        {
            get { return TargetFormat; }
            set { TargetFormat = value; }
        }

        internal void SetRecordLength(short a)
        {
            this.length = a;
        }

        internal short GetRecordLength()
        {
            return this.length;
        }

        internal void SetRecordId(int a)
        {
            this.recordType = (short) a;
        }

        internal short GetRecordId()
        {
            return this.recordType;
        }

        internal byte[] GetData()
        {
            return this.bzz;
        }

        internal void SetLength(short a)
        {
            SetRecordLength(a);
        }

        internal void SetSize(short a)
        {
            SetRecordLength(a);
        }

        internal short GetLength()
        {
            return GetRecordLength();
        }

        internal short GetSize()
        {
            return GetRecordLength();
        }

        internal void SetRecordType(int a)
        {
            SetRecordId(a);
        }

        internal void SetType(int a)
        {
            SetRecordId(a);
        }

        internal void Init(int a)
        {
            SetRecordId(a);
        }

        internal short GetRecordType()
        {
            return GetRecordId();
        }

        internal short getRecordCode()
        {
            return GetRecordId();
        }

        /// <summary>
        /// Writes the type, the length and then the data.
        /// </summary>
        internal virtual void WriteTo(BiffStreams.LittleEndianWriter writer)
        {
            writer.WriteInt16(this.recordType);
            writer.WriteInt16(this.length);
            if (this.bzz != null)
                writer.WriteAllBytes(this.bzz);
        }

        internal virtual void Write(BiffStreams.LittleEndianWriter writer)
        {
            WriteTo(writer);
        }
    }
}
