using System.Drawing;
using Aspose.Cells.Charts;
using Aspose.Cells.Drawing;
using ShapePropertyValueKinds;
using Shapes.Properties;

namespace ChartFillRecords
{
    /// <summary>
    /// Chart fill record written for an area whose fill is not automatic.
    /// </summary>
    /// <remarks>
    /// The record (type 4198) holds the fill as drawing properties, in the form a shape's
    /// properties are written: fill type 384 (0 solid, 1 pattern, 2 texture, 3 picture, 7 gradient),
    /// colour 385, opacity 386 (16.16), back colour 387, back opacity 388 and the filled flag
    /// (bit 4 of 447).
    /// </remarks>
    internal class FillRecord : BiffRecordBase.BiffRecord
    {
        internal FillRecord()
        {
            this.SetType(4198);
        }

        /// <summary>
        /// Takes the fill of the format.
        /// </summary>
        internal void IK9Nc2m9p(FillFormat fill)
        {
            PropertyBag properties = new PropertyBag(this);
            switch (fill.Type)
            {
                case FillType.Solid:
                    SetFill(properties, 0, fill.SolidFill.Color, 1.0 - fill.SolidFill.Transparency);
                    break;
                case FillType.Pattern:
                    SetFill(properties, 1, fill.PatternFill.ForegroundColor, 1.0);
                    properties.SetValue(387, ObjectDataKind.Color, fill.PatternFill.BackgroundColor);
                    break;
                case FillType.Texture:
                    SetFill(properties, fill.TextureFill.Type == TextureType.Unknown ? 3 : 2, Color.White, 1.0 - fill.TextureFill.Transparency);
                    break;
                case FillType.Gradient:
                {
                    GradientStopCollection stops = fill.GradientFill.GradientStops;
                    if (stops.Count > 0)
                    {
                        SetFill(properties, 7, stops[0].ColorInfo.ToDrawingColor(fill.GetWorkbook()), 1.0);
                        properties.SetValue(387, ObjectDataKind.Color, stops[stops.Count - 1].ColorInfo.ToDrawingColor(fill.GetWorkbook()));
                    }
                    else
                    {
                        properties.SetFlag(447, 4, true);
                        properties.SetValue(384, ObjectDataKind.Integer, 7);
                    }
                    break;
                }
                case FillType.None:
                    properties.SetFlag(447, 4, false);
                    break;
                default:
                    properties.SetFlag(447, 4, true);
                    break;
            }
            this.SetProperties(properties);
        }

        /// <summary>
        /// Takes the exact colours of an area whose colours the palette does not hold: a solid
        /// fill of its foreground colour over its background colour.
        /// </summary>
        internal void fak(Area area)
        {
            PropertyBag properties = new PropertyBag(this);
            if (area.Formatting == FormattingType.None)
            {
                properties.SetFlag(447, 4, false);
            }
            else
            {
                Color color = area.ForegroundColor;
                SetFill(properties, 0, color.IsEmpty ? Color.White : color, 1.0);
                if (!area.BackgroundColor.IsEmpty)
                {
                    properties.SetValue(387, ObjectDataKind.Color, area.BackgroundColor);
                }
            }
            this.SetProperties(properties);
        }

        private static void SetFill(PropertyBag properties, int fillType, Color color, double opacity)
        {
            properties.SetFlag(447, 4, true);
            properties.SetValue(384, ObjectDataKind.Integer, fillType);
            properties.SetValue(385, ObjectDataKind.Color, color);
            if (opacity < 1.0)
            {
                properties.SetFloatValue(386, (float)opacity);
            }
        }

        private void SetProperties(PropertyBag properties)
        {
            byte[] data = new byte[8 + properties.GetDataSize()];
            properties.WriteProperties(null, data, 0, false);
            this.Data = data;
            this.SetLength((short)data.Length);
        }
    }
}
