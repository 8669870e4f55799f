using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using Adjustments;
using Aspose.Cells.Drawing;
using LabelTextDirections;
using ShapeKind;

namespace Styling4
{
    /// <summary>
    /// The formatting of one drawn shape or chart point: its bounds, fill, line, text and
    /// adjustments, as read by the shapes that draw it. Each one belongs to the collection that
    /// created it.
    /// </summary>
    /// <remarks>
    /// The drawing code reads each setting under several names; the ones that stand together
    /// below hand back the same value. The variant (PresetType and its other names) is 1 to 4:
    /// 1 as drawn, 2 flipped vertically, 3 flipped both ways, 4 flipped horizontally.
    /// </remarks>
    internal class ShapeStyle
    {
        private object owner;

        private SeriesPointSources.PointSource kind;

        private float left;

        private float top;

        private float width;

        private float height;

        private int variant = 1;

        private int rotation;

        private FillContext fill;

        private Diagrams.Styling.NodeStyle nodeFill;

        private App.ShapeLines.ShapeLine line;

        private LineFormatting.ShapeLineFormat panelLine;

        private AdjustValueList adjustments = new AdjustValueList();

        private string text;

        private Font font;

        private Color textColor = Color.Black;

        private LabelAlignment horizontalAlignment = LabelAlignment.Center;

        private LabelAlignment verticalAlignment = LabelAlignment.Center;

        private LabelTextDirection textDirection = LabelTextDirection.Horizontal;

        private TextLayoutFlags.FormatFlags formatFlags;

        private ArrayList textRuns = new ArrayList();

        private TextMargins margins = new TextMargins(0f, 0f, 0f, 0f);

        private SubpathLists.SubpathList subpaths;

        private bool inGroup;

        private bool keepsOffsets;

        internal ShapeStyle(object owner, SeriesPointSources.PointSource kind)
        {
            this.owner = owner;
            this.kind = kind;
        }

        /// <summary>
        /// The style a sheet shape is drawn with in the box (its place and size, in pixels where
        /// it is drawn): its fill (a solid fill, else its drawing fill where that is shown), its
        /// line, its rotation and flips, its adjustments and its text.
        /// </summary>
        internal ShapeStyle(Shape shape, RectangleF box) : this(shape, default(SeriesPointSources.PointSource))
        {
            this.left = box.X;
            this.top = box.Y;
            this.width = box.Width;
            this.height = box.Height;
            Color fillColor = shape.Fill.Type == FillType.Solid ? shape.Fill.SolidFill.Color
                : shape.Fill.Type == FillType.None || !shape.FillFormat.IsVisible ? Color.Empty : shape.FillFormat.ForeColor;
            this.GetFill().NoFill = fillColor.IsEmpty;
            this.GetFill().SetColor(fillColor);
            this.GetFillStyle().FillColor = fillColor;
            if (shape.LineFormat.IsVisible)
            {
                float weight = (float)(shape.LineFormat.Weight * 96.0 / 72.0);
                this.GetLine().SetFillColor(shape.LineFormat.ForeColor);
                this.GetLine().SetLineWidth(weight);
                this.GetLineFormat().ForeColor = shape.LineFormat.ForeColor;
                this.GetLineFormat().Weight = weight;
            }
            else
            {
                this.GetLine().SetEnabled(true);
                this.GetLineFormat().IsLineHidden = true;
            }
            this.rotation = (int)shape.RotationAngle;
            this.variant = shape.IsFlippedHorizontally ? (shape.IsFlippedVertically ? 3 : 4) : (shape.IsFlippedVertically ? 2 : 1);
            this.adjustments = shape.GetAdjustValues();
            this.text = shape.GetTextBody().GetText();
            Aspose.Cells.Font font = shape.GetTextBody().GetFont();
            this.font = new Font(font.Name, font.Size);
            if (!font.Color.IsEmpty)
            {
                this.textColor = font.Color;
            }
        }

        // Position and size.

        internal float GetLeft() { return this.left; }

        internal float GetX() { return this.left; }

        internal float GetOffsetX() { return this.left; }

        internal float GetTop() { return this.top; }

        internal float GetY() { return this.top; }

        internal float GetOffsetY() { return this.top; }

        internal float GetWidth() { return this.width; }

        internal float GetHeight() { return this.height; }

        /// <summary>
        /// The box the shape is drawn in, from its left, top, width and height.
        /// </summary>
        internal RectangleF GetBounds()
        {
            return new RectangleF(this.left, this.top, this.width, this.height);
        }

        internal RectangleF GetShapeRect() { return this.GetBounds(); }

        internal RectangleF GetTextBounds() { return this.GetBounds(); }

        // Variant, flips and rotation.

        internal int PresetType { get { return this.variant; } }

        internal int Orientation { get { return this.variant; } }

        internal int FlipMode { get { return this.variant; } }

        internal int Direction { get { return this.variant; } }

        internal bool GetFlipVertical()
        {
            return this.variant == 2 || this.variant == 3;
        }

        internal bool GetFlipHorizontal()
        {
            return this.variant == 3 || this.variant == 4;
        }

        internal bool GetFlipV() { return this.GetFlipVertical(); }

        internal bool GetFlipH() { return this.GetFlipHorizontal(); }

        internal bool IsFlippedVertically() { return this.GetFlipVertical(); }

        internal bool IsFlippedHorizontally() { return this.GetFlipHorizontal(); }

        /// <summary>
        /// The rotation in degrees, clockwise.
        /// </summary>
        internal int GetRotation() { return this.rotation; }

