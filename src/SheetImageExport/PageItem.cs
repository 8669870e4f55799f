using System.Collections;
using System.Drawing;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using Aspose.Cells.Rendering;
using PrintLayout;
using PageGroups;

namespace SheetImageExport
{
    /// <summary>
    /// One laid-out page of a worksheet, ready to be drawn.
    /// </summary>
    /// <remarks>
    /// The page's content is built on first use: the fills, borders, gridlines and text of its
    /// cells (through the cell painter), the pictures that lie on it and the link areas of its
    /// hyperlinks, in points from the paper's top left corner. While it is built the page records
    /// where the cells that links and bookmarks lead to were placed.
    /// </remarks>
    internal class PageItem
    {
        /// <summary>Target cell by hyperlink, for the links that lead into the book.</summary>
        internal Hashtable HyperlinkCells;

        /// <summary>The bookmark entries whose destinations are still to be placed.</summary>
        internal Hashtable BookmarkDestinations;

        /// <summary>Target cell by link key, for the links placed on pages.</summary>
        internal Hashtable LinkCells;

        /// <summary>"page_x_y" by target cell, for the cells that links lead to.</summary>
        internal Hashtable CellDestinations;

        /// <summary>The link area drawn for each link key.</summary>
        internal Hashtable LinkLabels;

        private Worksheet sheet;

        private PageEntry entry;

        private int pageNumber;

        private int pageCount;

        private ArrayList pages;

        private ImageOrPrintOptions options;

        private SheetImageRenderer renderer;

        private PageGroup content;

        internal PageItem(Worksheet sheet, PageEntry entry, int index, int pageCount, ArrayList pages, ImageOrPrintOptions options, SheetImageRenderer renderer)
        {
            this.sheet = sheet;
            this.entry = entry;
            this.pageNumber = index;
            this.pageCount = pageCount;
            this.pages = pages;
            this.options = options;
            this.renderer = renderer;
        }

        /// <summary>
        /// The worksheet the page prints.
        /// </summary>
        internal Worksheet Sheet
        {
            get { return this.sheet; }
        }

        /// <summary>
        /// The width of the paper in inches.
        /// </summary>
        internal float Width
        {
            get { return (float)this.entry.nFXPo5vXV; }
        }

        /// <summary>
        /// The height of the paper in inches.
        /// </summary>
        internal float Height
        {
            get { return (float)this.entry.wljV9dU4X; }
        }

        /// <summary>
        /// The number printed on the page, and the number of pages laid out with it.
        /// </summary>
        internal int PageNumber
        {
            get { return this.pageNumber; }
        }

        internal int PageCount
        {
            get { return this.pageCount; }
        }

        /// <summary>
        /// The index of the page among the pages laid out with it.
        /// </summary>
        internal int PageIndex
        {
            get { return this.pages == null ? 0 : this.pages.IndexOf(this.entry); }
        }

        /// <summary>
        /// The elements of the page, built on first use.
        /// </summary>
        internal PageGroup GetContent()
        {
            if (this.content == null)
            {
                this.content = this.BuildContent();
            }
            return this.content;
        }

        private PageGroup BuildContent()
        {
            PageGroup output = new PageGroup();
            Spreadsheet.Ranges.CellAreaBounds area = this.entry.kJAZvga2x;
            if (area == null || this.sheet == null)
            {
                return output;
            }
            Cells cells = this.sheet.Cells;
            double[] scale = this.entry.LXTuCnwwu ?? new double[] { 1.0, 1.0 };
            // The space left of and above the content is kept in centimetres.
            float left = (float)(this.entry.P86vuKo8i / 2.54 * 72.0);
            float top = (float)(this.entry.pkKrZHdkP / 2.54 * 72.0);

            CellRendering.CellPainter painter = new CellRendering.CellPainter(this.renderer);
            painter.Page = this;
            painter.Output = output;
            painter.Sheet = cells;
            painter.ScaleFactors = scale;
            painter.FontProvider = this.renderer.renderer;
            painter.FirstRow = area.vlANoysA9;
            painter.LastRow = area.eio;
            painter.FirstColumn = area.wHdZDarrJ;
            painter.LastColumn = area.Fi973KKdM;
            painter.IsMonochrome = this.sheet.PageSetup.BlackAndWhite || (this.options != null && this.options.OriginalPageSize);
            painter.ResetFillLayer();
            painter.ResetForegroundLayer();
            painter.ResetBorderLayer();
            painter.ResetPictureLayer();

            float y = top;
            for (int row = area.vlANoysA9; row <= area.eio; row++)
            {
                float height = (float)(scale[1] * cells.GetRowHeight(row));
                if (height == 0f)
                {
                    continue;
                }
                float x = left;
                for (int column = area.wHdZDarrJ; column <= area.Fi973KKdM; column++)
                {
                    float width = (float)(scale[0] * cells.GetColumnWidthInch(column) * 72.0);
                    if (width == 0f)
                    {
                        continue;
                    }
                    Cell cell = cells.CheckCell(row, column);
                    if (cell != null)
                    {
                        this.PaintCell(painter, cell, row, column, x, y, width, height);
                    }
                    x += width;
                }
                y += height;
            }
            painter.FlushFillLayer();
            painter.FlushBorders(left, top);
            painter.FlushForegroundLayer();
            this.AddPictures(painter, scale, left, top);
            painter.FlushPictures();
            return output;
        }

