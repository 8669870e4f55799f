using System.Collections;

namespace SheetPartCharts
{
    /// <summary>
    /// A chart part of a sheet part being written.
    /// </summary>
    internal class ChartEntry
    {
        // The sheet part the chart belongs to, the chart, its number among the chart parts, the
        // drawing of its own shapes (null for none), the relationships of its part and its
        // embedded parts.
        internal PackageSheetParts.PackageSheetPart Owner;

        internal Aspose.Cells.Charts.Chart d1AuAgt6C;

        internal int RO9oHE9sy;

        internal ShapeModel.ChartLookup EQ7PfBuhw;

        internal ArrayList eql = new ArrayList();

        internal ArrayList JqM8uL5dA = new ArrayList();

        internal ChartEntry(PackageSheetParts.PackageSheetPart owner, Aspose.Cells.Charts.Chart chart, int number)
        {
            Owner = owner;
            d1AuAgt6C = chart;
            RO9oHE9sy = number;
        }

        /// <summary>
        /// Embeds the image in the chart part: a media part named as the package names its
        /// pictures (JqM8uL5dA), and a relationship of the chart part to it (eql), as a drawing
        /// embeds its images (ShapeModel.ChartLookup.AddImage). Gives the relationship's id.
        /// </summary>
        /// <remarks>
        /// The type of an image relationship is one of the package's hidden strings whose key no
        /// code in the tree reads, so the relationship carries none, as the drawing's do.
        /// </remarks>
        internal string AddImage(byte[] data)
        {
            return ShapeModel.ChartLookup.AddImage(Owner, JqM8uL5dA, eql, data);
        }
    }
}