        internal void SetRotation(int degrees) { this.rotation = degrees; }

        internal int GetStyle() { return this.rotation; }

        internal int GetEffects() { return this.rotation; }

        internal int GetTransform() { return this.rotation; }

        /// <summary>
        /// Set while the shape sits in a group or keeps the offsets it was placed with; the path
        /// overlays then draw at the shape's own origin instead of undoing its position.
        /// </summary>
        internal bool IsInGroup { get { return this.inGroup; } }

        internal bool KeepsOffsets { get { return this.keepsOffsets; } }

        // Fill and line.

        internal FillContext GetFill()
        {
            if (this.fill == null)
            {
                this.fill = new FillContext();
            }
            return this.fill;
        }

        /// <summary>
        /// The fill as the annotation renderer reads it.
        /// </summary>
        internal Diagrams.Styling.NodeStyle GetFillStyle()
        {
            if (this.nodeFill == null)
            {
                this.nodeFill = new Diagrams.Styling.NodeStyle(this);
            }
            return this.nodeFill;
        }

        internal App.ShapeLines.ShapeLine GetLine()
        {
            if (this.line == null)
            {
                this.line = new App.ShapeLines.ShapeLine(this);
            }
            return this.line;
        }

        internal App.ShapeLines.ShapeLine GetOutline() { return this.GetLine(); }

        internal App.ShapeLines.ShapeLine GetBorder() { return this.GetLine(); }

        /// <summary>
        /// The line as the annotation renderer reads it.
        /// </summary>
        internal LineFormatting.ShapeLineFormat GetLineFormat()
        {
            if (this.panelLine == null)
            {
                this.panelLine = new LineFormatting.ShapeLineFormat(this);
            }
            return this.panelLine;
        }

        // Adjustments.

        internal AdjustValueList ShapeAdjustments { get { return this.adjustments; } }

        internal AdjustValueList Adjustments { get { return this.adjustments; } }

        internal AdjustValueList Geometry { get { return this.adjustments; } }

        /// <summary>
        /// The adjustment values keyed by their ids, so Values lists them in id order (327 first).
        /// </summary>
        internal System.Collections.Generic.SortedList<int, int> AdjustmentValues
        {
            get
            {
                System.Collections.Generic.SortedList<int, int> values = new System.Collections.Generic.SortedList<int, int>();
                foreach (ShapeAdjustment item in this.adjustments.Items)
                {
                    values[item.GetId()] = item.GetValue();
                }
                return values;
            }
        }

        internal SubpathLists.SubpathList GetSubpaths() { return this.subpaths; }

        // Text.

        internal string GetText() { return this.text; }

        internal Font GetFont()
        {
            if (this.font == null)
            {
                this.font = SystemFonts.DefaultFont;
            }
            return this.font;
        }

        internal Color GetTextColor() { return this.textColor; }

        internal Color GetFontColor() { return this.textColor; }

        internal LabelAlignment GetHorizontalAlignment() { return this.horizontalAlignment; }

        internal LabelAlignment GetAlignment() { return this.horizontalAlignment; }

        internal LabelAlignment GetTextAlignment() { return this.horizontalAlignment; }

        internal LabelAlignment GetLabelAlignment() { return this.horizontalAlignment; }

        internal LabelAlignment GetVerticalAlignment() { return this.verticalAlignment; }

        internal LabelAlignment GetLineAlignment() { return this.verticalAlignment; }

        internal LabelTextDirection GetTextDirection() { return this.textDirection; }

        internal LabelTextDirection GetTextFormat() { return this.textDirection; }

        internal LabelTextDirection GetTextStyle() { return this.textDirection; }

        internal LabelTextDirection GetLabelFormat() { return this.textDirection; }

        internal TextLayoutFlags.FormatFlags GetTrimming() { return this.formatFlags; }

        /// <summary>
        /// The formatted pieces of the text; when there are any they are drawn instead of the
        /// plain text.
        /// </summary>
        internal ArrayList GetTextRuns() { return this.textRuns; }

        internal TextMargins GetTextMargins() { return this.margins; }

        internal TextMargins GetMargin() { return this.margins; }

        internal TextMargins GetTextOffset() { return this.margins; }

        // Drawing.

        /// <summary>
        /// Draws the style as a plain box on the context: its bounds turned by its rotation,
        /// filled and outlined, then its text. With textOnly only the text is drawn.
        /// </summary>
        internal void Draw(RenderTargets.RenderContext context, bool textOnly)
        {
            RectangleF bounds = this.GetBounds();
            if (!textOnly)
            {
                using (GraphicsPath path = new GraphicsPath())
                {
                    path.AddRectangle(bounds);
                    if (this.rotation != 0)
                    {
                        using (Matrix matrix = new Matrix())
                        {
                            matrix.RotateAt(this.rotation, new PointF(bounds.X + bounds.Width / 2f, bounds.Y + bounds.Height / 2f));
                            path.Transform(matrix);
                        }
                    }
                    context.FillPath(ChartGraphics.GraphicsHelper.CreatePathBrush(this.GetFill(), path), path);
                    if (!this.GetLine().IsEnabled())
                    {
                        context.DrawPath(ChartGraphics.GraphicsHelper.CreateDashedPen(this.GetLine()), path);
                    }
                }
            }
            ChartGraphics.GraphicsHelper.DrawLabel(context, this, this.GetTextBounds(), this.text, this.textDirection, this.GetFont(), this.textColor, this.horizontalAlignment, this.verticalAlignment);
        }
    }
}