        private void PaintCell(CellRendering.CellPainter painter, Cell cell, int row, int column, float x, float y, float width, float height)
        {
            Style style = cell.GetStyle();
            CellModel.MergedCell merged = new CellModel.MergedCell(cell, style, row, column, 1, 1);
            painter.Cell = merged;
            painter.RowIndex = row;
            painter.ColumnIndex = column;
            painter.Left = x;
            painter.Top = y;
            painter.Width = width;
            painter.Height = height;
            painter.Rotation = style.RotationAngle;
            painter.FillColor = style.Pattern == BackgroundType.None ? Color.Empty : style.ForegroundColor;
            painter.HorizontalAlignment = merged.method_15();
            painter.VerticalAlignment = merged.method_17();

            // The text is the cell's text drawing, which a drawing that hides the value clears.
            string text = cell.StringValue;
            if (text != null && text.Length > 0)
            {
                Items.TextRun run = new Items.TextRun();
                run.Text = text;
                run.Font = style.Font;
                merged.method_36().Add(run);
            }
            painter.DrawBackground();
            this.AddCellDrawings(merged, cell, row, column);
            painter.DrawCellDrawings();
            painter.DrawBorders();
            if (merged.method_36().Count > 0)
            {
                painter.TextSegments = merged.method_36();
                painter.DisplayText = text;
                painter.RenderText();
            }
            this.AddLinkArea(painter.Output, row, column, new RectangleF(x, y, width, height));
            this.RecordDestination(cell, x, y);
        }

