using System.Collections;

namespace ShapeModel
{
    /// <summary>
    /// Finds the charts that the drawing XML of a worksheet refers to.
    /// </summary>
    /// <remarks>
    /// One lookup stands for one drawing part: the sheet part it belongs to, or the chart whose
    /// shapes it holds; the shapes it writes; the charts it refers to; and the parts embedded
    /// in it.
    /// </remarks>
    internal class ChartLookup
    {
        /// <summary>The chart whose shapes the drawing holds; null for a sheet's drawing.</summary>
        internal Aspose.Cells.Charts.Chart re6Cq7igq;

        /// <summary>
        /// The sheet part the drawing belongs to (for a chart's drawing, the part of the chart's
        /// sheet: the writer tells the two apart by the chart).
        /// </summary>
        internal PackageSheetParts.PackageSheetPart DXTfAPgaa;

        /// <summary>
        /// The relationship of the owner's part to the drawing; null when the owner has no
        /// drawing part, which is then not written.
        /// </summary>
        internal Descriptors.ReferenceInfo KJ2osZbtb;

        /// <summary>The file name of the drawing part.</summary>
        internal string QKNi19bau;

        /// <summary>The relationships of the drawing part (Descriptors.ReferenceInfo).</summary>
        internal ArrayList xhMb7n5Ai = new ArrayList();

        /// <summary>The shapes the drawing writes, in order.</summary>
        internal Aspose.Cells.Drawing.Shape[] tUFRKAFtn;

        /// <summary>The charts the drawing refers to (SheetPartCharts.ChartEntry).</summary>
        internal ArrayList NkHguJRcY = new ArrayList();

        /// <summary>The parts embedded in the drawing.</summary>
        internal ArrayList awYSFD0SF = new ArrayList();

        /// <summary>
        /// Embeds the image in the drawing: a media part named as the package names its
        /// pictures, and a relationship of the drawing to it. Gives the relationship's id.
        /// </summary>
        /// <remarks>
        /// The type of an image relationship is one of the package's hidden strings whose key no
        /// code in the tree reads, so the relationship carries none (see the notes).
        /// </remarks>
        internal string AddImage(byte[] data)
        {
            return AddImage(this.DXTfAPgaa, this.awYSFD0SF, this.xhMb7n5Ai, data);
        }

        /// <summary>
        /// Embeds the image for a part of the owner's sheet whose media parts and relationships
        /// the two lists hold, as above; a chart part embeds its images the same way.
        /// </summary>
        internal static string AddImage(PackageSheetParts.PackageSheetPart owner, ArrayList media, ArrayList relationships, byte[] data)
        {
            WorkbookPackageWriting.WorkbookPackager packager = owner == null ? null : owner.DH6604WKh;
            int number = packager == null ? media.Count + 1 : packager.NextFreeId();
            string fileName = App.CellFormatting.EnumConverters.FormatName(Resources2.FeatureFlags.GetString(155402), number, Aspose.Cells.Drawing.OleObject.ImageExtension(data));
            media.Add(new EmbeddedParts.EmbeddedPart(fileName, data));
            string id = Resources2.FeatureFlags.GetString(155430) + (relationships.Count + 1);
            relationships.Add(new Descriptors.ReferenceInfo(id, null, Resources2.FeatureFlags.IUuZohKNx(680292) + fileName, null));
            return id;
        }
    }
}
