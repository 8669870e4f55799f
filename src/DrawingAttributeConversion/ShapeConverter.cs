using Aspose.Cells.Drawing;

namespace DrawingAttributeConversion
{
    /// <summary>
    /// Converts the attribute values of drawing XML.
    /// </summary>
    internal static class ShapeConverter
    {
        /// <summary>
        /// The preset of a shape of an OpenDocument sheet, from the geometry type its shape
        /// names; a type with no preset of its own is drawn as a rectangle.
        /// </summary>
        internal static AutoShapeType mqLys8gh2(string type)
        {
            switch (type == null ? "" : type.Trim().ToLowerInvariant())
            {
                case "ellipse":
                case "circle":
                    return AutoShapeType.Oval;
                case "round-rectangle":
                case "round-square":
                    return AutoShapeType.RoundedRectangle;
                case "diamond":
                    return AutoShapeType.Diamond;
                case "isosceles-triangle":
                    return AutoShapeType.IsoscelesTriangle;
                case "right-triangle":
                    return AutoShapeType.RightTriangle;
                case "parallelogram":
                    return AutoShapeType.Parallelogram;
                case "trapezoid":
                    return AutoShapeType.Trapezoid;
                case "hexagon":
                    return AutoShapeType.Hexagon;
                case "octagon":
                    return AutoShapeType.Octagon;
                case "pentagon":
                    return AutoShapeType.RegularPentagon;
                case "cross":
                    return AutoShapeType.Cross;
                case "star5":
                    return AutoShapeType.Star5;
                case "can":
                    return AutoShapeType.Can;
                case "cube":
                    return AutoShapeType.Cube;
                case "heart":
                    return AutoShapeType.Heart;
                case "sun":
                    return AutoShapeType.Sun;
                case "moon":
                    return AutoShapeType.Moon;
                case "smiley":
                    return AutoShapeType.SmileyFace;
                case "ring":
                    return AutoShapeType.Donut;
                case "left-brace":
                    return AutoShapeType.LeftBrace;
                case "right-brace":
                    return AutoShapeType.RightBrace;
                case "block-arc":
                    return AutoShapeType.Arc;
                default:
                    return AutoShapeType.Rectangle;
            }
        }

        /// <summary>
        /// The kind of a link to a picture's part, as the attribute names it.
        /// </summary>
        internal static string mmRuuLtZg(string value)
        {
            return value == null ? null : value.Trim();
        }

        /// <summary>
        /// How a picture's part is used (shown or embedded), as the attribute names it.
        /// </summary>
        internal static string aUx2ePxH8(string value)
        {
            return value == null ? null : value.Trim();
        }

        /// <summary>
        /// The dash style of a shape's line, from the one-word stroke kind its style names.
        /// </summary>
        internal static MsoLineDashStyle ITr9XCOyT(string value)
        {
            return App.CellFormatting.EnumConverters.ParseLegacyDashStyle(value);
        }

        /// <summary>
        /// Whether a table style's writing mode runs right to left ("rl-tb", "rl").
        /// </summary>
        internal static bool ESlZ3cOQn(string value)
        {
            return value != null && value.Trim().StartsWith("rl", System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The break value of a column or row style, under the names the style reader maps to
        /// each format; the page-break styles (the fourth format) break the page.
        /// </summary>
        internal static string VnQNNmMZI(ColumnWidthUnits.ColumnFormat format)
        {
            switch (format)
            {
                case ColumnWidthUnits.ColumnFormat.Auto:
                    return Resources2.FeatureFlags.IUuZohKNx(635580);
                case ColumnWidthUnits.ColumnFormat.Column:
                    return Resources2.FeatureFlags.IUuZohKNx(635592);
                default:
                    return Resources2.FeatureFlags.IUuZohKNx(635608);
            }
        }
    }
}
