using System.Collections;
using Spreadsheet.Import;
using DrawingClusterLinks;

namespace Aspose.Cells
{
    /// <summary>
    /// An external part of a binary workbook: the drawing group's header (the largest shape id
    /// and the counts of shapes and drawings saved) and its shape id clusters, one per drawing.
    /// </summary>
    internal class ExternalPart
    {
        private Biff.BinaryDrawingGroup owner;

        private DataHeader header = new DataHeader();

        private ArrayList entries = new ArrayList();

        private ushort maxId;

        internal ExternalPart(Biff.BinaryDrawingGroup owner)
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

        internal ushort method_2()
        {
            return this.maxId;
        }

        internal void method_3(ushort id)
        {
            this.maxId = id;
        }

        /// <summary>
        /// Takes count more shape ids in the cluster of the drawing and gives the last id now in
        /// use (clusters hold 1024 ids each, the first starting at 1024), or -1 when the drawing
        /// has no cluster.
        /// </summary>
        internal int p4VVhnjv7(int drawingId, int count)
        {
            for (int i = 0; i < this.entries.Count; i++)
            {
                LinkEntry entry = (LinkEntry)this.entries[i];
                if (entry.DrawingId == drawingId)
                {
                    entry.ShapeIdCount += count;
                    return (i + 1) * 1024 + entry.ShapeIdCount - 1;
                }
            }
            return -1;
        }

        internal int Kt9uFefHx(int drawingId, int count)
        {
            return p4VVhnjv7(drawingId, count);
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
