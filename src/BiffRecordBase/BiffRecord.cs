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
        internal Aspose.Cells.FileFormatType bzy;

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
            get { return bzy; }
            set { bzy = value; }
        }

        internal void method_0(short a)
        {
            this.length = a;
        }

        internal short t8kuVhJqd()
        {
            return this.length;
        }

        internal void method_2(int a)
        {
            this.recordType = (short) a;
        }

        internal short method_1()
        {
            return this.recordType;
        }

        internal byte[] yUs9FpJg8()
        {
            return this.bzz;
        }

        internal void SetLength(short a)
        {
            method_0(a);
        }

        internal void SetSize(short a)
        {
            method_0(a);
        }

        internal short GetLength()
        {
            return t8kuVhJqd();
        }

        internal short GetSize()
        {
            return t8kuVhJqd();
        }

        internal void SetRecordType(int a)
        {
            method_2(a);
        }

        internal void SetType(int a)
        {
            method_2(a);
        }

        internal void Init(int a)
        {
            method_2(a);
        }

        internal short GetRecordType()
        {
            return method_1();
        }

        internal short getRecordCode()
        {
            return method_1();
        }

        /// <summary>
        /// Writes the type, the length and then the data.
        /// </summary>
        internal virtual void WriteTo(BiffStreams.RecordWriter2 writer)
        {
            writer.WriteInt16(this.recordType);
            writer.WriteInt16(this.length);
            if (this.bzz != null)
                writer.WriteAllBytes(this.bzz);
        }

        internal virtual void vmethod_0(BiffStreams.RecordWriter2 writer)
        {
            WriteTo(writer);
        }
    }
}
