using System.IO;

namespace Aspose.Cells
{
    /// <summary>
    /// The package that a workbook was read from: the file or stream and the archive over it.
    /// The archive can be closed when loading ends and opened again when a part is read later.
    /// </summary>
    internal class WorkbookLoadSource
    {
        private string fileName;

        private Stream stream;

        private PackageArchives.PackageArchive archive;

        internal WorkbookLoadSource(string fileName, Stream stream)
        {
            this.fileName = fileName;
            this.stream = stream;
            this.archive = PackageArchives.PackageArchive.Open(stream);
        }

        /// <summary>
        /// The archive of the package, or null while it is closed.
        /// </summary>
        internal PackageArchives.PackageArchive Archive
        {
            get { return this.archive; }
        }

        internal PackageArchives.PackageArchive Package
        {
            get { return this.archive; }
        }

        /// <summary>
        /// Opens the archive again after Close: from the file, or from the start of the stream
        /// when the workbook was read from a stream that is still open.
        /// </summary>
        internal void Reopen()
        {
            if (this.archive != null)
            {
                return;
            }
            if (this.fileName != null)
            {
                this.stream = File.Open(this.fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            }
            if (this.stream != null && this.stream.CanRead && this.stream.CanSeek)
            {
                this.stream.Position = 0;
                this.archive = PackageArchives.PackageArchive.Open(this.stream);
            }
        }

        /// <summary>
        /// Closes the archive; a file opened for it is closed too, a caller's stream is left open.
        /// </summary>
        internal void Close()
        {
            if (this.archive == null)
            {
                return;
            }
            if (this.fileName != null)
            {
                this.archive.Close();
                this.stream = null;
            }
            this.archive = null;
        }
    }
}
