/*
 * Paints worksheet cells one at a time into layered PageGroup containers: background fills, cell
 * borders, printed gridlines, text, pictures and in-cell drawings. A caller fills the public
 * fields that describe the current cell (its rectangle, scale factors, alignment, rotation and
 * style source) and then calls the draw methods. Those methods append into FillLayer, BorderLayer,
 * RotatedLayer, ForegroundLayer or PictureLayer, and the Flush methods append the layers to Output
 * in whatever order they are called. Borders are deferred: each cell edge gets an integer key in
 * BorderSegments, so an edge shared by two neighbouring cells holds a single entry, and gridlines
 * fill only edges that no cell claimed. Most steps first consult FeatureFlags.iew with a fixed
 * number; some run only when it returns true and others return early when it does.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using Aspose.Cells;
using PageTexts;
using CellModel;
using Clipping;
using GlyphIndexLists;
using Connectors;
using CellPaintTracking;
using InCellDrawings;
using Elements;
using PageElementDrawing;
using TextRunFormatting;
using GradientBuilding;
using Hosting;
using Items;
using Measurement;
using Patterns;
using PenModel;
using PageImages;
using PageGroups;
using Resources2;
using RunChecks;
using Runs;
using Runtime3;
using SheetImageExport;
using PagePaths;
using TextLayouts;

namespace CellRendering
{
    /// <summary>
    /// Holds the per-cell drawing state as mutable fields, so one instance is reused cell after
    /// cell and each draw call reads whatever the caller last assigned.
    /// </summary>
    internal class CellPainter
    {
        /// <summary>
        /// Sentinel stored in BorderSegments for edges that must not be emitted at flush time:
        /// interior edges of merged spans and edges that were already drawn directly into a group.
        /// </summary>
        private static PageGroup suppressedSegment;
        /// <summary>
        /// Supplies the shared brush table used by GetSolidBrush, so every painter created for the
        /// same renderer reuses one brush per colour.
        /// </summary>
        private SheetImageRenderer renderer;
        /// <summary>
        /// Receives the finished layers from FlushBorders, FlushFillLayer, FlushForegroundLayer and
        /// FlushPictures.
        /// </summary>
        public PageGroup Output;
        public PageItem Page;
        /// <summary>
        /// Inclusive row and column range that DrawGridlines walks; the outermost sides of this
        /// range get the heavier edge line.
        /// </summary>
        public int FirstRow;
        public int FirstColumn;
        public int LastRow;
        public int LastColumn;
        /// <summary>
        /// Rectangle of the current cell in the page's drawing units; fills, borders, text and
        /// images are all placed from these four values.
        /// </summary>
        public float Height;
        public float Width;
        public float Left;
        public float Top;
        public int RowIndex;
        public int ColumnIndex;
        public Color FillColor;
        public bool IsMonochrome;
        /// <summary>
        /// Six slots of border specs indexed like DrawBorderLine's side index: 0 left, 1 top, 2
        /// right, 3 bottom, 4 a diagonal from bottom-left to top-right, 5 a diagonal from top-left
        /// to bottom-right; each non-null slot is an ArrayList of width, colour and CellBorderType.
        /// </summary>
        public ArrayList BorderSpecs;
        public TextAlignmentType VerticalAlignment;
        public TextAlignmentType HorizontalAlignment;
        /// <summary>
        /// Text rotation in degrees; fills and text treat any non-zero value as rotated, while the
        /// border shear path and the text clip treat 90 and -90 like 0.
        /// </summary>
        public float Rotation;
        public PageGroup BorderLayer;
        public DiagramVisitor FontProvider;
        public string DisplayText;
        public RectangleF TextBounds;
        public float OffsetX;
        public float OffsetY;
        /// <summary>
        /// Built fresh by DrawText; LayoutTextBounds reads its measured size, so it must exist
        /// before that call.
        /// </summary>
        private CellRunLayout textLayout;
        public Cells Sheet;
        public bool HasHyperlink;
        public string HyperlinkAddress;
        public PageGroup TextLayer;
        public PageGroup PictureLayer;
        public MergedCell Cell;
        public ArrayList TextSegments;
        /// <summary>
        /// Index 0 scales horizontal distances and line widths, index 1 vertical distances; both
        /// multiply the sheet's row heights and column widths.
        /// </summary>
        public double[] ScaleFactors;
        public PageGroup ForegroundLayer;
        public PageGroup FillLayer;
        public PageGroup RotatedLayer;
        /// <summary>
        /// Uniform scale applied to the text groups; LayoutTextBounds and ApplyTextTransform lower
        /// it below 1 for shrink-to-fit, and ResetText puts it back to 1 after each cell.
        /// </summary>
        public float TextScale;
        /// <summary>
        /// When true, the clip region of fills, text and pictures is set to null instead of the
        /// cell rectangle.
        /// </summary>
        public bool SkipClip;
        /// <summary>
        /// Maps an edge key to what will be drawn there at flush: a LineConnector, a double-line
        /// PageGroup, or the suppressedSegment sentinel. Horizontal edges use (row &lt;&lt; 11) +
        /// (col &lt;&lt; 1), vertical edges add 1, and diagonals use negated keys. For row 3,
        /// column 5 the left edge is 6144 + 10 + 1 = 6155 and the right edge is 6144 + 12 + 1 =
        /// 6157, the same key as the left edge of column 6; the bottom edge is 8192 + 10 = 8202,
        /// the top edge of row 4.
        /// </summary>
        public Hashtable BorderSegments;
        /// <summary>
        /// True once any side or diagonal spec was collected since the last FlushBorders; while
        /// true, rotated fills go through ApplyShear and PositionRotatedText uses its bordered
        /// formulas.
        /// </summary>
        private bool hasBorders;
        /// <summary>
        /// Images waiting for FlushPictures, where each is clipped to its own region; created
        /// lazily by ResetPictureLayer and replaced after every flush.
        /// </summary>
        private GlyphIndexList pendingImages;
        /// <summary>
        /// Three lookup keys into the cell's drawing table, filled once by the static constructor;
        /// their order sets the order in which drawings are added to FillLayer.
        /// </summary>
        private static string[] drawingKeys;

        /// <summary>
        /// Runs Bootstrap.Initialize, starts with an empty edge map and keeps the renderer for the
        /// shared brush table.
        /// </summary>
        public CellPainter(SheetImageRenderer renderer)
        {
            Bootstrap.Initialize();
            BorderSegments = new Hashtable();
            this.renderer = renderer;
        }

        /// <summary>
        /// Clears the per-cell text state so the next cell starts with no text and no scaling.
        /// </summary>
        private void ResetText()
        {
            DisplayText = null;
            TextScale = 1F;
        }

        /// <summary>
        /// Draws the current cell's text and then clears DisplayText and restores TextScale to 1,
        /// so neither carries into the next cell.
        /// </summary>
        public void RenderText()
        {
            DrawText();
            ResetText();
        }

        /// <summary>
        /// Draws printed gridlines over FirstRow..LastRow by FirstColumn..LastColumn starting at
        /// (left, top). Each visible cell has four sides tested; the outer sides of the range
        /// always get the thick edge spec, and inner sides get a thin dashed spec only when their
        /// edge key is absent from BorderSegments. Because DrawBorderLine with immediate true
        /// stores the sentinel under the key, a side shared by two cells is drawn on the first
        /// visit and skipped on the second, and any edge a cell border already claimed never gets a
        /// gridline.
        /// </summary>
        internal void DrawGridlines(float left, float top)
        {
            if (FeatureFlags.iew(5736)) return;
            Top = top;
            Left = left;
            int key = 0;
            ArrayList edgeSpec = new ArrayList();
            ArrayList innerSpec = new ArrayList();
            edgeSpec.Add(1f * (float)ScaleFactors[0]);
            innerSpec.Add(0.6f * (float)ScaleFactors[0]);
            edgeSpec.Add(Color.Black);
            innerSpec.Add(Color.Black);
            edgeSpec.Add(CellBorderType.Thick);
            innerSpec.Add(CellBorderType.Dashed);
            float x = left;
            float y = top;
            // Rows and columns of zero size are skipped entirely and do not advance the position,
            // so hidden rows and columns collapse to nothing.
            for (int row = FirstRow; row <= LastRow; row++)
            {
                // Here the row height comes from GetRowHeight, while columns convert
                // GetColumnWidthInch to points with the factor 72.
                float rowHeight = (float)ScaleFactors[1] * (float)Sheet.GetRowHeight(row);
                if (rowHeight != 0f)
                {
                    // x restarts at the left edge for every visible row.
                    x = left;
                    for (int col = FirstColumn; col <= LastColumn; col++)
                    {
                        float colWidth = (float)ScaleFactors[0] * (float)Sheet.GetColumnWidthInch(col) * 72f;
                        if (colWidth != 0f)
                        {
                            // Sides are tested in the order left, top, right, bottom, matching
                            // side indices 0 to 3; the right side of one cell and the left side of
                            // the next compute the same key, as do the bottom of one row and the
                            // top of the next.
                            key = (row << 11) + (col << 1) + 1;
                            if (col == FirstColumn)
                                DrawBorderLine(BorderLayer, 0, edgeSpec, row, col, x, y, colWidth, rowHeight, true);
                            else if (!BorderSegments.Contains(key))
                                DrawBorderLine(BorderLayer, 0, innerSpec, row, col, x, y, colWidth, rowHeight, true);
                            key = (row << 11) + (col << 1);
                            if (row == FirstRow)
                                DrawBorderLine(BorderLayer, 1, edgeSpec, row, col, x, y, colWidth, rowHeight, true);
                            else if (!BorderSegments.Contains(key))
                                DrawBorderLine(BorderLayer, 1, innerSpec, row, col, x, y, colWidth, rowHeight, true);
                            key = (row << 11) + (col + 1 << 1) + 1;
                            if (col == LastColumn)
                                DrawBorderLine(BorderLayer, 2, edgeSpec, row, col, x, y, colWidth, rowHeight, true);
                            else if (!BorderSegments.Contains(key))
                                DrawBorderLine(BorderLayer, 2, innerSpec, row, col, x, y, colWidth, rowHeight, true);
                            key = (row + 1 << 11) + (col << 1);
                            if (row == LastRow)
                                DrawBorderLine(BorderLayer, 3, edgeSpec, row, col, x, y, colWidth, rowHeight, true);
                            else if (!BorderSegments.Contains(key))
                                DrawBorderLine(BorderLayer, 3, innerSpec, row, col, x, y, colWidth, rowHeight, true);
                            // x advances only inside the visible-column branch, so zero-width
                            // columns add nothing.
                            x += colWidth;
                        }
                    }
                    y += rowHeight;
                }
            }
        }

        /// <summary>
        /// Fills the cell with a two-colour gradient built by GradientBuilder from the style's
        /// foreground and background colours, gradient style and variant; the body runs only when
        /// FeatureFlags.iew(5740) returns true.
        /// </summary>
        internal void FillGradient(RectangleF bounds)
        {
            if (FeatureFlags.iew(5740))
            {
                // Both colours are forced to full opacity, ignoring any alpha in the style.
                Color foreground = Color.FromArgb(255, Cell.method_7().ForegroundColor);
                Color background = Color.FromArgb(255, Cell.method_7().BackgroundColor);
                // When InternalBackgroundColor.method_2() holds, the background side of the
                // gradient becomes white.
                if (Cell.method_7().InternalBackgroundColor.method_2())
                    background = Color.White;
                ArrayList gradientParts = GradientBuilder.Build(
                    foreground, background,
                    bounds, Cell.method_7().GetGradientStyle(),
                    Cell.method_7().GetGradientVariant());
                PageGroup context = new PageGroup();
                // With a non-zero rotation and borders collected, the gradient parts go sheared
                // into RotatedLayer, anchored at the cell's bottom edge, and get no clip;
                // otherwise they are clipped and appended to FillLayer.
                if (Rotation != 0 && hasBorders)
                {
                    foreach (PagePath part in gradientParts)
                        context.SNpN66QNT(part);
                    RotatedLayer.SNpN66QNT(ApplyShear(context, Left, Top + Height));
                    return;
                }
                // method_4 receives null when SkipClip is set and the inset cell bounds otherwise.
                if (SkipClip)
                    context.method_4(null);
                else
                    context.method_4(new ClipRegion(bounds));
                // The gradient also gets a clip path of the same bounds through SetClip, on top of
                // the method_4 region.
                context.SetClip(new PagePath(bounds));
                foreach (PagePath part in gradientParts)
                    context.SNpN66QNT(part);
                FillLayer.SNpN66QNT(context);
            }
        }

        /// <summary>
        /// Returns one SolidBrush per ARGB value from the renderer's shared table, creating and
        /// storing it on first use. The lock makes lookup and insert one step, so two painters on
        /// the same renderer asking for a new colour at once do not both create and store a brush.
        /// </summary>
        private SolidBrush GetSolidBrush(Color color)
        {
            lock (renderer.shapeLinkMap)
            {
                SolidBrush brush = (SolidBrush)renderer.shapeLinkMap[color.ToArgb()];
                if (brush == null)
                {
                    brush = new SolidBrush(color);
                    renderer.shapeLinkMap[color.ToArgb()] = brush;
                }
                return brush;
            }
        }

        /// <summary>
        /// Slants a group by the current rotation while keeping the horizontal line at height y
        /// fixed, and returns a wrapper group holding it. Rotation must be non-zero, since tan(0)
        /// would make the shear infinite; each of the three fill methods checks this before
        /// calling.
        /// </summary>
        internal PageGroup ApplyShear(PageGroup context, float x, float y)
        {
            if (context.GetTransform() == null)
                context.SetTransform(new Matrix());
            // Degrees to radians, negated. For Rotation 45 the angle is about -0.785 rad, tan is
            // -1 and shear is -1, so inside the group x' = x - y.
            float angle = (float)(-Rotation * 0.017453292519943295);
            float shear = (float)(1 / Math.Tan(angle));
            context.GetTransform().Shear(shear, 0);
            PageGroup shifted = new PageGroup();
            // The wrapper shifts by -shear * y, which cancels the shear along the line at y: a
            // point (px, y) maps to px + shear * y - shear * y = px. With shear -1 and y = 120,
            // the wrapper translates x by +120.
            shifted.SetTransform(new Matrix(1f, 0, 0, 1f, -shear * y, 0));
            shifted.SNpN66QNT(context);
            return shifted;
        }

        /// <summary>
        /// Fills the cell with its solid FillColor; the body runs only when FeatureFlags.iew(5744)
        /// returns true.
        /// </summary>
        internal void FillSolid(RectangleF bounds)
        {
            if (FeatureFlags.iew(5744))
            {
                PagePath fill = null;
                Color color = Color.FromArgb(255, FillColor);
                // Nothing is drawn for white (after alpha is forced to 255) or for an empty
                // colour, so white cells leave the page background showing.
                if (color.R == 255 && color.G == 255 && color.B == 255 || FillColor.IsEmpty)
                    return;
                // The rectangle comes from the cell fields, not from bounds, and reaches 0.15 past
                // the right and bottom edges; when clipping is on, the inset bounds trim it again.
                fill = PagePath.F1ouPwHoP(new RectangleF(Left, Top, Width + 0.15F, Height + 0.15F));
                color = Color.FromArgb(255, FillColor);
                // The brush comes from the shared table and is used by other cells of the same
                // colour, so it must not be changed or disposed here.
                fill.method_3(GetSolidBrush(color));
                PageGroup context = new PageGroup();
                context.SNpN66QNT(fill);
                // Same placement rule as the gradient: with rotation and borders, shear into
                // RotatedLayer without a clip; otherwise clip and add to FillLayer.
                if (Rotation != 0 && hasBorders)
                {
                    RotatedLayer.SNpN66QNT(ApplyShear(context, Left, Top + Height));
                    return;
                }
                if (SkipClip)
                    context.method_4(null);
                else
                    context.method_4(new ClipRegion(bounds));
                FillLayer.SNpN66QNT(context);
            }
        }

        /// <summary>
        /// Fills the cell with a hatch pattern; returns early when FeatureFlags.iew(5748) is true.
        /// HatchMapper turns the style's Pattern into a HatchStyle, and the brush draws foreground
        /// hatching over the background colour, which becomes white under the same
        /// InternalBackgroundColor rule as the gradient.
        /// </summary>
        internal void FillPattern(RectangleF bounds)
        {
            if (FeatureFlags.iew(5748)) return;
            PagePath fill = PagePath.F1ouPwHoP(bounds);
            HatchStyle hatchStyle = HatchMapper.ncvNJrB6V(Cell.method_7().Pattern);
            Color foreground = Color.FromArgb(255, Cell.method_7().ForegroundColor);
            Color background = Color.FromArgb(255, Cell.method_7().BackgroundColor);
            if (Cell.method_7().InternalBackgroundColor.method_2())
                background = Color.White;
            // A new HatchBrush is made on every call rather than taken from the shared table.
            Brush brush = new HatchBrush(hatchStyle, foreground, background);
            fill.method_3(brush);
            PageGroup context = new PageGroup();
            context.SNpN66QNT(fill);
            if (Rotation != 0 && hasBorders)
            {
                RotatedLayer.SNpN66QNT(ApplyShear(context, Left, Top + Height));
                return;
            }
            if (SkipClip)
                context.method_4(null);
            else
                context.method_4(new ClipRegion(bounds));
            FillLayer.SNpN66QNT(context);
        }

        /// <summary>
        /// Chooses one background fill for the current cell: gradient first, then any pattern other
        /// than None and Solid, and a solid fill for everything else. Monochrome output draws no
        /// background.
        /// </summary>
        internal void DrawBackground()
        {
            if (IsMonochrome) return;
            // Inset by 0.3 on every side: a cell at Left 10 with Width 50 gives bounds starting at
            // 10.3 with width 49.4, so clipped fills stop 0.3 short of each cell edge.
            RectangleF bounds = new RectangleF(Left + 0.3f, Top + 0.3f, Width - 0.6f, Height - 0.6f);
            if (Cell.method_7().IsGradient)
            {
                FillGradient(bounds);
                return;
            }
            if (Cell.method_7().Pattern != BackgroundType.None
                && Cell.method_7().Pattern != BackgroundType.Solid)
            {
                FillPattern(bounds);
                return;
            }
            FillSolid(bounds);
        }

        /// <summary>
        /// Replaces the foreground group with a new empty one; text and links added afterwards go
        /// into the new group.
        /// </summary>
        internal void ResetForegroundLayer()
        {
            ForegroundLayer = new PageGroup();
        }

        /// <summary>
        /// Replaces the fill group with a new empty one for the next batch of backgrounds and
        /// drawings.
        /// </summary>
        internal void ResetFillLayer()
        {
            FillLayer = new PageGroup();
        }

        /// <summary>
        /// Starts a new border pass: new straight and rotated border groups and an empty edge map,
        /// so keys from the previous pass no longer block segments or gridlines.
        /// </summary>
        internal void ResetBorderLayer()
        {
            BorderLayer = new PageGroup();
            RotatedLayer = new PageGroup();
            BorderSegments = new Hashtable();
        }

        /// <summary>
        /// Emits all borders of the current pass into Output. Gridlines go into BorderLayer first,
        /// only if the page setup prints them, so they consult the edge map before it is cleared;
        /// then come the rotated borders, then every deferred segment that is neither null nor the
        /// sentinel. Gridline suppression and segment output see only edges registered before this
        /// call.
        /// </summary>
        internal void FlushBorders(float left, float top)
        {
            if (FeatureFlags.iew(5752)) return;
            if (Sheet.GetPageSetup().PrintGridlines)
                DrawGridlines(left, top);
            BorderLayer.SNpN66QNT(RotatedLayer);
            // Hashtable enumeration order is unspecified, so overlapping segments are emitted in
            // no particular order.
            foreach (object key in BorderSegments.Keys)
            {
                DiagramElement segment = (DiagramElement)BorderSegments[key];
                if (segment != null && (object)segment != suppressedSegment)
                    BorderLayer.SNpN66QNT(segment);
            }
            // Clearing hasBorders here means fills and text of later cells use the unbordered
            // placement until specs are collected again.
            hasBorders = false;
            Output.SNpN66QNT(BorderLayer);
            // The map is emptied but BorderLayer is kept as the same object; ResetBorderLayer is
            // what replaces the groups.
            BorderSegments.Clear();
        }

        /// <summary>
        /// Appends the fill group to Output; the call order of the Flush methods sets the order of
        /// layers in Output.
        /// </summary>
        internal void FlushFillLayer()
        {
            Output.SNpN66QNT(FillLayer);
        }

        /// <summary>
        /// Appends the text and link group to Output.
        /// </summary>
        internal void FlushForegroundLayer()
        {
            Output.SNpN66QNT(ForegroundLayer);
        }

        /// <summary>
        /// Records the borders of the current cell, which may span several rows and columns, into
        /// BorderSpecs and BorderSegments; nothing is drawn until FlushBorders, except when
        /// DrawBorderSpecs takes the slanted path. Returns early when FeatureFlags.iew(5756) is
        /// true.
        /// </summary>
        internal void DrawBorders()
        {
            if (FeatureFlags.iew(5756)) return;
            new UsageTracker();
            // When either vYaKx6DxH or NMOjafIOR has a line style, the style's two diagonal
            // borders are collected and drawn once across the whole cell rectangle, before the
            // per-position loop rebuilds BorderSpecs.
            if (Cell.vYaKx6DxH != null
                && Cell.vYaKx6DxH.LineStyle != CellBorderType.None
                || Cell.NMOjafIOR != null
                && Cell.NMOjafIOR.LineStyle != CellBorderType.None)
            {
                CollectDiagonalBorders(Cell.method_7().Borders);
                DrawBorderSpecs(BorderSpecs, Cell.method_23(), Cell.method_24(), Left, Top, Width, Height);
            }
            int startColumn;
            // When rxg2PTLBK is negative the span is taken to end at method_24() rather than start
            // there, clamped at column 0. With method_24() = 10 and method_27() = 3 it starts at
            // 8; with method_24() = 1 it would be -1 and becomes 0.
            if (Cell.rxg2PTLBK < 0)
            {
                startColumn = Cell.method_24() - (Cell.method_27() - 1);
                if (startColumn < 0) startColumn = 0;
            }
            else
                startColumn = Cell.method_24();
            BorderCollection borders = new BorderCollection(new Style(Sheet.GetWorksheets()));
            int hiddenColumns = 0;
            int hiddenRows = 0;
            int key = 0;
            float y = Top;
            // Walks method_25() rows from method_23(); each zero-height row raises the bound by
            // one, so hidden rows do not count toward the span. A 2-row span starting at row 4
            // with row 5 hidden walks rows 4, 5 and 6.
            for (int row = Cell.method_23();
                 row < Cell.method_23() + Cell.method_25() + hiddenRows;
                 row++)
            {
                // Unlike DrawGridlines, the height here comes from GetRowHeightInch times 72.
                float rowHeight = (float)(Sheet.GetRowHeightInch(row) * ScaleFactors[1] * 72);
                if (rowHeight == 0)
                    hiddenRows++;
                // hiddenColumns restarts for each row, so every row extends its own column range.
                hiddenColumns = 0;
                float x = Left;
                for (int col = startColumn;
                     col < startColumn + Cell.method_27() + hiddenColumns;
                     col++)
                {
                    // The loop stops past column index 16383 even when hidden columns raised the
                    // bound beyond it.
                    if (col > 16383) //Excel列数
                    {
                        break;
                    }
                    float colWidth = (float)(Sheet.GetColumnWidthInch(col) * ScaleFactors[0] * 72);
                    if (colWidth == 0)
                        hiddenColumns++;
                    // Every position starts from an empty BorderCollection filled with the sheet's
                    // own style borders for that row and column.
                    Style cellStyle = Sheet.GetCellStyle(row, col);
                    borders = new BorderCollection(new Style(Sheet.GetWorksheets()));
                    if (cellStyle != null)
                        borders.CopyFrom(cellStyle.Borders);
                    // For a single cell, or when G0OoOmE8v() holds, each side that the painter's
                    // style sets overrides the sheet style's side; sides whose style is None leave
                    // the sheet's value in place.
                    if (Cell.method_7() != null && Cell.method_7().Borders != null)
                        if (Cell.method_27() == 1 && Cell.method_25() == 1 || Cell.G0OoOmE8v())
                        {
                            if (Cell.method_7().Borders[BorderType.LeftBorder].LineStyle != CellBorderType.None)
                            {
                                borders[BorderType.LeftBorder].LineStyle = Cell.method_7().Borders[BorderType.LeftBorder].LineStyle;
                                borders[BorderType.LeftBorder].Color = Cell.method_7().Borders[BorderType.LeftBorder].Color;
                            }
                            if (Cell.method_7().Borders[BorderType.TopBorder].LineStyle != CellBorderType.None)
                            {
                                borders[BorderType.TopBorder].LineStyle = Cell.method_7().Borders[BorderType.TopBorder].LineStyle;
                                borders[BorderType.TopBorder].Color = Cell.method_7().Borders[BorderType.TopBorder].Color;
                            }
                            if (Cell.method_7().Borders[BorderType.RightBorder].LineStyle != CellBorderType.None)
                            {
                                borders[BorderType.RightBorder].LineStyle = Cell.method_7().Borders[BorderType.RightBorder].LineStyle;
                                borders[BorderType.RightBorder].Color = Cell.method_7().Borders[BorderType.RightBorder].Color;
                            }
                            if (Cell.method_7().Borders[BorderType.BottomBorder].LineStyle != CellBorderType.None)
                            {
                                borders[BorderType.BottomBorder].LineStyle = Cell.method_7().Borders[BorderType.BottomBorder].LineStyle;
                                borders[BorderType.BottomBorder].Color = Cell.method_7().Borders[BorderType.BottomBorder].Color;
                            }
                        }
                    // Inside a horizontal span, the vertical edges between columns are claimed
                    // with the sentinel unless a segment is already there, and their line style is
                    // cleared, so neither a border nor a gridline appears inside the merged area.
                    // The last-column test uses the current hiddenColumns, so hidden columns seen
                    // so far move the last column.
                    if (Cell.method_27() > 1)
                    {
                        if (col != startColumn)
                        {
                            key = (row << 11) + (col << 1) + 1;
                            if (!BorderSegments.Contains(key))
                                BorderSegments[key] = suppressedSegment;
                            borders[BorderType.LeftBorder].LineStyle = CellBorderType.None;
                        }
                        if (col != startColumn + Cell.method_27() - 1 + hiddenColumns)
                        {
                            key = (row << 11) + (col + 1 << 1) + 1;
                            if (!BorderSegments.Contains(key))
                                BorderSegments[key] = suppressedSegment;
                            borders[BorderType.RightBorder].LineStyle = CellBorderType.None;
                        }
                    }
                    // Same rule for the horizontal edges between rows of a vertical span.
                    if (Cell.method_25() > 1)
                    {
                        if (row != Cell.method_23())
                        {
                            key = (row << 11) + (col << 1);
                            if (!BorderSegments.Contains(key))
                                BorderSegments[key] = suppressedSegment;
                            borders[BorderType.TopBorder].LineStyle = CellBorderType.None;
                        }
                        if (row != Cell.method_23() + Cell.method_25() - 1 + hiddenRows)
                        {
                            key = (row + 1 << 11) + (col << 1);
                            if (!BorderSegments.Contains(key))
                                BorderSegments[key] = suppressedSegment;
                            borders[BorderType.BottomBorder].LineStyle = CellBorderType.None;
                        }
                    }
                    // Builds BorderSpecs from the adjusted sides and registers them for this row
                    // and column.
                    CollectEdgeBorders(borders);
                    DrawBorderSpecs(BorderSpecs, row, col, x, y, colWidth, rowHeight);
                    x += colWidth;
                }
                y += rowHeight;
                // A single-row cell stops after its first row, even if that row had zero height.
                if (Cell.method_25() == 1)
                    return;
            }
        }

        /// <summary>
        /// Turns one Border into a spec and stores it in BorderSpecs at slot index; runs only when
        /// FeatureFlags.iew(5760) returns true. The width starts at 1 and is scaled by line style:
        /// 0.5 for Thin, Dashed, Dotted, Hair, DashDot and DashDotDot, 2 for Thick, 0.667 for
        /// Double, 1 for any other style; then it is multiplied by ScaleFactors[0]. Thick with
        /// ScaleFactors[0] = 1.5 gives 3.
        /// </summary>
        private void AddBorderSpec(Border border, int index)
        {
            if (FeatureFlags.iew(5760))
            {
                float widthFactor = 1F;
                switch (border.LineStyle)
                {
                    case CellBorderType.Thin:
                        widthFactor *= 0.5F;
                        break;
                    case CellBorderType.Dashed:
                        widthFactor *= 0.5F;
                        break;
                    case CellBorderType.Dotted:
                        widthFactor *= 0.5F;
                        break;
                    case CellBorderType.Thick:
                        widthFactor *= 2F;
                        break;
                    case CellBorderType.Double:
                        widthFactor *= 0.667F;
                        break;
                    case CellBorderType.Hair:
                        widthFactor *= 0.5F;
                        break;
                    case CellBorderType.DashDot:
                        widthFactor *= 0.5F;
                        break;
                    case CellBorderType.DashDotDot:
                        widthFactor *= 0.5F;
                        break;
                    case CellBorderType.MediumDashDotDot:
                        break;
                    case CellBorderType.SlantedDashDot:
                        break;
                }
                int slot = index;
                ArrayList spec = new ArrayList(3);
                spec.Add((float)(widthFactor * ScaleFactors[0]));
                // Colour alpha is forced to 255.
                Color color = Color.FromArgb(255, border.Color);
                spec.Add(color);
                spec.Add(border.LineStyle);
                BorderSpecs[slot] = spec;
            }
        }

        /// <summary>
        /// Fills BorderSpecs slots 0 to 3 from the left, top, right and bottom borders whose style
        /// is not None, setting hasBorders for each. When FeatureFlags.iew(5764) is true the list
        /// is not recreated and the bottom border is written without a style check, so slots from
        /// the previous call stay in place.
        /// </summary>
        private ArrayList CollectEdgeBorders(BorderCollection borders)
        {
            bool skipReset = FeatureFlags.iew(5764);
            if (!skipReset)
            {
                // Six null slots are needed because AddBorderSpec writes by index and
                // DrawBorderSpecs walks all six positions.
                BorderSpecs = new ArrayList(6);
                for (int i = 0; i < 6; i++)
                    BorderSpecs.Add(null);
                if (borders[BorderType.TopBorder].LineStyle != CellBorderType.None)
                {
                    hasBorders = true;
                    AddBorderSpec(borders[BorderType.TopBorder], 1);
                }
            }
            if (skipReset || borders[BorderType.BottomBorder].LineStyle != CellBorderType.None)
            {
                hasBorders = true;
                AddBorderSpec(borders[BorderType.BottomBorder], 3);
            }
            if (borders[BorderType.LeftBorder].LineStyle != CellBorderType.None)
            {
                hasBorders = true;
                AddBorderSpec(borders[BorderType.LeftBorder], 0);
            }
            if (borders[BorderType.RightBorder].LineStyle != CellBorderType.None)
            {
                hasBorders = true;
                AddBorderSpec(borders[BorderType.RightBorder], 2);
            }
            return BorderSpecs;
        }

        /// <summary>
        /// Starts a new six-slot BorderSpecs holding only diagonal slots 4 and 5, so
        /// DrawBorderSpecs draws nothing else for it.
        /// </summary>
        private ArrayList CollectDiagonalBorders(BorderCollection borders)
        {
            BorderSpecs = new ArrayList(6);
            for (int i = 0; i < 6; i++)
                BorderSpecs.Add(null);
            if (borders[BorderType.DiagonalUp].LineStyle != CellBorderType.None)
            {
                hasBorders = true;
                AddBorderSpec(borders[BorderType.DiagonalUp], 4);
            }
            if (borders[BorderType.DiagonalDown].LineStyle != CellBorderType.None)
            {
                hasBorders = true;
                AddBorderSpec(borders[BorderType.DiagonalDown], 5);
            }
            return BorderSpecs;
        }

        /// <summary>
        /// Builds the line for one side of a cell from a spec and either draws it now or defers it.
        /// With immediate true the line goes straight into target and the edge key gets the
        /// sentinel, so FlushBorders does not emit it again; with immediate false the line is
        /// stored in BorderSegments and target is not used. Runs only when FeatureFlags.iew(5768)
        /// returns true; a null spec draws nothing.
        /// </summary>
        private void DrawBorderLine(
            PageGroup target, int index, ArrayList spec,
            int row, int col, float x, float y, float w, float h,
            bool immediate)
        {
            if (FeatureFlags.iew(5768))
            {
                if (spec == null)
                    return;
                Color color = (Color)spec[1];
                float lineWidth = (float)spec[0];
                if (IsMonochrome)
                    color = Color.Black;
                // Monochrome output draws every border in black; the miter limit of 1 bounds how
                // far joins of thick lines extend.
                PenDescriptor pen = new PenDescriptor(color, lineWidth);
                pen.MiterLimit = 1;
                // Pattern lengths are multiples of the line width: with width 0.5 a dash is 2.5,
                // and a dot and a gap are each 1.
                float dash = lineWidth * 5;
                float dot = lineWidth * 2;
                float gap = lineWidth * 2;
                switch ((CellBorderType)spec[2])
                {
                    case CellBorderType.Dashed:
                        pen.DashStyle = DashStyle.Custom;
                        pen.DashPattern = new[] { dash, gap };
                        // The offset ties the pattern phase to x modulo the cycle length; for x =
                        // 10 and a cycle of 3.5 the offset is 3.
                        pen.DashOffset = x % (dash + gap);
                        pen.SetCaps(LineCap.Square, LineCap.Square, DashCap.Flat);
                        break;
                    case CellBorderType.Dotted:
                        pen.DashStyle = DashStyle.Solid;
                        pen.DashStyle = DashStyle.Custom;
                        pen.DashPattern = new[] { dot, gap };
                        pen.DashOffset = x % (dash + gap);
                        break;
                    case CellBorderType.Thin:
                    case CellBorderType.Medium:
                    case CellBorderType.Thick:
                        pen.DashStyle = DashStyle.Solid;
                        pen.SetCaps(LineCap.Flat, LineCap.Flat, DashCap.Flat);
                        break;
                    case CellBorderType.Double:
                        pen.DashStyle = DashStyle.Solid;
                        pen.SetCaps(LineCap.Flat, LineCap.Flat, DashCap.Flat);
                        break;
                    case CellBorderType.Hair:
                        pen.DashStyle = DashStyle.Custom;
                        pen.DashPattern = new[] { dot, gap };
                        pen.DashOffset = x % (dot + gap);
                        break;
                    case CellBorderType.MediumDashed:
                        pen.DashStyle = DashStyle.Custom;
                        pen.DashPattern = new[] { dash, gap };
                        pen.DashOffset = x % (dash + gap);
                        pen.SetCaps(LineCap.Square, LineCap.Square, DashCap.Flat);
                        break;
                    case CellBorderType.DashDot:
                        pen.DashStyle = DashStyle.Custom;
                        pen.DashPattern = new[] { dash, gap, dot, gap };
                        break;
                    case CellBorderType.MediumDashDot:
                        pen.DashStyle = DashStyle.Custom;
                        pen.DashPattern = new[] { dash, gap, dot, gap };
                        pen.DashOffset = x % (dash + gap + dot + gap);
                        pen.SetCaps(LineCap.Square, LineCap.Square, DashCap.Flat);
                        break;
                    case CellBorderType.DashDotDot:
                        pen.DashStyle = DashStyle.Custom;
                        pen.DashPattern = new[] { dash, gap, dot, gap, dot, gap };
                        pen.DashOffset = x % (dash + gap + dot + gap + dot + gap);
                        break;
                    case CellBorderType.MediumDashDotDot:
                        pen.DashStyle = DashStyle.Custom;
                        pen.DashPattern = new[] { dash, gap, dot, gap, dot, gap };
                        pen.DashOffset = x % (dash + gap + dot + gap + dot + gap);
                        pen.SetCaps(LineCap.Square, LineCap.Square, DashCap.Flat);
                        break;
                    case CellBorderType.SlantedDashDot:
                        pen.DashStyle = DashStyle.Custom;
                        pen.DashPattern = new[] { dash, gap, dot, gap };
                        pen.DashOffset = x % (dash + gap + dot + gap);
                        pen.SetCaps(LineCap.Square, LineCap.Square, DashCap.Flat);
                        break;
                }
                // Double lines are offset by one line width on each side of the edge.
                float strokeOffset = lineWidth;
                int key = 0;
                float middleEndA, middleEndB, middleStartA, middleStartB,
                    firstEnd, lineEnd, lineStart, firstStart, secondEnd, secondStart;
                PagePath innerLine, outerLine, gapLine;
                PageGroup doubleLine;
                int edgeColumn, edgeRow;
                PenDescriptor gapPen;
                // A double border is three strokes in one group: two lines in the border pen, one
                // line width either side of the edge, and a white line of the same width on the
                // edge itself between them. The ends of each stroke are pulled in by distances
                // from BorderMeasure, scaled by ScaleFactors[1] for vertical sides and
                // ScaleFactors[0] for horizontal ones.
                if ((CellBorderType)spec[2] == CellBorderType.Double)
                {
                    float noInset = 0;
                    middleEndA = noInset;
                    middleEndB = noInset;
                    middleStartA = noInset;
                    middleStartB = noInset;
                    firstEnd = noInset;
                    lineEnd = noInset;
                    lineStart = noInset;
                    firstStart = noInset;
                    secondEnd = noInset;
                    secondStart = noInset;
                    innerLine = new PagePath();
                    outerLine = new PagePath();
                    gapLine = new PagePath();
                    doubleLine = new PageGroup();
                    strokeOffset = lineWidth;
                    switch (index)
                    {
                        case 0:
                            key = (row << 11) + (col << 1) + 1;
                            // A deferred double line claims the key only if it is free, so the
                            // first border registered for a shared edge wins; a direct draw always
                            // overwrites with the sentinel.
                            if (immediate)
                                BorderSegments[key] = suppressedSegment;
                            else if (!BorderSegments.Contains(key))
                                BorderSegments[key] = doubleLine;
                            // The end insets for the left side compare this cell with its left
                            // neighbour at col - 1; middleStartA and middleEndA also consult the
                            // cell above and the row just below the vertical span.
                            firstStart = BorderMeasure.AsyuylQO8(Sheet, row, col, row, col - 1, BorderType.TopBorder) * (float)ScaleFactors[1];
                            firstEnd = BorderMeasure.AsyuylQO8(Sheet, row, col, row, col - 1, BorderType.BottomBorder) * (float)ScaleFactors[1];
                            secondStart = BorderMeasure.u0imgeo8l(Sheet, row, col, row, col - 1, BorderType.TopBorder) * (float)ScaleFactors[1];
                            secondEnd = BorderMeasure.u0imgeo8l(Sheet, row, col, row, col - 1, BorderType.BottomBorder) * (float)ScaleFactors[1];
                            middleStartA = BorderMeasure.eus(Sheet, row, col, row, col - 1, BorderType.TopBorder,
                                row - 1, col, BorderType.LeftBorder) * (float)ScaleFactors[1];
                            middleEndA = BorderMeasure.eus(Sheet, row, col, row, col - 1, BorderType.BottomBorder,
                                row + Cell.method_25(), col, BorderType.LeftBorder) * (float)ScaleFactors[1];
                            // The stroke left of the edge uses the u0imgeo8l insets and the stroke
                            // right of it the AsyuylQO8 insets.
                            innerLine = PagePath.fTCF23FIH(
                                new PointF(x - strokeOffset, y + secondStart),
                                new PointF(x - strokeOffset, y + h - secondEnd));
                            outerLine = PagePath.fTCF23FIH(
                                new PointF(x + strokeOffset, y + firstStart),
                                new PointF(x + strokeOffset, y + h - firstEnd));
                            gapLine = PagePath.fTCF23FIH(
                                new PointF(x, y + middleStartA),
                                new PointF(x, y + h - middleEndA));
                            break;
                        case 1:
                            key = (row << 11) + (col << 1);
                            if (immediate)
                                BorderSegments[key] = suppressedSegment;
                            else if (!BorderSegments.Contains(key))
                                BorderSegments[key] = doubleLine;
                            firstStart = BorderMeasure.AsyuylQO8(Sheet, row, col, row - 1, col, BorderType.LeftBorder) * (float)ScaleFactors[0];
                            firstEnd = BorderMeasure.AsyuylQO8(Sheet, row, col, row - 1, col, BorderType.RightBorder) * (float)ScaleFactors[0];
                            secondStart = BorderMeasure.u0imgeo8l(Sheet, row, col, row - 1, col, BorderType.LeftBorder) * (float)ScaleFactors[0];
                            secondEnd = BorderMeasure.u0imgeo8l(Sheet, row, col, row - 1, col, BorderType.RightBorder) * (float)ScaleFactors[0];
                            middleStartB = BorderMeasure.eus(Sheet, row, col, row - 1, col, BorderType.LeftBorder,
                                row, col - 1, BorderType.TopBorder) * (float)ScaleFactors[0];
                            middleEndB = BorderMeasure.eus(Sheet, row, col, row - 1, col, BorderType.RightBorder,
                                row, col + Cell.method_27(), BorderType.TopBorder) * (float)ScaleFactors[0];
                            innerLine = PagePath.fTCF23FIH(
                                new PointF(x + firstStart, y + strokeOffset),
                                new PointF(x + w - firstEnd, y + strokeOffset));
                            outerLine = PagePath.fTCF23FIH(
                                new PointF(x + secondStart, y - strokeOffset),
                                new PointF(x + w - secondEnd, y - strokeOffset));
                            gapLine = PagePath.fTCF23FIH(
                                new PointF(x + middleStartB, y),
                                new PointF(x + w - middleEndB, y));
                            break;
                        case 2:
                            key = (row << 11) + (col + 1 << 1) + 1;
                            if (immediate)
                                BorderSegments[key] = suppressedSegment;
                            else if (!BorderSegments.Contains(key))
                                BorderSegments[key] = doubleLine;
                            // Right and bottom sides are measured at the far corner of the span:
                            // with col 4 and method_27() = 3 the edge column is 6, while a
                            // single-column cell keeps col.
                            edgeColumn = Cell.method_27() == 1 ? col : col + Cell.method_27() - 1;
                            edgeRow = Cell.method_25() == 1 ? row : row + Cell.method_25() - 1;
                            firstStart = BorderMeasure.AsyuylQO8(Sheet, edgeRow, edgeColumn, edgeRow, edgeColumn + 1, BorderType.TopBorder) * (float)ScaleFactors[1];
                            firstEnd = BorderMeasure.AsyuylQO8(Sheet, edgeRow, edgeColumn, edgeRow, edgeColumn + 1, BorderType.BottomBorder) * (float)ScaleFactors[1];
                            secondStart = BorderMeasure.u0imgeo8l(Sheet, edgeRow, edgeColumn, edgeRow, edgeColumn + 1, BorderType.TopBorder) * (float)ScaleFactors[1];
                            secondEnd = BorderMeasure.u0imgeo8l(Sheet, edgeRow, edgeColumn, edgeRow, edgeColumn + 1, BorderType.BottomBorder) * (float)ScaleFactors[1];
                            middleStartA = BorderMeasure.eus(Sheet, edgeRow, edgeColumn, edgeRow, edgeColumn + 1, BorderType.TopBorder,
                                edgeRow - 1, edgeColumn, BorderType.RightBorder) * (float)ScaleFactors[1];
                            middleEndA = BorderMeasure.eus(Sheet, edgeRow, edgeColumn, edgeRow, edgeColumn + 1, BorderType.BottomBorder,
                                edgeRow + 1, edgeColumn, BorderType.RightBorder) * (float)ScaleFactors[1];
                            innerLine = PagePath.fTCF23FIH(
                                new PointF(x - strokeOffset + w, y + secondStart),
                                new PointF(x - strokeOffset + w, y + h - secondEnd));
                            outerLine = PagePath.fTCF23FIH(
                                new PointF(x + strokeOffset + w, y + firstStart),
                                new PointF(x + strokeOffset + w, y + h - firstEnd));
                            gapLine = PagePath.fTCF23FIH(
                                new PointF(x + w, y + middleStartA),
                                new PointF(x + w, y + h - middleEndA));
                            break;
                        case 3:
                            key = (row + 1 << 11) + (col << 1);
                            if (immediate)
                                BorderSegments[key] = suppressedSegment;
                            else if (!BorderSegments.Contains(key))
                                BorderSegments[key] = doubleLine;
                            edgeColumn = Cell.method_27() == 1 ? col : col + Cell.method_27() - 1;
                            edgeRow = Cell.method_25() == 1 ? row : row + Cell.method_25() - 1;
                            firstStart = BorderMeasure.AsyuylQO8(Sheet, edgeRow, edgeColumn, edgeRow + 1, edgeColumn, BorderType.LeftBorder) * (float)ScaleFactors[0];
                            firstEnd = BorderMeasure.AsyuylQO8(Sheet, edgeRow, edgeColumn, edgeRow + 1, edgeColumn, BorderType.RightBorder) * (float)ScaleFactors[0];
                            secondStart = BorderMeasure.u0imgeo8l(Sheet, edgeRow, edgeColumn, edgeRow + 1, edgeColumn, BorderType.LeftBorder) * (float)ScaleFactors[0];
                            secondEnd = BorderMeasure.u0imgeo8l(Sheet, edgeRow, edgeColumn, edgeRow + 1, edgeColumn, BorderType.RightBorder) * (float)ScaleFactors[0];
                            middleStartB = BorderMeasure.eus(Sheet, edgeRow, edgeColumn, edgeRow + 1, edgeColumn, BorderType.LeftBorder,
                                edgeRow, edgeColumn - 1, BorderType.BottomBorder) * (float)ScaleFactors[0];
                            middleEndB = BorderMeasure.eus(Sheet, edgeRow, edgeColumn, edgeRow + 1, edgeColumn, BorderType.RightBorder,
                                edgeRow, edgeColumn + Cell.method_27(), BorderType.BottomBorder) * (float)ScaleFactors[0];
                            innerLine = PagePath.fTCF23FIH(
                                new PointF(x + firstStart, y + h - strokeOffset),
                                new PointF(x + w - firstEnd, y + h - strokeOffset));
                            outerLine = PagePath.fTCF23FIH(
                                new PointF(x + secondStart, y + h + strokeOffset),
                                new PointF(x + w - secondEnd, y + h + strokeOffset));
                            gapLine = PagePath.fTCF23FIH(
                                new PointF(x + middleStartB, y + h),
                                new PointF(x + w - middleEndB, y + h));
                            break;
                    }
                    // Both outer strokes share the border pen; the middle stroke uses its own
                    // white pen with flat caps.
                    innerLine.dkI98XJLd = pen;
                    outerLine.dkI98XJLd = pen;
                    gapPen = new PenDescriptor(Color.White, lineWidth);
                    gapPen.SetCaps(LineCap.Flat, LineCap.Flat, DashCap.Flat);
                    gapLine.dkI98XJLd = gapPen;
                    doubleLine.SNpN66QNT(innerLine);
                    doubleLine.SNpN66QNT(outerLine);
                    doubleLine.SNpN66QNT(gapLine);
                    // A deferred double line is already in BorderSegments, or was dropped because
                    // the key was taken, and FlushBorders adds it to BorderLayer.
                    if (!immediate) return;
                    target.SNpN66QNT(doubleLine);
                    return;
                }
                // Single lines run the full length of the side, as all insets stay zero; the
                // coordinate on the edge's own axis is rounded to 3 decimals.
                LineConnector connector = null;
                float zero = 0;
                firstEnd = zero;
                lineEnd = zero;
                lineStart = zero;
                firstStart = zero;
                secondEnd = zero;
                secondStart = zero;
                switch (index)
                {
                    case 0:
                        key = (row << 11) + (col << 1) + 1;
                        connector = new LineConnector(
                            new PointF((float)Math.Round(x, 3), y + firstStart),
                            new PointF((float)Math.Round(x, 3), y + h - firstEnd));
                        // On a left side a deferred line also replaces an existing entry when the
                        // worksheet displays right to left, so the later cell's left border wins
                        // there; the other sides keep the first entry.
                        if (immediate)
                            BorderSegments[key] = suppressedSegment;
                        else if (!BorderSegments.Contains(key) || Sheet.GetWorksheet().DisplayRightToLeft)
                            BorderSegments[key] = connector;
                        break;
                    case 1:
                        key = (row << 11) + (col << 1);
                        connector = new LineConnector(
                            new PointF(x + lineStart, (float)Math.Round(y, 3)),
                            new PointF(x + w - lineEnd, (float)Math.Round(y, 3)));
                        if (immediate)
                            BorderSegments[key] = suppressedSegment;
                        else if (!BorderSegments.Contains(key))
                            BorderSegments[key] = connector;
                        break;
                    case 2:
                        key = (row << 11) + (col + 1 << 1) + 1;
                        connector = new LineConnector(
                            new PointF((float)Math.Round(x + w, 3), y + firstStart),
                            new PointF((float)Math.Round(x + w, 3), y + h - firstEnd));
                        if (immediate)
                            BorderSegments[key] = suppressedSegment;
                        else if (!BorderSegments.Contains(key))
                            BorderSegments[key] = connector;
                        break;
                    case 3:
                        key = (row + 1 << 11) + (col << 1);
                        connector = new LineConnector(
                            new PointF(x + lineStart, (float)Math.Round(y + h, 3)),
                            new PointF(x + w - lineEnd, (float)Math.Round(y + h, 3)));
                        if (immediate)
                            BorderSegments[key] = suppressedSegment;
                        else if (!BorderSegments.Contains(key))
                            BorderSegments[key] = connector;
                        break;
                    case 4:
                        // Diagonal keys are negative, so they stay apart from the non-negative
                        // edge keys, and a deferred diagonal always overwrites; the up and down
                        // diagonals of one cell differ by 1. Side 4 runs from bottom-left to
                        // top-right, side 5 from top-left to bottom-right.
                        key = -((row + 1 << 11) + (col << 1));
                        connector = new LineConnector(new PointF(x, y + h), new PointF(x + w, y));
                        if (immediate)
                            BorderSegments[key] = suppressedSegment;
                        else
                            BorderSegments[key] = connector;
                        break;
                    case 5:
                        key = -((row + 1 << 11) + (col << 1) + 1);
                        connector = new LineConnector(new PointF(x, y), new PointF(x + w, y + h));
                        if (immediate)
                            BorderSegments[key] = suppressedSegment;
                        else
                            BorderSegments[key] = connector;
                        break;
                }
                // The pen is attached in both modes, so a deferred connector carries its style
                // into FlushBorders.
                if (connector != null)
                {
                    connector.T6luatGVD = pen;
                    if (immediate)
                        target.SNpN66QNT(connector);
                }
            }
        }

        /// <summary>
        /// Sends each of the six BorderSpecs slots to DrawBorderLine with its slot number as the
        /// side index; returns early when FeatureFlags.iew(5772) is true.
        /// </summary>
        private void DrawBorderSpecs(
            ArrayList specs,
            int row, int col, float x, float y, float w, float h)
        {
            if (FeatureFlags.iew(5772)) return;
            int index = -1;
            // A cell with a slanted rotation and a non-empty method_36() collection has its
            // borders drawn at once as a parallelogram in RotatedLayer; other cells register
            // theirs in BorderSegments for FlushBorders.
            if (specs != null)
                if (Rotation != 0
                    && Rotation != 90
                    && Rotation != -90
                    && Cell.method_36() != null
                    && Cell.method_36().Count != 0)
                {
                    PageGroup sheared = new PageGroup();
                    float angle = (float)(-Rotation * 0.017453292519943295);
                    float shear = (float)(1 / Math.Tan(angle));
                    sheared.SetTransform(new Matrix());
                    sheared.GetTransform().Shear(shear, 0);
                    foreach (ArrayList spec in specs)
                    {
                        index++;
                        // Lines are drawn at origin 0,0 inside the sheared group and the wrapper
                        // places them; immediate mode also claims their edge keys with the
                        // sentinel, so they are not emitted a second time.
                        DrawBorderLine(sheared, index, spec, row, col, 0, 0, w, h, true);
                    }
                    PageGroup placed = new PageGroup();
                    placed.SNpN66QNT(sheared);
                    // For Rotation 45 and h = 20, the shear maps (0, 20) to (-20, 20) and leaves
                    // (0, 0) in place; the wrapper then adds x + 20 / tan(45°) = x + 20, so the
                    // bottom-left corner lands at (x, y + 20) and the top-left at (x + 20, y).
                    placed.SetTransform(new Matrix(1f, 0, 0, 1f,
                        x + h / (float)Math.Tan(Rotation / 180f * Math.PI),
                        y));
                    RotatedLayer.SNpN66QNT(placed);
                }
                else
                {
                    // BorderLayer is passed but not drawn into here, because immediate is false.
                    foreach (ArrayList spec in specs)
                    {
                        index++;
                        DrawBorderLine(BorderLayer, index, spec, row, col, x, y, w, h, false);
                    }
                }
        }

        /// <summary>
        /// Places the measured text block inside the cell and stores it in TextBounds; runs only
        /// when FeatureFlags.iew(5776) returns true. It reads the laid-out height and width from
        /// textLayout, so DrawText must create the layout first.
        /// </summary>
        private void LayoutTextBounds()
        {
            if (FeatureFlags.iew(5776))
            {
                float textHeight = 0;
                float textWidth = 0;
                float textLeft = 0;
                float textTop = 0;
                TextScale = 1;
                textHeight = textLayout.bjc;
                textWidth = textLayout.tXALpsZQr;
                // Shrink-to-fit applies only when the text is wider or taller than the cell. A 50
                // by 15 cell with text 96 by 12 gives min(48 / 96, 15 / 12) = 0.5, leaving text 48
                // by 6.
                if (Cell.method_7().ShrinkToFit)
                    if (textWidth > Width || textHeight > Height)
                    {
                        TextScale = ComputeShrinkScale(Width, Height, textWidth, textHeight);
                        textWidth *= TextScale;
                        textHeight *= TextScale;
                    }
                // Text at least as tall as the cell is pinned to the top; otherwise Top and Bottom
                // keep a 1-unit margin and every other vertical alignment centres.
                if (Height <= textHeight)
                    textTop = Top;
                else
                {
                    switch (VerticalAlignment)
                    {
                        case TextAlignmentType.Top:
                            textTop = Top + 1;
                            break;
                        case TextAlignmentType.Bottom:
                            textTop = Top + Height - textHeight - 1;
                            break;
                        default:
                            textTop = Top + (Height - textHeight) * 0.5F;
                            break;
                    }
                }
                // General horizontal alignment is replaced by method_15()'s value, and the field
                // keeps the replacement for the later positioning and overflow steps.
                if (HorizontalAlignment == TextAlignmentType.General)
                    HorizontalAlignment = Cell.method_15();
                // Rotated centred text wider than the cell is left-aligned with a 1-unit margin
                // instead of being centred; unrotated centred text may start left of the cell, and
                // ComputeOverflow later widens the clip for it.
                if (Width < textWidth
                    && (HorizontalAlignment == TextAlignmentType.Center
                        || HorizontalAlignment == TextAlignmentType.CenterAcross)
                    && Rotation != 0)
                {
                    textLeft = Left + 1;
                }
                else
                    switch (HorizontalAlignment)
                    {
                        case TextAlignmentType.Center:
                        case TextAlignmentType.CenterAcross:
                            textLeft = Left + (Width - textWidth) * 0.5F;
                            break;
                        case TextAlignmentType.Justify:
                        case TextAlignmentType.Left:
                            textLeft = Left + 1;
                            break;
                        case TextAlignmentType.Right:
                            textLeft = Left + (Width - textWidth - 1);
                            break;
                    }
                TextBounds = new RectangleF(textLeft, textTop, textWidth, textHeight);
            }
        }

        /// <summary>
        /// Returns the smaller of the width and height ratios; the available width loses 2 units
        /// but is held at 1 or more, so a cell 1.5 wide still yields a positive scale.
        /// </summary>
        private float ComputeShrinkScale(float availableWidth, float availableHeight, float textWidth, float textHeight)
        {
            return Math.Min(Math.Max(availableWidth - 2, 1) / textWidth,
                availableHeight / textHeight);
        }

        /// <summary>
        /// Sets the translation that places rotated text in the cell; runs only when
        /// FeatureFlags.iew(5780) returns true. The transform is cleared first and stays null when
        /// Rotation is within float.Epsilon of zero. Negative and positive rotations have separate
        /// formulas for each horizontal and vertical alignment, and while hasBorders is set a
        /// second set is used that divides TextBounds.Height by sin instead of multiplying.
        /// </summary>
        public void PositionRotatedText(PageGroup context)
        {
            if (FeatureFlags.iew(5780))
            {
                float textX = 0;
                float textY = 0;
                double angle = Rotation / 180f * Math.PI;
                context.SetTransform(null);
                // Without borders, for Rotation -90, centred, Width 40 and TextBounds 60 by 10:
                // cos is 0 and sin is -1, so textX = Left + (40 - 10 - 0) / 2 = Left + 15, and top
                // alignment gives textY = Top.
                if (!hasBorders)
                {
                    if (Rotation < -float.Epsilon)
                    {
                        switch (HorizontalAlignment)
                        {
                            case TextAlignmentType.Center:
                            case TextAlignmentType.CenterAcross:
                                textX = Left + (Width + TextBounds.Height * (float)Math.Sin(angle)
                                    - TextBounds.Width * (float)Math.Cos(angle)) / 2;
                                break;
                            case TextAlignmentType.Justify:
                            case TextAlignmentType.Left:
                                textX = Left;
                                break;
                            case TextAlignmentType.Right:
                                textX = Left + Width + TextBounds.Height * (float)Math.Sin(angle)
                                    - TextBounds.Width * (float)Math.Cos(angle);
                                break;
                        }
                        switch (VerticalAlignment)
                        {
                            case TextAlignmentType.Top:
                                textY = Top + TextBounds.Height * (float)Math.Cos(angle);
                                break;
                            case TextAlignmentType.Bottom:
                                textY = Top + Height - TextBounds.Height * (float)Math.Cos(angle)
                                    - TextBounds.Width * (float)Math.Sin(-angle);
                                break;
                            case TextAlignmentType.Center:
                                textY = Top + (Height - TextBounds.Width * (float)Math.Sin(-angle)) / 2;
                                break;
                            default:
                                textY = Top + TextBounds.Height * (float)Math.Cos(angle);
                                break;
                        }
                        // The group is scaled by TextScale first and then moved to (textX, textY)
                        // in page units, since the translation is appended.
                        context.SetTransform(new Matrix(1 * TextScale, 0f, 0f, 1 * TextScale, 0, 0));
                        context.GetTransform().Translate(textX, textY, MatrixOrder.Append);
                        return;
                    }
                    // Zero rotation returns with no transform; ApplyTextTransform places unrotated
                    // text instead.
                    if (!(Rotation > float.Epsilon))
                        return;
                    switch (HorizontalAlignment)
                    {
                        case TextAlignmentType.Center:
                        case TextAlignmentType.CenterAcross:
                            textX = Left + (Width - TextBounds.Width * (float)Math.Cos(angle)
                                + TextBounds.Height * (float)Math.Sin(angle)) / 2;
                            break;
                        case TextAlignmentType.Justify:
                        case TextAlignmentType.Left:
                            textX = Left + TextBounds.Height * (float)Math.Sin(angle);
                            break;
                        case TextAlignmentType.Right:
                            textX = Left + Width - TextBounds.Width * (float)Math.Cos(angle);
                            break;
                    }
                    switch (VerticalAlignment)
                    {
                        case TextAlignmentType.Top:
                            textY = Top + TextBounds.Height * (float)Math.Cos(angle)
                                + TextBounds.Width * (float)Math.Sin(angle);
                            break;
                        case TextAlignmentType.Bottom:
                            textY = Top + Height;
                            break;
                        case TextAlignmentType.Center:
                            textY = Top + (Height + TextBounds.Height * (float)Math.Cos(angle)
                                + TextBounds.Width * (float)Math.Sin(angle)) / 2;
                            break;
                        default:
                            textY = Top + Height - (TextBounds.Height * (float)Math.Cos(angle)
                                - TextBounds.Width * (float)Math.Sin(angle)) / 2;
                            break;
                    }
                    context.SetTransform(new Matrix(1 * TextScale, 0f, 0f, 1 * TextScale, 0, 0));
                    context.GetTransform().Translate(textX, textY, MatrixOrder.Append);
                    return;
                }
                if (Rotation < -float.Epsilon)
                {
                    switch (HorizontalAlignment)
                    {
                        case TextAlignmentType.Center:
                        case TextAlignmentType.CenterAcross:
                            textX = Left + (Width + TextBounds.Height / (float)Math.Sin(angle)
                                - TextBounds.Width * (float)Math.Cos(angle)) / 2;
                            break;
                        case TextAlignmentType.Justify:
                        case TextAlignmentType.Left:
                            textX = Left;
                            break;
                        case TextAlignmentType.Right:
                            textX = Left + Width + TextBounds.Height / (float)Math.Sin(angle)
                                - TextBounds.Width * (float)Math.Cos(angle);
                            break;
                    }
                    switch (VerticalAlignment)
                    {
                        case TextAlignmentType.Top:
                            textY = Top + TextBounds.Height * (float)Math.Cos(angle);
                            break;
                        case TextAlignmentType.Bottom:
                            textY = Top + Height - TextBounds.Height * (float)Math.Cos(angle)
                                - TextBounds.Width * (float)Math.Sin(-angle);
                            break;
                        case TextAlignmentType.Center:
                            textY = Top + (Height - TextBounds.Width * (float)Math.Sin(-angle)) / 2;
                            break;
                        default:
                            textY = Top + TextBounds.Height * (float)Math.Cos(angle);
                            break;
                    }
                    context.SetTransform(new Matrix(1 * TextScale, 0f, 0f, 1 * TextScale, 0, 0));
                    context.GetTransform().Translate(textX, textY, MatrixOrder.Append);
                    return;
                }
                // For Rotation 30, left-aligned, with TextBounds.Height 10: sin is 0.5, so textX =
                // Left + 10 / 0.5 = Left + 20 here, against Left + 5 in the unbordered branch.
                if (Rotation > float.Epsilon)
                {
                    switch (HorizontalAlignment)
                    {
                        case TextAlignmentType.Center:
                        case TextAlignmentType.CenterAcross:
                            textX = Left + (Width - TextBounds.Width * (float)Math.Cos(angle)
                                + TextBounds.Height / (float)Math.Sin(angle)) / 2;
                            break;
                        case TextAlignmentType.Justify:
                        case TextAlignmentType.Left:
                            textX = Left + TextBounds.Height / (float)Math.Sin(angle);
                            break;
                        case TextAlignmentType.Right:
                            textX = Left + Width - TextBounds.Width * (float)Math.Cos(angle);
                            break;
                    }
                    switch (VerticalAlignment)
                    {
                        case TextAlignmentType.Top:
                            textY = Top + TextBounds.Height * (float)Math.Cos(angle)
                                + TextBounds.Width * (float)Math.Sin(angle);
                            break;
                        case TextAlignmentType.Bottom:
                            textY = Top + Height;
                            break;
                        case TextAlignmentType.Center:
                            textY = Top + (Height + TextBounds.Height * (float)Math.Cos(angle)
                                + TextBounds.Width * (float)Math.Sin(angle)) / 2;
                            break;
                        default:
                            textY = Top + Height - (TextBounds.Height * (float)Math.Cos(angle)
                                - TextBounds.Width * (float)Math.Sin(angle)) / 2;
                            break;
                    }
                    context.SetTransform(new Matrix(1 * TextScale, 0f, 0f, 1 * TextScale, 0, 0));
                    context.GetTransform().Translate(textX, textY, MatrixOrder.Append);
                }
            }
        }

        /// <summary>
        /// Sets the inner transform of the text group: scale plus translation for unrotated text,
        /// scale plus rotation for rotated text; returns early when FeatureFlags.iew(5784) is true.
        /// DrawText applies it to TextLayer, which sits inside the group that PositionRotatedText
        /// positions.
        /// </summary>
        public void ApplyTextTransform(PageGroup context)
        {
            if (FeatureFlags.iew(5784)) return;
            float textRotation = 0;
            context.SetTransform(null);
            if (!(Rotation < -float.Epsilon) && Rotation <= float.Epsilon)
            {
                textRotation = 0;
                // Shrink is recomputed against TextBounds with 2 units taken off the cell size,
                // and ComputeShrinkScale removes 2 more from the width. A 50 by 20 cell with
                // bounds 92 by 10 gives min(46 / 92, 18 / 10) = 0.5.
                if (Cell.method_7().ShrinkToFit)
                    if (TextBounds.Width > Width || TextBounds.Height > Height)
                        TextScale = ComputeShrinkScale(Width - 2, Height - 2, TextBounds.Width, TextBounds.Height);
                context.SetTransform(new Matrix(1 * TextScale, 0f, 0f, 1 * TextScale, 0, 0));
                // Unrotated text is anchored at the bottom-left corner of TextBounds.
                context.GetTransform().Translate(TextBounds.Left, TextBounds.Bottom, MatrixOrder.Append);
            }
            else
            {
                // The group is turned by -Rotation degrees about its origin; its placement in the
                // cell comes from the enclosing group.
                textRotation = -Rotation;
                context.SetTransform(new Matrix(1 * TextScale, 0f, 0f, 1 * TextScale, 0, 0));
                context.GetTransform().RotateAt(textRotation, new PointF(0, 0));
            }
        }

        /// <summary>
        /// Computes how far centred text may spill into empty neighbouring columns of the same row,
        /// for widening the text clip. Returns early when FeatureFlags.iew(5788) is true, leaving
        /// before and after as the caller set them.
        /// </summary>
        private void ComputeOverflow(float textWidth, float cellWidth, ref float before,
            ref float after)
        {
            if (FeatureFlags.iew(5788)) return;
            float extraWidth = textWidth - cellWidth;
            before = 0;
            after = 0;
            if (extraWidth <= 0)
                return;
            int startCol = Cell.f3QvjQdxJ().Column;
            int startRow = Cell.f3QvjQdxJ().Row;
            // Leftward, the whole excess is the budget: whole column widths are taken while the
            // budget covers them, and the first column it does not cover takes the remainder. A
            // neighbour with a non-empty string value stops the walk.
            for (int col = startCol - 1; col >= 0; col--)
            {
                if (Sheet.aju(startRow, col, false).StringValue.Length != 0)
                    break;
                float width = (float)(Sheet.GetColumnWidthInch(col) * 72 * ScaleFactors[0]);
                if (extraWidth >= width)
                {
                    before = before + width;
                    extraWidth -= width;
                }
                else
                {
                    before = before + extraWidth;
                    break;
                }
            }
            // Rightward the budget is half the excess plus 1. For text 100 wide in a 40-wide cell
            // with empty 30-wide neighbours, the left budget of 60 takes two columns, so before =
            // 60; the right budget of 31 takes 30 and then 1, so after = 31.
            extraWidth = (textWidth - cellWidth) / 2 + 1;
            // The rightward walk ends at GetMaxColumnIndex(0).
            for (int col = startCol + 1; col <= Sheet.GetMaxColumnIndex(0); col++)
            {
                if (Sheet.aju(startRow, col, false).StringValue.Length != 0)
                    return;
                float width = (float)(Sheet.GetColumnWidthInch(col) * 72 * ScaleFactors[0]);
                if (extraWidth >= width)
                {
                    after = after + width;
                    extraWidth -= width;
                }
                else
                {
                    after = after + extraWidth;
                    return;
                }
            }
        }

        /// <summary>
        /// Lays out and places the current cell's text in ForegroundLayer, with an optional
        /// hyperlink label; returns early when FeatureFlags.iew(5792) is true. The steps run in a
        /// fixed order: prepare the runs, lay them out into a fresh TextLayer, measure into
        /// TextBounds, add the link, set the transforms, then clip.
        /// </summary>
        public void DrawText()
        {
            if (FeatureFlags.iew(5792)) return;
            bool needsReordering;
            // When RunValidator.bxt reports true, RunCollector.MKWZeekNU processes the runs, and
            // the same flag is passed on to CellRunLayout.
            if (needsReordering = RunValidator.bxt(TextSegments))
            {
                RunCollector collector = new RunCollector();
                collector.MKWZeekNU(TextSegments);
            }
            // Right-aligned numeric or date values that skipped that processing have their line
            // breaks dropped; all other text has its breaks split into lines.
            if (!needsReordering
                && Cell.method_15() == TextAlignmentType.Right
                && (Cell.method_19() == CellValueType.IsDateTime
                    || Cell.method_19() == CellValueType.IsNumeric))
                TextFormatter.DropLineBreaks(TextSegments);
            else
                TextFormatter.SplitLineBreaks(TextSegments);
            // Monochrome forces every run's colour to black before layout.
            if (IsMonochrome)
            {
                foreach (TextRun run in TextSegments)
                    run.dkI98XJLd.Color = Color.Black;
            }
            textLayout = new CellRunLayout(TextSegments, Cell, RowIndex, ColumnIndex, ScaleFactors, needsReordering);
            textLayout.ZCLR1leuv = FontProvider;
            TextLayer = new PageGroup();
            textLayout.SNpN66QNT(TextLayer);
            // Must follow the layout step, since it reads the laid-out size.
            LayoutTextBounds();
            TextLabel hyperlinkLabel;
            // The link label covers TextBounds; HasHyperlink is cleared so the next cell gets no
            // link unless the caller sets it again.
            if (HasHyperlink)
            {
                hyperlinkLabel = new TextLabel(TextBounds, HyperlinkAddress);
                ForegroundLayer.SNpN66QNT(hyperlinkLabel);
                HasHyperlink = false;
            }
            PageGroup placedText = new PageGroup();
            // TextLayer gets the scale and rotation and placedText the position; for unrotated
            // text PositionRotatedText leaves placedText without a transform.
            ApplyTextTransform(TextLayer);
            PositionRotatedText(placedText);
            placedText.SNpN66QNT(TextLayer);
            float overflowBefore = 0;
            float overflowAfter = 0;
            // Overflow widening applies only to centred text when G0OoOmE8v() is false.
            if (HorizontalAlignment == TextAlignmentType.Center && !Cell.G0OoOmE8v())
                ComputeOverflow(TextBounds.Width, Width, ref overflowBefore, ref overflowAfter);
            // The clip is the cell plus the overflow and a 0.3 margin: Left 100, Width 40, before
            // 60 and after 31 give x 39.7 and width 131.6.
            RectangleF clipBounds = new RectangleF(Left - overflowBefore - 0.3f,
                Top - 0.3f,
                Width + overflowBefore + overflowAfter + 0.6f,
                Height + 0.6f);
            // method_4 is cleared under SkipClip and set to the clip rectangle only for rotations
            // of 0, 90 and -90; slanted text keeps whatever region placedText already has.
            if (SkipClip)
                placedText.method_4(null);
            else if (Rotation == 0 || Rotation == 90 || Rotation == -90)
                placedText.method_4(new ClipRegion(clipBounds));
            // Axis-aligned text is wrapped once more in a group whose SetClip path is the same
            // rectangle, and this happens even under SkipClip; slanted text goes into
            // ForegroundLayer without that wrapper.
            if (Rotation == 0 || Rotation == 90 || Rotation == -90)
            {
                PageGroup bounded = new PageGroup();
                bounded.SetClip(new PagePath(clipBounds));
                bounded.SNpN66QNT(placedText);
                ForegroundLayer.SNpN66QNT(bounded);
            }
            else
                ForegroundLayer.SNpN66QNT(placedText);
        }

        /// <summary>
        /// Starts a new picture group; the pending image list is created only the first time, so
        /// images queued earlier survive this reset until FlushPictures.
        /// </summary>
        internal void ResetPictureLayer()
        {
            PictureLayer = new PageGroup();
            if (pendingImages == null)
                pendingImages = new GlyphIndexList();
        }

        /// <summary>
        /// Appends an already built element to the picture group with no clip of its own.
        /// </summary>
        public void AddPicture(DiagramElement element)
        {
            PictureLayer.SNpN66QNT(element);
        }

        /// <summary>
        /// Adds an image from the stream at the cell position shifted by OffsetX and OffsetY, sized
        /// to the cell; returns early when FeatureFlags.iew(5796) is true.
        /// </summary>
        public void AddImage(System.IO.Stream imageStream)
        {
            if (FeatureFlags.iew(5796)) return;
            IconCellValue icon = IconCellValue.bkk(
                new PointF(Left + OffsetX, Top + OffsetY),
                new SizeF(Width, Height),
                imageStream);
            RectangleF bounds = new RectangleF(Left + OffsetX, Top + OffsetY, Width, Height);
            // With a cell set, the clip is set on PictureLayer as a whole rather than on the
            // image, either to the shifted cell rectangle or to null under SkipClip; without a
            // cell the layer's clip is left as it was.
            if (Cell != null)
            {
                if (SkipClip)
                {
                    PictureLayer.method_4(null);
                }
                else
                {
                    PictureLayer.method_4(new ClipRegion(bounds));
                }
                PictureLayer.SNpN66QNT(icon);
            }
            else
            {
                PictureLayer.SNpN66QNT(icon);
            }
        }

        /// <summary>
        /// Wraps each pending image in its own group clipped to the image's R0xR4lFA3 path, appends
        /// the picture group to Output and starts an empty pending list. ResetPictureLayer must
        /// have run at least once, because pendingImages starts null.
        /// </summary>
        public void FlushPictures()
        {
            for (int i = 0; i < pendingImages.n4pp8ISvk(); i++)
            {
                PageGroup context = new PageGroup();
                IconCellValue icon = (IconCellValue)pendingImages.dto(i);
                context.SNpN66QNT(icon);
                context.SetClip(icon.R0xR4lFA3);
                PictureLayer.SNpN66QNT(context);
            }
            Output.SNpN66QNT(PictureLayer);
            pendingImages = new GlyphIndexList();
        }

        /// <summary>
        /// Renders the cell's in-cell drawings into FillLayer, looking up the three drawingKeys in
        /// their fixed order; returns early when FeatureFlags.iew(5800) is true.
        /// </summary>
        internal void DrawCellDrawings()
        {
            if (FeatureFlags.iew(5800)) return;
            if (Cell.PLDxr7y5k != null && Cell.PLDxr7y5k.Count > 0)
            {
                RectangleF bounds = new RectangleF(Left, Top, Width, Height);
                // A key with no entry yields null and is skipped, and a drawing whose Render
                // returns null adds nothing.
                foreach (string drawingKey in drawingKeys)
                {
                    DrawingObject drawing = (DrawingObject)Cell.PLDxr7y5k[drawingKey];
                    if (drawing != null)
                    {
                        // Each drawing renders into the unshifted cell rectangle with the scale
                        // factors and method_17().
                        PageGroup context = drawing.Render(bounds, ScaleFactors, Cell.method_17());
                        if (context != null)
                        {
                            FillLayer.SNpN66QNT(context);
                            // A drawing whose ShowsValue() is false clears method_36();
                            // DrawBorderSpecs checks that same collection to choose the slanted
                            // border path, so whether this runs before or after DrawBorders
                            // changes the result.
                            if (!drawing.ShowsValue() && Cell.method_36() != null)
                                Cell.method_36().Clear();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Initialises shared static state once: runs Bootstrap.Initialize, creates the sentinel
        /// and fetches the three drawing keys.
        /// </summary>
        static CellPainter()
        {
            Bootstrap.Initialize();
            // A plain PageGroup is enough for the sentinel, since it is only compared by
            // reference.
            suppressedSegment = new PageGroup();
            // The keys come from FeatureFlags.IUuZohKNx; DrawCellDrawings iterates this array and
            // relies on it being filled here.
            drawingKeys = new[]
            {
                FeatureFlags.IUuZohKNx(212860),
                FeatureFlags.IUuZohKNx(212896),
                FeatureFlags.IUuZohKNx(212924)
            };
        }
    }
}
