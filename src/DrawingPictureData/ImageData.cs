namespace DrawingPictureData
{
    /// <summary>
    /// The data of a picture stored in a drawing.
    /// </summary>
    /// <remarks>
    /// This is the picture's record in the store: its instance (the kind of picture, one higher
    /// where a second id follows the first) and record type, the second id, and then either a
    /// one-byte tag (bitmaps) or a metafile header (its uncompressed size, its compression and
    /// filter), and the picture's bytes.
    /// </remarks>
    internal class ImageData
    {
        /// <summary>The size of a metafile before compression.</summary>
        internal int yAiO0tg15;

        /// <summary>How a metafile is compressed: 0 deflate, 0xFE not at all.</summary>
        internal byte xotK4omxE = 0xFE;

        /// <summary>The filter of a metafile; 0xFE for none.</summary>
        internal byte chr = 0xFE;

        /// <summary>The tag of a bitmap.</summary>
        internal byte NygHImlRD = 0xFF;

        private ImageConversion.PictureConverter owner;

        private short instance;

        private ushort recordType;

        private byte[] secondaryId;

        private byte[] data;

        internal ImageData(ImageConversion.PictureConverter owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// The record of a picture whose bytes are given: its instance and record type follow its
        /// owner's format code; length is the size of a metafile before it was compressed.
        /// </summary>
        internal ImageData(ImageConversion.PictureConverter owner, byte[] data, int length)
        {
            this.owner = owner;
            this.data = data;
            this.yAiO0tg15 = length;
            switch (owner.GetFormatCode())
            {
                case 2: // Emf
                    this.instance = 0x3D4;
                    this.recordType = 0xF01A;
                    this.xotK4omxE = 0;
                    break;
                case 3: // Wmf
                    this.instance = 0x216;
                    this.recordType = 0xF01B;
                    this.xotK4omxE = 0;
                    break;
                case 4: // Pict
                    this.instance = 0x542;
                    this.recordType = 0xF01C;
                    this.xotK4omxE = 0;
                    break;
                case 5: // Jpeg
                    this.instance = 0x46A;
                    this.recordType = 0xF01D;
                    break;
                case 7: // DIB
                    this.instance = 0x7A8;
                    this.recordType = 0xF01F;
                    break;
                default: // Png
                    this.instance = 0x6E0;
                    this.recordType = 0xF01E;
                    break;
            }
        }

        /// <summary>
        /// The instance of the record: the kind of picture.
        /// </summary>
        internal short method_4()
        {
            return this.instance;
        }

        internal void method_5(short value)
        {
            this.instance = value;
        }

        internal short GetInstance()
        {
            return this.instance;
        }

        internal void SetInstance(short value)
        {
            this.instance = value;
        }

        /// <summary>
        /// The record type (0xF01A to 0xF01F for the kinds of picture).
        /// </summary>
        internal ushort method_2()
        {
            return this.recordType;
        }

        internal void method_3(ushort value)
        {
            this.recordType = value;
        }

        internal void SetRecordType(ushort value)
        {
            this.recordType = value;
        }

        /// <summary>
        /// The second 16-byte id; null where the record has none.
        /// </summary>
        internal byte[] method_0()
        {
            return this.secondaryId;
        }

        internal void method_1(byte[] value)
        {
            this.secondaryId = value;
        }

        internal byte[] GetSecondaryId()
        {
            return this.secondaryId;
        }

        internal void SetSecondaryId(byte[] value)
        {
            this.secondaryId = value;
        }

        /// <summary>
        /// The bytes of the picture, as stored.
        /// </summary>
        internal byte[] method_6()
        {
            return this.data;
        }

        internal void method_7(byte[] value)
        {
            this.data = value;
        }

        internal byte[] GetBytes()
        {
            return this.data;
        }

        internal void SetBytes(byte[] value)
        {
            this.data = value;
        }

        internal byte[] GetData()
        {
            return this.data;
        }

        /// <summary>
        /// Whether any picture bytes are held.
        /// </summary>
        internal bool HasImage()
        {
            return this.data != null && this.data.Length > 0;
        }

        /// <summary>
        /// Whether the picture is a metafile (Emf, Wmf or Pict), whose record holds a metafile
        /// header in place of the tag.
        /// </summary>
        internal bool method_9()
        {
            return this.recordType >= 0xF01A && this.recordType <= 0xF01C;
        }

        internal bool IsMetafile()
        {
            return this.method_9();
        }

        internal int UncompressedSize
        {
            get { return this.yAiO0tg15; }
            set { this.yAiO0tg15 = value; }
        }

        internal byte Compression
        {
            get { return this.xotK4omxE; }
            set { this.xotK4omxE = value; }
        }

        internal byte Filter
        {
            get { return this.chr; }
            set { this.chr = value; }
        }

        internal byte Tag
        {
            get { return this.NygHImlRD; }
            set { this.NygHImlRD = value; }
        }

        /// <summary>
        /// The bytes of the record before the picture's bytes: the ids and the tag or the
        /// metafile header.
        /// </summary>
        internal int method_8()
        {
            return (this.secondaryId == null ? 0 : 16) + 16 + (this.method_9() ? 34 : 1);
        }

        /// <summary>
        /// The length of the record's body; 0 where there are no bytes.
        /// </summary>
        internal uint PCYZn4Wtw()
        {
            if (this.data == null)
            {
                return 0;
            }
            return (uint)(this.method_8() + this.data.Length);
        }

        /// <summary>
        /// Takes every value of another record; the bytes are copied, not shared.
        /// </summary>
        internal void Tw6N0I2t9(ImageData source)
        {
            this.instance = source.instance;
            this.recordType = source.recordType;
            this.secondaryId = source.secondaryId == null ? null : (byte[])source.secondaryId.Clone();
            this.data = source.data == null ? null : (byte[])source.data.Clone();
            this.yAiO0tg15 = source.yAiO0tg15;
            this.xotK4omxE = source.xotK4omxE;
            this.chr = source.chr;
            this.NygHImlRD = source.NygHImlRD;
        }
    }
}
