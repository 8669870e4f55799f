using Aspose.Cells;
using Aspose.Cells.Charts;
using Aspose.Cells.Drawing;

namespace ShapeModel
{
    /// <summary>
    /// A shape being written as drawing XML, with the chart lookup it is written with.
    /// </summary>
    internal class ShapeContext
    {
        private ChartLookup lookup;

        private Shape shape;

        private bool isNested;

        private int shapeId = -1;

        private string relationshipId;

        private string hyperlinkRelationshipId;

        internal ShapeContext(ChartLookup lookup, Aspose.Cells.Drawing.Shape shape)
        {
            this.lookup = lookup;
            this.shape = shape;
        }

        /// <summary>
        /// The drawing the shape is written into.
        /// </summary>
        internal ChartLookup Lookup
        {
            get { return this.lookup; }
        }

        /// <summary>
        /// The relationships of the drawing the shape is written into, which embed its images.
        /// </summary>
        internal ChartLookup Relationships
        {
            get { return this.lookup; }
        }

        /// <summary>
        /// The shape being written.
        /// </summary>
        internal Shape Shape
        {
            get { return this.shape; }
        }

        /// <summary>
        /// The worksheet the shape lies on.
        /// </summary>
        internal Worksheet Owner
        {
            get { return this.shape.GetWorksheet(); }
        }

        /// <summary>
        /// The chart whose drawing the shape is written into; null in a sheet's drawing.
        /// </summary>
        internal Chart Chart
        {
            get { return this.lookup == null ? null : this.lookup.re6Cq7igq; }
        }

        /// <summary>
        /// Whether the shape is written inside a group, without an anchor of its own.
        /// </summary>
        internal bool IsNested
        {
            get { return this.isNested; }
            set { this.isNested = value; }
        }

        /// <summary>
        /// Shapes on a chart are placed in fractions of it; a chart on a chart sheet fills it
        /// at an absolute place; every other shape is anchored to two cells.
        /// </summary>
        internal AnchorType AnchorType
        {
            get
            {
                if (this.Chart != null)
                {
                    return AnchorType.RelativeSize;
                }
                Worksheet sheet = this.shape.GetWorksheet();
                if (this.shape.MsoDrawingType == MsoDrawingType.Chart && sheet != null && sheet.Type == SheetType.Chart)
                {
                    return AnchorType.Absolute;
                }
                return AnchorType.TwoCell;
            }
        }

        /// <summary>
        /// The id the shape is written with; -1 for none.
        /// </summary>
        internal int ShapeId
        {
            get { return this.shapeId; }
            set { this.shapeId = value; }
        }

        /// <summary>
        /// The relationship of the part the shape shows (its chart or its picture).
        /// </summary>
        internal string RelationshipId
        {
            get { return this.relationshipId; }
            set { this.relationshipId = value; }
        }

        /// <summary>
        /// The relationship of the shape's hyperlink; null for none.
        /// </summary>
        internal string HyperlinkRelationshipId
        {
            get { return this.hyperlinkRelationshipId; }
            set { this.hyperlinkRelationshipId = value; }
        }

        /// <summary>
        /// Whether the picture is held in the package (embedded) rather than linked to a file.
        /// </summary>
        internal bool UsesEmbeddedImage
        {
            get
            {
                Picture picture = this.shape as Picture;
                return picture == null || !picture.IsLinkedSource();
            }
        }
    }
}
