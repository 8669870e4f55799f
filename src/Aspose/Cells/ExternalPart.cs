using System.Collections;
using Spreadsheet.Import;
using o9MpW6N9zGVbBYR49CkZ;

namespace Aspose.Cells
{
    /// <summary>
    /// An external part of a binary workbook: the drawing group's header (the largest shape id
    /// and the counts of shapes and drawings saved) and its shape id clusters, one per drawing.
    /// </summary>
    internal class ExternalPart
    {
        private Biff.BiffVersionInfo owner;

        private DataHeader header = new DataHeader();

        private ArrayList entries = new ArrayList();

        private ushort maxId;

        internal ExternalPart(Biff.BiffVersionInfo owner)
        {
            this.owner = owner;
        }

        internal DataHeader GetHeader()
        {
            return this.header;
        }

        internal DataHeader method_0()
        {
            return this.header;
        }

        /// <summary>
        /// The shape id clusters (LinkEntry).
        /// </summary>
        internal ArrayList GetEntries()
        {
            return this.entries;
        }

        internal ArrayList method_1()
        {
            return this.entries;
        }

        /// <summary>
        /// The largest drawing id of the clusters.
        /// </summary>
        internal ushort GetMaxId()
        {
            return this.maxId;
        }

        internal void SetMaxId(ushort id)
        {
            this.maxId = id;
        }

        /// <summary>
        /// The length of the part's record body: 16 bytes of header and 8 per cluster.
        /// </summary>
        internal int cdc()
        {
            return 16 + 8 * this.entries.Count;
        }

        /// <summary>
        /// Takes the header, clusters and largest drawing id of source (the clusters as copies).
        /// </summary>
        internal void mICNcajAJ(ExternalPart source)
        {
            this.header.MaxShapeId = source.header.MaxShapeId;
            this.header.SavedShapeCount = source.header.SavedShapeCount;
            this.header.SavedDrawingCount = source.header.SavedDrawingCount;
            this.maxId = source.maxId;
            this.entries.Clear();
            foreach (LinkEntry entry in source.entries)
            {
                LinkEntry copy = new LinkEntry();
                copy.DrawingId = entry.DrawingId;
                copy.ShapeIdCount = entry.ShapeIdCount;
                this.entries.Add(copy);
            }
        }
    }
}
