using System.IO;

namespace ImageExport2
{
    /// <summary>
    /// Base of the image writers: a header, then chunks until none is left.
    /// </summary>
    internal abstract class ImageWriterBase
    {
        public virtual void WriteHeader(Stream stream)
        {
        }

        protected abstract bool WriteNextChunk();
    }
}
