namespace DrawingPictureHeaders
{
    /// <summary>
    /// The header of a picture stored in a drawing.
    /// </summary>
    /// <remarks>
    /// This is the entry of the picture in the drawing group's store: the picture's kind for
    /// Windows and for the Mac, the 16-byte id taken from its data, a tag, the number of shapes
    /// that show it and its usage.
    /// </remarks>
    internal class PictureHeader
    {
        /// <summary>The picture's kind for Windows (the picture's format code).</summary>
        internal byte lnTZfAJch;

        /// <summary>The picture's kind for the Mac.</summary>
        internal byte U3fuH1T01;

        /// <summary>The 16-byte id of the picture, taken from its data.</summary>
        internal byte[] FdBVBjarm = new byte[16];

        /// <summary>The tag of the entry.</summary>
        internal short oVW9MX8JV;

        /// <summary>The number of shapes that show the picture.</summary>
        internal int ZkDqKkGUO;

        /// <summary>How the picture is used.</summary>
        internal byte Y3RK5hQvK;

        private byte reserved2;

        private byte reserved3;

        internal byte WindowsType
        {
            get { return this.lnTZfAJch; }
            set { this.lnTZfAJch = value; }
        }

        internal byte MacType
        {
            get { return this.U3fuH1T01; }
            set { this.U3fuH1T01 = value; }
        }

        internal byte[] Data
        {
            get { return this.FdBVBjarm; }
            set { this.FdBVBjarm = value; }
        }

        internal short Tag
        {
            get { return this.oVW9MX8JV; }
            set { this.oVW9MX8JV = value; }
        }

        internal int ReferenceCount
        {
            get { return this.ZkDqKkGUO; }
            set { this.ZkDqKkGUO = value; }
        }

        internal byte Usage
        {
            get { return this.Y3RK5hQvK; }
            set { this.Y3RK5hQvK = value; }
        }

        internal byte Reserved2
        {
            get { return this.reserved2; }
            set { this.reserved2 = value; }
        }

        internal byte Reserved3
        {
            get { return this.reserved3; }
            set { this.reserved3 = value; }
        }

        /// <summary>
        /// Takes every value of another header; the id is copied, not shared.
        /// </summary>
        internal void fzy(PictureHeader source)
        {
            this.lnTZfAJch = source.lnTZfAJch;
            this.U3fuH1T01 = source.U3fuH1T01;
            this.FdBVBjarm = source.FdBVBjarm == null ? null : (byte[])source.FdBVBjarm.Clone();
            this.oVW9MX8JV = source.oVW9MX8JV;
            this.ZkDqKkGUO = source.ZkDqKkGUO;
            this.Y3RK5hQvK = source.Y3RK5hQvK;
            this.reserved2 = source.reserved2;
            this.reserved3 = source.reserved3;
        }
    }
}
