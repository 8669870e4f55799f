namespace B8VYxonXDH5hM8rfHAn
{
    /// <summary>
    /// A compound file: its root storage and streams.
    /// </summary>
    internal class CompoundFileHolder
    {
        internal CompoundFileHolder(System.IO.Stream stream)
        {
        }

        internal CompoundFileHolder(Aspose.Cells.CacheStorage storage)
        {
        }
    }
}
