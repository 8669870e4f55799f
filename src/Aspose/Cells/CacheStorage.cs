namespace Aspose.Cells
{
    /// <summary>
    /// A storage of a compound file.
    /// </summary>
    internal class CacheStorage
    {
        internal CacheStorage(System.Guid classId)
        {
        }
    }
}
