using System.Collections;
using System.IO;
using Aspose.Cells;
using DrawingGroupPictures;

namespace Biff
{
    /// <summary>
    /// The drawing group of a binary workbook that is read or written, with the workbook it
    /// belongs to: its header and shape id clusters (the external part), its pictures and the
    /// other records of the group, kept as read.
    /// </summary>
    internal class BinaryDrawingGroup
    {
        private WorksheetCollection worksheets;

        private BiffVersion.FileVersion version;

        private BiffVersion.DrawingRecordFormat format;

        private ExternalPart externalPart;

        private PictureStore pictures;

        private ArrayList blobs = new ArrayList();

        internal BinaryDrawingGroup(WorksheetCollection worksheets, BiffVersion.FileVersion version)
        {
            this.worksheets = worksheets;
            this.version = version;
            this.externalPart = new ExternalPart(this);
            this.pictures = new PictureStore(worksheets == null ? 96 : worksheets.GetDpi());
        }

        internal BinaryDrawingGroup(WorksheetCollection worksheets, BiffVersion.DrawingRecordFormat format)
            : this(worksheets, default(BiffVersion.FileVersion))
        {
            this.format = format;
        }

        /// <summary>
        /// How the group's records are laid out (the extended layout has a 14-byte header).
        /// </summary>
        internal BiffVersion.DrawingRecordFormat GetFormat()
        {
            return this.format;
        }

        internal ExternalPart GetExternalPart()
        {
            return this.externalPart;
        }

        internal ExternalPart GetLinkTable()
        {
            return this.externalPart;
        }

        internal PictureStore GetPictures()
        {
            return this.pictures;
        }

        /// <summary>
        /// The other records of the group (each with its 8-byte header), kept as read.
        /// </summary>
        internal ArrayList GetBlobs()
        {
            return this.blobs;
        }

        /// <summary>
        /// The length of the group's body: the header record, the picture store when it holds
        /// pictures, and the other records (50 bytes of default options when none were read).
        /// </summary>
        internal uint GetBodyLength()
        {
            long size = 8 + this.externalPart.cdc();
            if (this.pictures.Count != 0)
            {
                size += 8 + this.pictures.GetRecordsLength();
            }
            if (this.blobs.Count != 0)
            {
                foreach (byte[] blob in this.blobs)
                {
                    size += blob.Length;
                }
            }
            else
            {
                size += 50;
            }
            return (uint)size;
        }

        /// <summary>
        /// Writes the other records of the group to the stream and gives the bytes written.
        /// </summary>
        internal int WriteTo(Stream stream)
        {
            int written = 0;
            foreach (byte[] blob in this.blobs)
            {
                stream.Write(blob, 0, blob.Length);
                written += blob.Length;
            }
            return written;
        }
    }
}