        /// <summary>
        /// Puts the drawings of the conditional formats whose areas hold the cell into its table,
        /// under the keys that the cell painter reads them by: a colour scale's fill, a data bar
        /// and an icon. Where two rules give one kind of drawing, the first one listed is drawn.
        /// </summary>
        private void AddCellDrawings(CellModel.MergedCell merged, Cell cell, int row, int column)
        {
            ConditionalFormattingCollection formats = this.sheet.ConditionalFormattings;
            for (int i = 0; i < formats.Count; i++)
            {
                foreach (CellArea area in formats[i].Areas)
                {
                    if (row < area.StartRow || row > area.EndRow || column < area.StartColumn || column > area.EndColumn)
                    {
                        continue;
                    }
                    foreach (FormatCondition condition in formats[i].FormatConditions)
                    {
                        string key = null;
                        InCellDrawings.DrawingObject drawing = null;
                        switch (condition.Type)
                        {
                            case FormatConditionType.ColorScale:
                                key = Resources2.FeatureFlags.IUuZohKNx(212860);
                                drawing = new ColorScaleRendering.ColorScaleRenderer(condition.ColorScale, this.sheet.Workbook.CalcEngine, cell, area);
                                break;
                            case FormatConditionType.DataBar:
                                key = Resources2.FeatureFlags.IUuZohKNx(212896);
                                drawing = new DataBarRendering.DataBarRenderer(condition.DataBar, this.sheet.Workbook.CalcEngine, cell, area);
                                break;
                            case FormatConditionType.IconSet:
                                key = Resources2.FeatureFlags.IUuZohKNx(212924);
                                drawing = new IconSetRendering.IconSetRenderer(condition.IconSet, this.sheet.Workbook.CalcEngine, cell, area);
                                break;
                        }
                        if (drawing == null)
                        {
                            continue;
                        }
                        if (merged.PLDxr7y5k == null)
                        {
                            merged.PLDxr7y5k = new Hashtable();
                        }
                        if (!merged.PLDxr7y5k.Contains(key))
                        {
                            merged.PLDxr7y5k[key] = drawing;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the link area of the hyperlink whose area begins at the cell. A link into the
        /// book is recorded with its target cell, so that its destination can be named once the
        /// target's page has been built.
        /// </summary>
        private void AddLinkArea(PageGroup output, int row, int column, RectangleF bounds)
        {
            HyperlinkCollection links = this.sheet.Hyperlinks;
            for (int i = 0; i < links.Count; i++)
            {
                Hyperlink link = links[i];
                if (link.Area.StartRow != row || link.Area.StartColumn != column || link.Address == null)
                {
                    continue;
                }
                PageTexts.TextLabel label = new PageTexts.TextLabel(bounds, link.Address);
                output.Add(label);
                if (this.HyperlinkCells != null && this.HyperlinkCells[link] != null && this.LinkCells != null && this.LinkLabels != null)
                {
                    object key = new object();
                    this.LinkCells[key] = this.HyperlinkCells[link];
                    this.LinkLabels[key] = label;
                }
                return;
            }
        }

        /// <summary>
        /// Records the place of a cell that a link or a bookmark leads to: "page_x_y" in points
        /// from the paper's top left corner.
        /// </summary>
        private void RecordDestination(Cell cell, float x, float y)
        {
            int pageIndex = this.PageIndex;
            if (this.CellDestinations != null && this.HyperlinkCells != null && this.HyperlinkCells.ContainsValue(cell))
            {
                this.CellDestinations[cell] = pageIndex + "_" + x.ToString(System.Globalization.CultureInfo.InvariantCulture) + "_" + y.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            if (this.BookmarkDestinations != null)
            {
                foreach (PdfBookmarkEntry bookmark in this.BookmarkDestinations.Keys)
                {
                    if (bookmark.Destination == cell && !bookmark.HasPage())
                    {
                        bookmark.SetPosition(pageIndex, new PointF(x, y));
                    }
                }
            }
        }

        /// <summary>
        /// Places the pictures of the sheet that lie on the page, and the shapes that their
        /// geometry draws as their images.
        /// </summary>
        private void AddPictures(CellRendering.CellPainter painter, double[] scale, float left, float top)
        {
            ArrayList shapes = this.entry.hU7jenrt7;
            if (shapes == null)
            {
                return;
            }
            RectangleF page = this.entry.L1efJIcMA;
            foreach (SparklineLayout.ShapeInfo info in shapes)
            {
                Shape shape = info.GetShape();
                byte[] data = shape is Picture ? ((Picture)shape).Data : ShapeImage(shape);
                if (data == null || !shape.IsPrintable)
                {
                    continue;
                }
                // Shapes are placed in points on the whole sheet; the page shows its own part of
                // it, at its scale, behind the margins.
                RectangleF bounds = new RectangleF(
                    (float)(info.GetLeft() * scale[0]) - page.X + left,
                    (float)(info.GetTop() * scale[1]) - page.Y + top,
                    (float)(info.GetWidth() * scale[0]),
                    (float)(info.GetHeight() * scale[1]));
                if (!bounds.IntersectsWith(new RectangleF(0f, 0f, this.Width * 72f, this.Height * 72f)))
                {
                    continue;
                }
                painter.AddPicture(PageImages.IconCellValue.bkk(bounds.Location, bounds.Size, new System.IO.MemoryStream(data)));
            }
        }

        /// <summary>
        /// The shape's image as the bytes of a PNG file at the page's resolution; null where the
        /// shape has none.
        /// </summary>
        private byte[] ShapeImage(Shape shape)
        {
            ImageOrPrintOptions png = new ImageOrPrintOptions();
            if (this.options != null)
            {
                png.HorizontalResolution = this.options.HorizontalResolution;
                png.VerticalResolution = this.options.VerticalResolution;
            }
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            shape.ToImage(stream, png);
            return stream.Length == 0 ? null : stream.ToArray();
        }
    }
}
