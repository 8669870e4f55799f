namespace StringBucketIndexes
{
    /// <summary>
    /// Where one bucket of strings starts: its stream position and its offset in its record.
    /// </summary>
    internal struct IndexEntry
    {
        internal uint sifN3pCWU;

        internal ushort FBcZxXji9;

        internal uint StreamPosition
        {
            get { return sifN3pCWU; }
            set { sifN3pCWU = value; }
        }

        internal ushort RecordOffset
        {
            get { return FBcZxXji9; }
            set { FBcZxXji9 = value; }
        }
    }
}
