namespace Packaging
{
    /// <summary>
    /// Writes the entries of a zip package to a stream.
    /// </summary>
    internal class PackageArchive
    {
        internal PackageArchive(System.IO.Stream stream)
        {
        }
    }
}
