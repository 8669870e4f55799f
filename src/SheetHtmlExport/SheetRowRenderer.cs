/*
 * Turns one worksheet row, or a row plus the empty rows joined to it by SetRowCount, into a list
 * of HTML cell strings. AddCell takes cells in column order and pads the gap before each one with
 * FillSpansTo. Each column gets a CellCacheRecord, filled from styles, conditional formats and the
 * four area lists, which then either widens the last CellSpan or starts a new one through AddSpan.
 * GetSpanMarkupList renders every span, choosing shape, clipped text, hash, number-color and
 * hyperlink output; a row with no content yields one string per column group instead. The spans
 * list and clipOverflow carry state from earlier cells into later ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SheetHtmlExport
{
    /// <summary>
    /// Spans are kept in the order they are added, which is ascending column order as long as
    /// AddCell is called with rising columns. A span covers columns gj6yyUVID through gj6yyUVID +
    /// uRqK2mFgP - 1, and FillSpansTo resumes from the column after that end.
    /// </summary>
    internal class SheetRowRenderer
    {
        /// <summary>
        /// CellArea entries for merges. Only each entry's column range is tested, and the first
        /// match decides whether a column is the merge's top-left cell or a covered one.
        /// </summary>
        internal System.Collections.ArrayList MergedAreas;
        /// <summary>
        /// Hyperlink entries. The first one whose Area spans the column is attached to the record;
        /// rows are not tested.
        /// </summary>
        internal System.Collections.ArrayList Hyperlinks;
        /// <summary>
        /// CellArea entries whose text, produced by HtmlWriterHelper.aGJX1gXEW, becomes the
        /// record's Text. It later becomes the span's dkDFni58r, which is written before the cell
        /// content.
        /// </summary>
        internal System.Collections.ArrayList AnchorAreas;
        /// <summary>
        /// ShapeAnchor entries that FillCellInfo attaches to records, which turns their spans into
        /// shape wrappers in BuildSpanMarkup.
        /// </summary>
        internal System.Collections.ArrayList ShapeAnchors;
        /// <summary>
        /// Index of the first row covered; GetRowsHeight, ApplyMergedBorders and BuildShapeMarkup
        /// count rows from here.
        /// </summary>
        int rowIndex;
        Aspose.Cells.Worksheet worksheet;
        /// <summary>
        /// CellSpan objects built by AddSpan; AddCell and FillSpansTo only ever widen the last one.
        /// </summary>
        System.Collections.ArrayList spans;
        Aspose.Cells.Row row;
        /// <summary>
        /// Number of rows covered, starting at one; only GetRowsHeight reads it.
        /// </summary>
        int rowCount;
        WorksheetHtmlExport.SheetExporter sheetExporter;
        HtmlWorkbookExport.HtmlWorkbookExporter workbookExporter;
        ExcelExport.TextMeasure.TextMeasurer textMeasurer;
        /// <summary>
        /// When true, AppendCellAttributes and BuildStyleAttribute write the span width for every
        /// span, not only for spans that carry shapes.
        /// </summary>
        internal bool IncludeAllStyles;
        Aspose.Cells.HtmlSaveOptions saveOptions;
        /// <summary>
        /// Starts true and is cleared by BuildCellMarkup at the first wrapped, rotated or justified
        /// string cell. Nothing sets it back, so every later cell in this renderer is written
        /// without clipping or hash filling.
        /// </summary>
        bool clipOverflow;
        bool noOverflow;
        /// <summary>
        /// Prepended to each anchor label to form the image path when images are not embedded as
        /// Base64; when it is null, the label is used alone.
        /// </summary>
        string imagePathPrefix;

        /// <summary>
        /// A renderer for one row of a sheet (a null row stands for an empty one); it covers one
        /// row until SetRowCount joins the empty rows after it. Text that runs past its columns is
        /// clipped as the sheet shows it.
        /// </summary>
        internal SheetRowRenderer(HtmlWorkbookExport.HtmlWorkbookExporter exporter, WorksheetHtmlExport.SheetExporter sheetExporter, Aspose.Cells.Row row, int rowIndex, Aspose.Cells.HtmlSaveOptions saveOptions, string imagePathPrefix)
        {
            this.workbookExporter = exporter;
            this.sheetExporter = sheetExporter;
            // The worksheet is fetched once here and then used for all column, row and cell
            // lookups.
            this.worksheet = sheetExporter.GetSheet();
            this.row = row;
            this.rowIndex = rowIndex;
            this.rowCount = 1;
            this.saveOptions = saveOptions;
            this.imagePathPrefix = imagePathPrefix;
            // All pixel widths, text measurements and point/pixel conversions go through this one
            // measurer.
            this.textMeasurer = exporter.GetRenderContext();
            this.spans = new System.Collections.ArrayList();
            this.clipOverflow = true;
        }

        /// <summary>
        /// A new prefix affects only shape markup built after this call.
        /// </summary>
        public void SetImagePathPrefix(string prefix)
        {
            imagePathPrefix = prefix;
        }

        internal int GetRowCount()
        {
            return rowCount;
        }

        /// <summary>
        /// Lets one renderer stand for several consecutive rows; the only effect is on the height
        /// that BuildColumnClassNames writes through GetRowsHeight.
        /// </summary>
        internal void SetRowCount(int count)
        {
            rowCount = count;
        }

        internal Aspose.Cells.Row GetRow()
        {
            return row;
        }

        internal int GetRowIndex()
        {
            return rowIndex;
        }

        internal WorksheetHtmlExport.SheetExporter GetSheetModel()
        {
            return sheetExporter;
        }

        /// <summary>
        /// Completes the record for one column of this row: style first, then merge, hyperlink,
        /// anchor text and shapes. For a merge whose top-left cell is this one, Priority becomes
        /// the row count and Depth the column count. For example, an area over rows 3 to 5 and
        /// columns 2 to 4, seen at row 3 column 2, gives Priority 3 and Depth 3. A column inside a
        /// merge but not at its top-left sets IsVisible, which AddCell and FillSpansTo treat as a
        /// column to drop.
        /// </summary>
        internal void FillCellInfo(App.Caching.Reporting.CellCacheRecord record)
        {
            // When iew(23400) returns true, the record is left exactly as it was created, without
            // a style.
            if (Resources2.FeatureFlags.iew(23400))
                return;
            ResolveStyle(record);
            // Style is resolved even when no area list exists, so plain cells still get their
            // column, row and conditional styles.
            if (MergedAreas == null && Hyperlinks == null && AnchorAreas == null && ShapeAnchors == null)
                return;
            int column = record.Sx1NiSOKU;
            if (MergedAreas != null)
            {
                int index = 0;
                while (index < MergedAreas.Count)
                {
                    Aspose.Cells.CellArea area = (Aspose.Cells.CellArea)MergedAreas[index];
                    if (column >= area.StartColumn && column <= area.EndColumn)
                    {
                        // Both the row and the column must match the area's start; any other
                        // column in the range is a covered cell.
                        if (area.StartRow == rowIndex && area.StartColumn == column)
                        {
                            record.AMUZ69TPn = true;
                            record.Priority = area.EndRow - area.StartRow + 1;
                            record.Depth = area.EndColumn - area.StartColumn + 1;
                        }
                        else
                            record.IsVisible = true;
                        // Only the first merged area covering the column counts, even if later
                        // entries overlap it.
                        break;
                    }
                    index += 1;
                }
            }
            if (Hyperlinks != null)
            {
                int index = 0;
                while (index < Hyperlinks.Count)
                {
                    Aspose.Cells.Hyperlink link = (Aspose.Cells.Hyperlink)Hyperlinks[index];
                    Aspose.Cells.CellArea area = link.Area;
                    if (column >= area.StartColumn && column <= area.EndColumn)
                    {
                        record.Hyperlink = link;
                        // Here too the first match wins.
                        break;
                    }
                    index += 1;
                }
            }
            if (AnchorAreas != null)
            {
                int index = 0;
                while (index < AnchorAreas.Count)
                {
                    Aspose.Cells.CellArea area = (Aspose.Cells.CellArea)AnchorAreas[index];
                    if (column >= area.StartColumn && column <= area.EndColumn)
                    {
                        // The anchor text replaces any Text the record already had.
                        record.Text = HtmlWriterHelpers.HtmlWriterHelper.aGJX1gXEW(area);
                        break;
                    }
                    index += 1;
                }
            }
            if (ShapeAnchors != null)
            {
                for (int index = 0; index < ShapeAnchors.Count; ++index)
                {
                    Drawing.Anchors.ShapeAnchor anchor = (Drawing.Anchors.ShapeAnchor)ShapeAnchors[index];
                    // An anchor is attached when its GetTopRow value equals this column. For a
                    // merge's top-left record, it is also attached when that value lies within the
                    // merged columns Sx1NiSOKU to Sx1NiSOKU + Depth - 1; for a merge starting at
                    // column 2 with Depth 3, the values 2, 3 and 4 match. Every matching anchor is
                    // kept, not only the first.
                    if (anchor.GetTopRow() == column || record.AMUZ69TPn && anchor.GetTopRow() >= record.Sx1NiSOKU && anchor.GetTopRow() <= record.Sx1NiSOKU + record.Depth - 1)
                    {
                        // The list is created on first use, so a record without shapes keeps
                        // caknsuUSr null, which CanExtendSpan and BuildSpanMarkup test for.
                        if (record.caknsuUSr == null)
                            record.caknsuUSr = new System.Collections.ArrayList();
                        record.caknsuUSr.Add(anchor);
                    }
                }
            }
        }

        /// <summary>
        /// Adds one real cell, after padding every column between the last span and this cell with
        /// empty records. Calls must come in rising column order for the spans to follow the
        /// columns.
        /// </summary>
        internal void AddCell(Aspose.Cells.Cell cell)
        {
            if (Resources2.FeatureFlags.iew(23404))
                return;
            // The cell's own column is excluded here and handled below; a cell in column 0 passes
            // -1, which adds nothing.
            FillSpansTo(cell.Column - 1);
            int count = spans.Count;
            HtmlCellSpans.CellSpan last = null;
            if (count > 0)
                last = (HtmlCellSpans.CellSpan)spans[count - 1];
            App.Caching.Reporting.CellCacheRecord record = new App.Caching.Reporting.CellCacheRecord(cell);
            FillCellInfo(record);
            // Covered cells and merge starts both close the previous span by clearing rwOfJ5R9f,
            // after which CanExtendSpan refuses to widen it. A covered cell then produces no span
            // at all.
            if (record.IsVisible || record.AMUZ69TPn)
            {
                if (last != null)
                    last.rwOfJ5R9f = false;
                if (record.IsVisible)
                    return;
            }
            // The previous span grows by one column instead of a new span being made only when all
            // of these hold: UpdateOverflow allowed it (aGJX1gXEW), its limit ETxAcrDgl is -1 or
            // not before this column, CanExtendSpan agrees, and AX3tYyyIV is -1. FillSpansTo
            // leaves out that last test.
            if (last != null && last.aGJX1gXEW && (last.ETxAcrDgl == -1 || last.ETxAcrDgl >= record.Sx1NiSOKU) && CanExtendSpan(last, record) && last.AX3tYyyIV == -1)
            {
                last.uRqK2mFgP += 1;
                return;
            }
            AddSpan(record);
        }

        /// <summary>
        /// Adds empty-column records, each built from its column number alone, from the column
        /// after the last span through lastColumn. The whole body runs only when iew(23408) returns
        /// true.
        /// </summary>
        internal void FillSpansTo(int lastColumn)
        {
            if (Resources2.FeatureFlags.iew(23408))
            {
                int firstColumn = 0;
                int count = spans.Count;
                HtmlCellSpans.CellSpan last = null;
                if (count > 0)
                {
                    last = (HtmlCellSpans.CellSpan)spans[count - 1];
                    // For example, a last span starting at column 2 with uRqK2mFgP 3 covers
                    // columns 2 to 4, so filling resumes at column 5; with no spans it starts at
                    // column 0.
                    firstColumn = last.gj6yyUVID + last.uRqK2mFgP;
                }
                // If lastColumn is below firstColumn, the loop adds nothing.
                for (int column = firstColumn; column <= lastColumn; ++column)
                {
                    App.Caching.Reporting.CellCacheRecord record = new App.Caching.Reporting.CellCacheRecord(column);
                    FillCellInfo(record);
                    if (record.IsVisible || record.AMUZ69TPn)
                    {
                        if (last != null)
                            last.rwOfJ5R9f = false;
                        // A covered column adds nothing; last keeps pointing at the span before
                        // it, whose rwOfJ5R9f was just cleared.
                        if (record.IsVisible)
                            continue;
                    }
                    if (last != null && last.aGJX1gXEW && (last.ETxAcrDgl == -1 || last.ETxAcrDgl >= record.Sx1NiSOKU) && CanExtendSpan(last, record))
                    {
                        last.uRqK2mFgP += 1;
                        continue;
                    }
                    // Keeping the new span as last lets the following empty columns widen it.
                    last = AddSpan(record);
                }
            }
        }

        /// <summary>
        /// Decides whether a span may take in the empty columns after it (aGJX1gXEW) and, for
        /// overflowing text, up to which column (ETxAcrDgl). A merge's top-left span never may, and
        /// a span with no cell or a null value always may. Wrapped, justified or rotated (90 or
        /// 255) text, non-string values, and strings wider than all columns up to the last may not.
        /// </summary>
        void UpdateOverflow(HtmlCellSpans.CellSpan span)
        {
            if (Resources2.FeatureFlags.iew(23412))
                return;
            if (span.WTTRXGMbY)
            {
                span.aGJX1gXEW = false;
                return;
            }
            Aspose.Cells.Cell cell = span.fpy;
            if (cell != null)
            {
                if (cell.Type != Aspose.Cells.CellValueType.IsNull)
                {
                    Aspose.Cells.Style style = span.caknsuUSr;
                    // Any of these style settings keeps the text inside its own cell, so nothing
                    // may be absorbed.
                    if (style != null && (style.IsTextWrapped || style.HorizontalAlignment == Aspose.Cells.TextAlignmentType.Justify || style.RotationAngle == 255 || style.RotationAngle == 90))
                    {
                        span.aGJX1gXEW = false;
                        return;
                    }
                    // Only string values with a calculated value are measured; all other values
                    // fall through to aGJX1gXEW false.
                    if (!noOverflow && cell.GetCalculationValue() != null && cell.Type == Aspose.Cells.CellValueType.IsString)
                    {
                        string text = cell.StringValue;
                        // Width is measured in pixels; for rich text it is measured run by run,
                        // and each run's width is also stored in its Go4brKGQV.
                        int textWidth = 0;
                        if (cell.IsRichText())
                        {
                            ArrayList runs = cell.GetRuns();
                            for (int index = 0; index < runs.Count; ++index)
                            {
                                Items.TextRun run = (Items.TextRun)runs[index];
                                run.Go4brKGQV = textMeasurer.MeasureRun(run.dkI98XJLd, run.fTCF23FIH);
                                textWidth += run.Go4brKGQV;
                            }
                        }
                        else
                            textWidth = textMeasurer.MeasureText(span.caknsuUSr, text);
                        int columnsWidth = 0;
                        // Column widths from the span's start are summed until they exceed the
                        // text width plus 3 pixels. For example, with text 150 wide and columns 64
                        // wide from column 3, the totals 64 and 128 are not above 153, but 192 at
                        // column 5 is, so ETxAcrDgl becomes 5.
                        for (int column = span.gj6yyUVID; column <= sheetExporter.LastColumnIndex(); column++)
                        {
                            columnsWidth += sheetExporter.GetColumnWidth(column);
                            if (columnsWidth > textWidth + 3)
                            {
                                // When the text fits within its own column, the method returns and
                                // leaves aGJX1gXEW as it was.
                                if (column > span.gj6yyUVID)
                                {
                                    span.aGJX1gXEW = true;
                                    span.ETxAcrDgl = column;
                                }
                                return;
                            }
                        }
                    }
                    span.aGJX1gXEW = false;
                    return;
                }
            }
            // Reached for spans with no cell or with a cell of type IsNull; such spans can always
            // be widened by the empty columns that follow.
            span.aGJX1gXEW = true;
        }

        /// <summary>
        /// Creates a span from a record, appends it to spans and returns it. Depth and Priority
        /// carry the merge size in columns and rows into uRqK2mFgP and fpz. OutlineLevel carries
        /// the style index set by ResolveStyle into AX3tYyyIV.
        /// </summary>
        HtmlCellSpans.CellSpan AddSpan(App.Caching.Reporting.CellCacheRecord record)
        {
            HtmlCellSpans.CellSpan span;
            if (Resources2.FeatureFlags.iew(23416))
            {
                span = null;
            }
            else
            {
                span = new HtmlCellSpans.CellSpan(this);
                spans.Add(span);
                span.fpy = record.Cell;
                span.gj6yyUVID = record.Sx1NiSOKU;
                span.AX3tYyyIV = record.OutlineLevel;
                span.caknsuUSr = record.Style;
                span.LaShvYNsp = record.IsHidden;
                span.uRqK2mFgP = record.Depth;
                span.fpz = record.Priority;
            }
            span.fqa = record.Hyperlink;
            span.WTTRXGMbY = record.AMUZ69TPn;
            span.fqb = record.caknsuUSr;
            span.dkDFni58r = record.Text;
            // UpdateOverflow reads WTTRXGMbY, fpy and caknsuUSr, so it has to run after they are
            // copied.
            UpdateOverflow(span);
            // Only a merge's top-left span takes borders from the far corner of its merge.
            if (span.WTTRXGMbY)
                ApplyMergedBorders(span);
            return span;
        }

        /// <summary>
        /// Gives a merged span the right and bottom borders of the bottom-right cell of its merge,
        /// so the block shows that cell's outer edges. For example, a span at row 4 starting at
        /// column 1, with uRqK2mFgP 3 and fpz 2, reads the cell at row 5, column 3.
        /// </summary>
        void ApplyMergedBorders(HtmlCellSpans.CellSpan span)
        {
            if (Resources2.FeatureFlags.iew(23420))
                return;
            if (!span.WTTRXGMbY)
                return;
            int lastColumn = span.gj6yyUVID + span.uRqK2mFgP - 1;
            int lastRow = GetRowIndex() + span.fpz - 1;
            // CheckCell returns null for a cell that does not exist, and then no border is taken.
            Aspose.Cells.Cell cell = worksheet.Cells.CheckCell(lastRow, lastColumn);
            if (cell == null)
                return;
            Aspose.Cells.Style style = cell.GetSharedStyle();
            if (style == null)
                return;
            Aspose.Cells.BorderCollection borders = style.UDnuGM9HW();
            if (borders == null)
                return;
            Aspose.Cells.Border right = borders[Aspose.Cells.BorderType.RightBorder];
            Aspose.Cells.Border bottom = borders[Aspose.Cells.BorderType.BottomBorder];
            // A side whose line style is None leaves the span's existing border for that side
            // unchanged.
            if (right.LineStyle != Aspose.Cells.CellBorderType.None)
                span.VqO4VQ7aD = right;
            if (bottom.LineStyle != Aspose.Cells.CellBorderType.None)
                span.KrpHvtDJT = bottom;
        }

        /// <summary>
        /// Applies the sheet's conditional formats to a record with a real cell, and only when the
        /// sheet has any. The result's BnoZQKGn4 replaces the record's style. A non-null O2WNIQFKr
        /// sets IsHidden on the record, which later makes BuildStyleAttribute call
        /// AppendInlineStyle and blocks CanExtendSpan's quick path.
        /// </summary>
        void ApplyConditionalFormat(App.Caching.Reporting.CellCacheRecord record)
        {
            if (record.Cell != null && worksheet.ConditionalFormatsOrNull != null && worksheet.ConditionalFormatsOrNull.Count != 0)
            {
                ConditionalFormatResults.ConditionalFormatResult result = PivotTableBorders.BorderWriter.dqj(worksheet, record.Cell, record.Style, true);
                record.Style = result.BnoZQKGn4;
                Aspose.Cells.Style style = result.O2WNIQFKr;
                if (style != null)
                    record.IsHidden = true;
                return;
            }
        }

        /// <summary>
        /// Fills a record that has no style index yet (OutlineLevel of -1) from the column style
        /// and then the row style, so when both exist the row style wins. Conditional formats are
        /// applied afterwards in every case.
        /// </summary>
        void ResolveStyle(App.Caching.Reporting.CellCacheRecord record)
        {
            if (record.OutlineLevel == -1)
            {
                Aspose.Cells.Column column = worksheet.Cells.Columns[record.Sx1NiSOKU];
                if (column != null && column.GetStyleIndex() != -1)
                {
                    record.OutlineLevel = column.GetStyleIndex();
                    record.Style = column.GetShownStyle();
                }
                if (row != null && row.GetStoredStyleIndex() != -1)
                {
                    record.OutlineLevel = row.GetStoredStyleIndex();
                    record.Style = row.ain();
                }
            }
            ApplyConditionalFormat(record);
        }

        /// <summary>
        /// Decides whether a record may join the given span. The span must still be open
        /// (rwOfJ5R9f), neither side may carry shapes, the span's cell must not wrap, the new
        /// column must hold no value, both columns must share the same hidden state, and
        /// BorderMergeChecker.fqe must pass. Equal style indexes with no conditional hiding succeed
        /// at once. Otherwise the checker's Sx1NiSOKU and AMUZ69TPn must also pass, and the span
        /// then takes its right border from the checker.
        /// </summary>
        bool CanExtendSpan(HtmlCellSpans.CellSpan span, App.Caching.Reporting.CellCacheRecord record)
        {
            Aspose.Cells.Column spanColumn = null;
            Aspose.Cells.Column nextColumn = null;
            // When iew(23424) returns true, the tests below are skipped and both column lookups
            // stay null, so the hidden-state test is skipped as well.
            if (Resources2.FeatureFlags.iew(23424))
            {
            }
            else
            {
                if (!span.rwOfJ5R9f)
                    return false;
                if (span.fqb != null || record.caknsuUSr != null)
                    return false;
                Aspose.Cells.Style style = span.fpy == null ? null : span.fpy.GetStyle();
                if (style != null && style.IsTextWrapped)
                    return false;
                if (record.Cell != null && record.Cell.GetCalculationValue() != null)
                    return false;
                spanColumn = worksheet.Cells.Columns[span.gj6yyUVID];
                nextColumn = worksheet.Cells.Columns[record.Sx1NiSOKU];
            }
            if (spanColumn != null && nextColumn != null && spanColumn.IsHidden != nextColumn.IsHidden)
                return false;
            // The checker compares the span's style and the record's style against the workbook's
            // default style.
            HtmlBorderMerging.BorderMergeChecker checker = new HtmlBorderMerging.BorderMergeChecker(workbookExporter.GetDefaultStyle(), span.caknsuUSr, record.Style);
            if (!checker.fqe())
                return false;
            // The same style index and no conditional hiding on either side are enough; the two
            // further checker tests apply only when the styles differ or hiding is involved.
            if (!span.LaShvYNsp && !record.IsHidden && span.AX3tYyyIV == record.OutlineLevel)
                return true;
            if (!checker.Sx1NiSOKU())
                return false;
            if (!checker.AMUZ69TPn())
                return false;
            // The span's right border is replaced by the checker's, which BuildStyleAttribute
            // later writes.
            span.VqO4VQ7aD = checker.caknsuUSr();
            return true;
        }

        /// <summary>
        /// Returns one markup string per span, in span order. A row with no content returns the
        /// column-group strings from BuildColumnClassNames instead. Entries can be null, because
        /// BuildCellMarkup returns null for a zero-width span when hidden columns are removed.
        /// </summary>
        internal ArrayList GetSpanMarkupList()
        {
            ArrayList list = null;
            int index = 0;
            if (Resources2.FeatureFlags.iew(23428))
            {
            }
            else
            {
                if (HasNoContent())
                    return BuildColumnClassNames();
                // A renderer that received no cells still lists every column up to the sheet's
                // last, as empty spans.
                if (spans == null || spans.Count == 0)
                    FillSpansTo(sheetExporter.LastColumnIndex());
                list = new ArrayList(spans.Count);
                index = 0;
            }
            while (index < spans.Count)
            {
                HtmlCellSpans.CellSpan span = (HtmlCellSpans.CellSpan)spans[index];
                string markup = BuildSpanMarkup(span);
                list.Add(markup);
                index += 1;
            }
            return list;
        }

        string BuildSpanMarkup(HtmlCellSpans.CellSpan span)
        {
            // A span with at least one shape anchor gets a wrapper that holds the shapes around
            // the normal cell markup.
            if (span.fqb != null && span.fqb.Count != 0)
                return BuildSpanWithShapes(span);
            else
                return BuildCellMarkup(span);
        }

        /// <summary>
        /// Builds an outer cell with the span's attributes (without the style index) and style,
        /// then the markup of every shape, then fixed wrapper text around the ordinary cell markup
        /// from BuildCellMarkup. The builder is sized at 100 characters per shape plus the length
        /// of the cell markup.
        /// </summary>
        string BuildSpanWithShapes(HtmlCellSpans.CellSpan span)
        {
            string cellMarkup = null;
            System.Text.StringBuilder builder = null;
            if (Resources2.FeatureFlags.iew(23432))
            {
            }
            else
            {
                int shapeCount = span.fqb.Count;
                cellMarkup = BuildCellMarkup(span);
                builder = new System.Text.StringBuilder(100 * shapeCount + cellMarkup.Length);
                AppendCellAttributes(builder, span, false);
                string style = BuildStyleAttribute(span);
                builder.Append(style);
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(617520));
                // Shapes are written from the last one attached to the first.
                int index = shapeCount - 1;
                while (index >= 0)
                {
                    Drawing.Anchors.ShapeAnchor anchor = (Drawing.Anchors.ShapeAnchor)span.fqb[index];
                    string shapeMarkup = BuildShapeMarkup(anchor, span);
                    builder.Append(shapeMarkup);
                    index -= 1;
                }
            }
            builder.Append(Resources2.FeatureFlags.IUuZohKNx(617570));
            builder.Append(Resources2.FeatureFlags.IUuZohKNx(617646));
            builder.Append(Resources2.FeatureFlags.IUuZohKNx(617720));
            builder.Append(cellMarkup);
            builder.Append(Resources2.FeatureFlags.IUuZohKNx(617732));
            builder.Append(Resources2.FeatureFlags.IUuZohKNx(617746));
            builder.Append(Resources2.FeatureFlags.IUuZohKNx(617766));
            builder.Append(Resources2.FeatureFlags.IUuZohKNx(617784));
            return builder.ToString();
        }

        /// <summary>
        /// Writes one positioned image element for a shape, using its Left, Top, Width and Height.
        /// When the workbook exporter has no BasePath, the element is closed at once with no image
        /// source. Otherwise the image is either rendered to PNG and embedded as Base64 or
        /// referenced by its label, and the shape's name and alternative text are added
        /// HTML-encoded.
        /// </summary>
        string BuildShapeMarkup(Drawing.Anchors.ShapeAnchor anchor, HtmlCellSpans.CellSpan span)
        {
            System.Text.StringBuilder builder = null;
            Aspose.Cells.Drawing.Shape shape = null;
            if (Resources2.FeatureFlags.iew(23436))
            {
            }
            else
            {
                builder = new System.Text.StringBuilder(100);
                shape = anchor.GetShape();
                int width = shape.Width;
                int height = shape.Height;
                int left = shape.Left;
                int top = shape.Top;
                // For a merge's top-left span, the offset is moved by whole columns and rows from
                // the span's corner. It adds the widths of columns from gj6yyUVID up to the
                // anchor's GetTopRow value, and the heights of rows from this row up to its
                // GetLeftColumn value. For example, a span at column 2 with a GetTopRow of 4 adds
                // the widths of columns 2 and 3.
                if (span.WTTRXGMbY)
                {
                    if (anchor.GetTopRow() > span.gj6yyUVID)
                    {
                        for (int column = span.gj6yyUVID; column < anchor.GetTopRow(); ++column)
                            left += sheetExporter.GetColumnWidth(column);
                    }
                    if (anchor.GetLeftColumn() > this.GetRowIndex())
                    {
                        for (int rowNumber = this.GetRowIndex(); rowNumber < anchor.GetLeftColumn(); ++rowNumber)
                            top += worksheet.Cells.GetRowHeightPixel(rowNumber);
                    }
                }
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(617798));
                builder.Append(App.CellFormatting.EnumConverters.IntToText(left));
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(617948));
                builder.Append(App.CellFormatting.EnumConverters.IntToText(top));
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(617980));
                builder.Append(App.CellFormatting.EnumConverters.IntToText(width));
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(618002));
                builder.Append(App.CellFormatting.EnumConverters.IntToText(height));
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(618026));
                // Returning here skips the image source, name, checkbox and alternative-text
                // parts.
                if (workbookExporter.BasePath == null)
                {
                    builder.Append(Resources2.FeatureFlags.IUuZohKNx(618306));
                    return builder.ToString();
                }
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(618038));
                builder.Append(App.CellFormatting.EnumConverters.IntToText(width));
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(618064));
                builder.Append(App.CellFormatting.EnumConverters.IntToText(height));
            }
            // The shape is drawn to PNG in memory and passed to ToLimitedBase64, which shrinks it
            // until the encoded text is shorter than 32768 characters.
            if (saveOptions.ExportImagesAsBase64)
            {
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(618084));
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(618100));
                MemoryStream imageStream = new MemoryStream();
                Aspose.Cells.Rendering.ImageOrPrintOptions options = new Aspose.Cells.Rendering.ImageOrPrintOptions();
                options.ChartImageType = System.Drawing.Imaging.ImageFormat.Png;
                options.ImageFormat = System.Drawing.Imaging.ImageFormat.Png;
                shape.ToImage(imageStream, options);
                builder.Append(ToLimitedBase64(imageStream));
                imageStream.Close();
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(618148));
            }
            else
            {
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(618154));
                // The label, with or without the prefix, has one fixed substring replaced before
                // it is written.
                if (imagePathPrefix == null)
                    builder.Append(anchor.GetLabel().Replace(Resources2.FeatureFlags.IUuZohKNx(618170), Resources2.FeatureFlags.IUuZohKNx(618176)));
                else
                    builder.Append((imagePathPrefix + anchor.GetLabel()).Replace(Resources2.FeatureFlags.IUuZohKNx(618186), Resources2.FeatureFlags.IUuZohKNx(618192)));
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(618202));
            }
            if (shape.Name != "")
            {
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(618208));
                builder.Append(System.Net.WebUtility.HtmlEncode(shape.Name));
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(618226));
            }
            // Check boxes get extra fixed markup.
            if (shape.MsoDrawingType == Aspose.Cells.Drawing.MsoDrawingType.CheckBox)
            {
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(618232));
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(618260));
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(618280));
            }
            if (shape.AlternativeText != "")
            {
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(618286));
                builder.Append(System.Net.WebUtility.HtmlEncode(shape.AlternativeText));
            }
            builder.Append(Resources2.FeatureFlags.IUuZohKNx(618300));
            builder.Append(Resources2.FeatureFlags.IUuZohKNx(618306));
            return builder.ToString();
        }

        /// <summary>
        /// Base64-encodes the PNG in stream. While the encoded text has 32768 or more characters,
        /// it decodes the current image, shrinks it keeping the aspect ratio, redraws it with
        /// high-quality bicubic scaling and encodes the new PNG. Each pass takes 80 pixels off the
        /// width of a landscape or square image, or 50 off the height of a portrait one; an 800 by
        /// 600 image becomes 720 by 540.
        /// </summary>
        string ToLimitedBase64(MemoryStream stream)
        {
            double width = 0.0;
            double height = 0.0;
            System.Drawing.Image image = null;
            string encoded = null;
            int length = 0;
            bool skipMeasure = Resources2.FeatureFlags.iew(23440);
            if (!skipMeasure)
            {
                // GetBuffer can return more bytes than were written, so only the first
                // stream.Length bytes are encoded.
                encoded = Convert.ToBase64String(stream.GetBuffer(), 0, (int)stream.Length);
                length = encoded.Length;
            }
            while (skipMeasure || length >= 32768)
            {
                if (!skipMeasure)
                {
                    width = 0.0;
                    height = 0.0;
                    image = System.Drawing.Image.FromStream(stream);
                    // Width is reduced when the image is at least as wide as it is tall; the
                    // second test therefore only catches portrait images.
                    if (image.Width >= image.Height)
                    {
                        width = image.Width - 80;
                        height = width * image.Height / image.Width;
                    }
                    else if (image.Height >= image.Width)
                    {
                        height = image.Height - 50;
                        width = height * image.Width / image.Height;
                    }
                }
                skipMeasure = false;
                System.Drawing.Bitmap resized = new System.Drawing.Bitmap((int)width, (int)height, image.PixelFormat);
                System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(resized);
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(image, 0, 0, resized.Width, resized.Height);
                // The stream is replaced so that a further pass, if needed, reads the smaller
                // image.
                stream = new MemoryStream();
                resized.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                encoded = Convert.ToBase64String(stream.GetBuffer(), 0, (int)stream.Length);
                length = encoded.Length;
            }
            return encoded;
        }

        /// <summary>
        /// Appends the opening of a cell tag with these attributes: the column count when uRqK2mFgP
        /// exceeds 1, and the row count when fpz exceeds 1. It adds a pixel height converted from
        /// span.fqc() points when span.method_0() is true, and the style index when includeOutline
        /// is set and AX3tYyyIV is neither 15 nor -1. It adds the pixel width from f612cyF4O when
        /// IncludeAllStyles is set or the span has shapes.
        /// </summary>
        void AppendCellAttributes(System.Text.StringBuilder builder, HtmlCellSpans.CellSpan span, bool includeOutline)
        {
            if (Resources2.FeatureFlags.iew(23444))
                return;
            builder.Append(Resources2.FeatureFlags.IUuZohKNx(618324));
            if (span.uRqK2mFgP > 1)
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(618334)).Append(App.CellFormatting.EnumConverters.IntToText(span.uRqK2mFgP));
            if (span.fpz > 1)
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(618356)).Append(App.CellFormatting.EnumConverters.IntToText(span.fpz));
            if (span.method_0())
            {
                double height = span.fqc();
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(618378)).Append(App.CellFormatting.EnumConverters.IntToText(textMeasurer.PointsToPixels(height)));
            }
            if (includeOutline && span.AX3tYyyIV != 15 && span.AX3tYyyIV != -1)
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(618398)).Append(App.CellFormatting.EnumConverters.IntToText(span.AX3tYyyIV));
            if (IncludeAllStyles || span.fqb != null)
            {
                int width = span.f612cyF4O();
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(618418)).Append(App.CellFormatting.EnumConverters.IntToText(width));
            }
        }

        /// <summary>
        /// Builds the span's style attribute text. The parts come in this order: a fixed piece for
        /// widened non-merged spans, a fixed piece for conditionally hidden spans, right and bottom
        /// borders, height in points, width in points, and inline style for conditionally hidden
        /// spans. Each test of builder.Length against 8 decides whether a separator goes before the
        /// next part.
        /// </summary>
        string BuildStyleAttribute(HtmlCellSpans.CellSpan span)
        {
            System.Text.StringBuilder builder = null;
            bool bordersWritten = true;
            if (Resources2.FeatureFlags.iew(23448))
            {
            }
            else
            {
                builder = new System.Text.StringBuilder(100);
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(618436));
                if (span.uRqK2mFgP > 1 && !span.WTTRXGMbY)
                    builder.Append(Resources2.FeatureFlags.IUuZohKNx(618456));
                if (span.LaShvYNsp)
                    builder.Append(Resources2.FeatureFlags.IUuZohKNx(618496));
                // bordersWritten is cleared here, when only the right border is present, or when
                // the bottom border string is null; the fixed suffix after the borders is added
                // only when it stays set.
                if (span.VqO4VQ7aD == null && span.KrpHvtDJT == null)
                    bordersWritten = false;
                else
                {
                    if (span.VqO4VQ7aD != null)
                    {
                        string right = BuildBorderStyle(span.VqO4VQ7aD, Aspose.Cells.BorderType.RightBorder);
                        if (right != null)
                        {
                            if (builder.Length > 8)
                                builder.Append(Resources2.FeatureFlags.IUuZohKNx(618534));
                            builder.Append(right);
                        }
                    }
                    if (span.KrpHvtDJT == null)
                        bordersWritten = false;
                    else
                    {
                        string bottom = BuildBorderStyle(span.KrpHvtDJT, Aspose.Cells.BorderType.BottomBorder);
                        if (bottom == null)
                            bordersWritten = false;
                        else
                        {
                            if (builder.Length > 8)
                                builder.Append(Resources2.FeatureFlags.IUuZohKNx(618540));
                            builder.Append(bottom);
                        }
                    }
                }
            }
            if (bordersWritten)
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(618546));
            if (span.method_0())
            {
                if (builder.Length > 8)
                    builder.Append(Resources2.FeatureFlags.IUuZohKNx(618552));
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(618558)).Append(App.CellFormatting.EnumConverters.DoubleToText(span.fqc())).Append(Resources2.FeatureFlags.IUuZohKNx(618576));
            }
            // Width is written only under IncludeAllStyles or for spans with shapes; a width of 0
            // writes only the separator.
            if (!IncludeAllStyles && span.fqb == null)
                span.f612cyF4O();
            else
            {
                int width = span.f612cyF4O();
                if (builder.Length > 8)
                    builder.Append(Resources2.FeatureFlags.IUuZohKNx(618584));
                if (width != 0)
                {
                    // Width is held in pixels and converted to points through PixelsToPoints.
                    builder.Append(Resources2.FeatureFlags.IUuZohKNx(618590)).Append(App.CellFormatting.EnumConverters.DoubleToText(textMeasurer.PixelsToPoints(width))).Append(Resources2.FeatureFlags.IUuZohKNx(618606));
                    builder.Append(Resources2.FeatureFlags.IUuZohKNx(618614));
                }
            }
            if (span.LaShvYNsp)
                AppendInlineStyle(span, builder);
            builder.Append(Resources2.FeatureFlags.IUuZohKNx(618620));
            string result = builder.ToString();
            // A result equal to the fixed string tested here is replaced by an empty string.
            if (result.Equals(Resources2.FeatureFlags.IUuZohKNx(618626)))
                result = "";
            return result;
        }

        /// <summary>
        /// Runs only when iew(23452) returns true. It writes the font, then the four borders when
        /// the border collection's method_4() is true, then the background, all taken from the
        /// span's style.
        /// </summary>
        void AppendInlineStyle(HtmlCellSpans.CellSpan span, System.Text.StringBuilder builder)
        {
            if (Resources2.FeatureFlags.iew(23452))
            {
                System.Text.StringBuilder style = new System.Text.StringBuilder(350);
                AppendFont(span.caknsuUSr.Font, style);
                Aspose.Cells.BorderCollection borders = span.caknsuUSr.UDnuGM9HW();
                if (borders != null && borders.method_4())
                {
                    string border = BuildBorderStyle(borders[Aspose.Cells.BorderType.TopBorder], Aspose.Cells.BorderType.TopBorder);
                    style.Append(border + Resources2.FeatureFlags.IUuZohKNx(618648));
                    border = BuildBorderStyle(borders[Aspose.Cells.BorderType.LeftBorder], Aspose.Cells.BorderType.LeftBorder);
                    style.Append(border + Resources2.FeatureFlags.IUuZohKNx(618654));
                    border = BuildBorderStyle(borders[Aspose.Cells.BorderType.BottomBorder], Aspose.Cells.BorderType.BottomBorder);
                    style.Append(border + Resources2.FeatureFlags.IUuZohKNx(618660));
                    border = BuildBorderStyle(borders[Aspose.Cells.BorderType.RightBorder], Aspose.Cells.BorderType.RightBorder);
                    style.Append(border + Resources2.FeatureFlags.IUuZohKNx(618666));
                }
                AppendBackground(span.caknsuUSr, style);
                builder.Append(style.ToString());
            }
        }

        /// <summary>
        /// Runs only when iew(23456) returns true, and starts from fixed default background and
        /// foreground texts. A solid fill writes the style's ForegroundColor as the background. Any
        /// other pattern writes both colors plus a pattern name from PatternNames.cUrZR86PD, and
        /// None keeps the defaults. A color is written only when its internal color's method_2()
        /// returns false.
        /// </summary>
        public void AppendBackground(Aspose.Cells.Style style, System.Text.StringBuilder builder)
        {
            if (Resources2.FeatureFlags.iew(23456))
            {
                string background = Resources2.FeatureFlags.IUuZohKNx(618672);
                string foreground = Resources2.FeatureFlags.IUuZohKNx(618684);
                string pattern = "";
                switch (style.Pattern)
                {
                    case Aspose.Cells.BackgroundType.None:
                        break;
                    case Aspose.Cells.BackgroundType.Solid:
                        if (!style.InternalForegroundColor.method_2())
                            background = Resources2.FeatureFlags.IUuZohKNx(618714) + App.CellFormatting.EnumConverters.ColorToRgbHex(style.ForegroundColor);
                        pattern = Resources2.FeatureFlags.IUuZohKNx(618720);
                        break;
                    default:
                        if (!style.InternalBackgroundColor.method_2())
                            background = Resources2.FeatureFlags.IUuZohKNx(618696) + App.CellFormatting.EnumConverters.ColorToRgbHex(style.BackgroundColor);
                        if (!style.InternalForegroundColor.method_2())
                            foreground = Resources2.FeatureFlags.IUuZohKNx(618702) + App.CellFormatting.EnumConverters.ColorToRgbHex(style.ForegroundColor);
                        pattern = Resources2.FeatureFlags.IUuZohKNx(618708) + FillPatternNames.PatternNames.cUrZR86PD(style.Pattern);
                        break;
                }
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(618734) + background + Resources2.FeatureFlags.IUuZohKNx(618760) + foreground + pattern);
            }
        }

        /// <summary>
        /// Writes the size, color, italic, weight, strike-out or underline (or a fixed text when
        /// neither is set) and the font name.
        /// </summary>
        void AppendFont(Aspose.Cells.Font font, System.Text.StringBuilder builder)
        {
            if (Resources2.FeatureFlags.iew(23460))
                return;
            builder.Append(Resources2.FeatureFlags.IUuZohKNx(618790) + App.CellFormatting.EnumConverters.IntToText(font.Size) + Resources2.FeatureFlags.IUuZohKNx(618814)).Append(Resources2.FeatureFlags.IUuZohKNx(618824) + App.CellFormatting.EnumConverters.ColorToRgbHex(font.Color) + Resources2.FeatureFlags.IUuZohKNx(618842));
            if (font.IsItalic)
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(618848));
            builder.Append(Resources2.FeatureFlags.IUuZohKNx(618888) + App.CellFormatting.EnumConverters.IntToText(font.GetWeight()) + Resources2.FeatureFlags.IUuZohKNx(618916)).Append(Resources2.FeatureFlags.IUuZohKNx(618922));
            if (font.IsStrikeout)
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(618958));
            if (font.Underline != Aspose.Cells.FontUnderlineType.None)
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(618986));
            if (!font.IsStrikeout && font.Underline == Aspose.Cells.FontUnderlineType.None)
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(619010));
            builder.Append(Resources2.FeatureFlags.IUuZohKNx(619022) + font.Name + Resources2.FeatureFlags.IUuZohKNx(619054));
        }

        /// <summary>
        /// Builds the full markup of one cell: attributes, formula, style, optional number-color
        /// and link wrappers, and content. Content starts from the parts returned by
        /// HtmlWriterHelper.rwOfJ5R9f (kind, text, format), and when the span has width it may be
        /// clipped. Strings are split after the last character that fits, and other values that do
        /// not fit become a row of # characters. A span without a cell goes to
        /// BuildEmptyCellMarkup.
        /// </summary>
        string BuildCellMarkup(HtmlCellSpans.CellSpan span)
        {
            if (span.fpy == null)
                return BuildEmptyCellMarkup(span);
            System.Text.StringBuilder builder = new System.Text.StringBuilder(300);
            // A zero-width span is dropped, by returning null, when hidden columns are to be
            // removed.
            if (span.f612cyF4O() == 0 && saveOptions.HiddenColDisplayType == Aspose.Cells.HtmlHiddenColDisplayType.Remove)
                return null;
            string style = BuildStyleAttribute(span);
            AppendCellAttributes(builder, span, true);
            string content = "";
            Aspose.Cells.Cell cell = span.fpy;
            if (cell.GetCalculationValue() != null && cell.Type != Aspose.Cells.CellValueType.IsNull)
            {
                string[] parts = HtmlWriterHelpers.HtmlWriterHelper.rwOfJ5R9f(cell);
                if (parts != null)
                {
                    string kind = parts[0];
                    content = parts[1];
                    string format = parts[2];
                    char typeCode = kind[0];
                    // Available width is the sum of the span's column widths, from gj6yyUVID
                    // across uRqK2mFgP columns, in the measurer's pixels.
                    int availableWidth = sheetExporter.GetWidthSum(span.gj6yyUVID, span.gj6yyUVID + span.uRqK2mFgP);
                    // With no width, the text is only encoded by foc and the clipping below is
                    // skipped.
                    if (availableWidth == 0)
                        content = HtmlWriterHelpers.HtmlWriterHelper.foc(content, saveOptions.ParseHtmlTagInCell);
                    if (availableWidth > 0)
                    {
                        if (typeCode == 's')
                        {
                            // Clearing clipOverflow here also affects every later cell of this
                            // renderer.
                            if (clipOverflow && span.caknsuUSr != null && (span.caknsuUSr.IsTextWrapped || span.caknsuUSr.RotationAngle != 0 || span.caknsuUSr.HorizontalAlignment == Aspose.Cells.TextAlignmentType.Justify))
                                clipOverflow = false;
                            System.Text.StringBuilder text = new System.Text.StringBuilder(content.Length + 100);
                            if (cell.IsRichText())
                            {
                                int usedWidth = 0;
                                ArrayList runs = span.fpy.GetRuns();
                                bool split = false;
                                for (int runIndex = 0; runIndex < runs.Count; ++runIndex)
                                {
                                    Items.TextRun run = (Items.TextRun)runs[runIndex];
                                    if (runIndex == 0 && span.caknsuUSr != null)
                                        span.caknsuUSr.GikXRCuE1();
                                    int fontIndex = -1;
                                    if (run.dkI98XJLd != null && workbookExporter.GetLayout().FontIndexes.ContainsKey(run.dkI98XJLd.GetIndex()))
                                        fontIndex = (int)workbookExporter.GetLayout().FontIndexes[run.dkI98XJLd.GetIndex()];
                                    // Without clipping, each run is written whole.
                                    if (!clipOverflow)
                                    {
                                        string runMarkup = BuildRunMarkup(run.dkI98XJLd, fontIndex, run.fTCF23FIH);
                                        text.Append(runMarkup);
                                    }
                                    else
                                    {
                                        // Run widths are measured again and stored, and usedWidth
                                        // keeps the running total. For example, with 100 available
                                        // and runs 60 and 70 wide, the first is written whole; the
                                        // second crosses at 60 + 70, leaving 40 pixels for its
                                        // head.
                                        run.Go4brKGQV = textMeasurer.MeasureRun(run.dkI98XJLd, run.fTCF23FIH);
                                        // Only the first run that crosses the available width is
                                        // split. The split point comes from the number of
                                        // characters that fit within the remaining width.
                                        if (!split && usedWidth + run.Go4brKGQV > availableWidth)
                                        {
                                            int remaining = availableWidth - usedWidth;
                                            int fitting = textMeasurer.CountFittingChars(run.dkI98XJLd, run.fTCF23FIH, remaining);
                                            // A negative count from the measurer is treated as
                                            // zero, so the whole run goes after the split marker.
                                            if (fitting < 0)
                                                fitting = 0;
                                            if (fitting > 0)
                                            {
                                                string head = BuildRunMarkup(run.dkI98XJLd, fontIndex, run.fTCF23FIH.Substring(0, fitting));
                                                text.Append(head);
                                            }
                                            text.Append(Resources2.FeatureFlags.IUuZohKNx(619062));
                                            string tail = BuildRunMarkup(run.dkI98XJLd, fontIndex, run.fTCF23FIH.Substring(fitting));
                                            text.Append(tail);
                                            split = true;
                                        }
                                        else
                                        {
                                            string runMarkup = BuildRunMarkup(run.dkI98XJLd, fontIndex, run.fTCF23FIH);
                                            text.Append(runMarkup);
                                        }
                                        usedWidth += run.Go4brKGQV;
                                    }
                                }
                                // A fixed closing text is appended only when a split happened.
                                if (split && clipOverflow)
                                    text.Append(Resources2.FeatureFlags.IUuZohKNx(619120));
                                content = text.ToString();
                            }
                            else
                            {
                                if (!clipOverflow)
                                    content = HtmlWriterHelpers.HtmlWriterHelper.foc(content, saveOptions.ParseHtmlTagInCell);
                                else
                                {
                                    int textWidth = textMeasurer.MeasureText(span.caknsuUSr, content);
                                    // Plain text is split the same way. The encoded head is
                                    // followed by a fixed marker when ParseHtmlTagInCell is set,
                                    // then comes the encoded tail. A closing text follows only
                                    // when a head was written and ParseHtmlTagInCell is set.
                                    if (textWidth > availableWidth)
                                    {
                                        int fitting = textMeasurer.CountFittingCharsForStyle(span.caknsuUSr, content, availableWidth);
                                        if (fitting > 0)
                                        {
                                            string head = HtmlWriterHelpers.HtmlWriterHelper.foc(content.Substring(0, fitting), saveOptions.ParseHtmlTagInCell);
                                            text.Append(head);
                                            if (saveOptions.ParseHtmlTagInCell)
                                                text.Append(Resources2.FeatureFlags.IUuZohKNx(619138));
                                        }
                                        string tail = HtmlWriterHelpers.HtmlWriterHelper.foc(content.Substring(fitting), saveOptions.ParseHtmlTagInCell);
                                        text.Append(tail);
                                        if (fitting > 0 && saveOptions.ParseHtmlTagInCell)
                                            text.Append(Resources2.FeatureFlags.IUuZohKNx(619196));
                                        content = text.ToString();
                                    }
                                    else
                                        content = HtmlWriterHelpers.HtmlWriterHelper.foc(content, saveOptions.ParseHtmlTagInCell);
                                }
                                // Superscript or subscript in the span's font wraps the whole
                                // plain-text content.
                                if (span.caknsuUSr != null)
                                {
                                    Aspose.Cells.Font font = span.caknsuUSr.GikXRCuE1();
                                    if (font != null)
                                    {
                                        if (font.IsSuperscript)
                                            content = Resources2.FeatureFlags.IUuZohKNx(619214) + content + Resources2.FeatureFlags.IUuZohKNx(619228);
                                        else if (font.IsSubscript)
                                            content = Resources2.FeatureFlags.IUuZohKNx(619244) + content + Resources2.FeatureFlags.IUuZohKNx(619258);
                                    }
                                }
                            }
                        }
                        else if (clipOverflow)
                        {
                            // Non-string values get 3 pixels of margin. If they still do not fit,
                            // the content becomes # characters, unless the value is a double,
                            // span.Sx1NiSOKU() is true, and the characters that fit parse to a
                            // number not below cell.IntValue.
                            int textWidth = textMeasurer.MeasureText(span.caknsuUSr, content) + 3;
                            if (textWidth > availableWidth)
                            {
                                bool fillHashes = true;
                                object value = cell.GetCalculationValue();
                                int fitting = textMeasurer.CountFittingCharsForStyle(span.caknsuUSr, content, availableWidth);
                                if (value is double && span.Sx1NiSOKU() && fitting > 0)
                                {
                                    // Any failure while taking or parsing the visible part leaves
                                    // fillHashes set.
                                    try
                                    {
                                        string visible = content.Substring(0, fitting);
                                        int intValue = cell.IntValue;
                                        double visibleValue = App.CellFormatting.EnumConverters.ParseDoubleText(visible);
                                        if (visibleValue >= intValue)
                                            fillHashes = false;
                                    }
                                    catch
                                    {
                                    }
                                }
                                if (fillHashes)
                                {
                                    int hashWidth = textMeasurer.MeasureText(span.caknsuUSr, Resources2.FeatureFlags.IUuZohKNx(619274));
                                    // One more hash than fits is written; for example, an
                                    // available width of 50 with a hash 7 pixels wide gives 50 / 7
                                    // + 1 = 8.
                                    int hashCount = availableWidth / hashWidth + 1;
                                    System.Text.StringBuilder hashes = new System.Text.StringBuilder(hashCount);
                                    for (int hashIndex = 0; hashIndex < hashCount; ++hashIndex)
                                        hashes.Append('#');
                                    content = hashes.ToString();
                                }
                            }
                        }
                    }
                    // The first character of the kind selects extra fixed markup: 'b' and 'e'
                    // always write the format, 'n' writes it only when it is not null, and other
                    // kinds add nothing.
                    switch (typeCode)
                    {
                        case 'b':
                        case 'e':
                            builder.Append(Resources2.FeatureFlags.IUuZohKNx(619334));
                            builder.Append(Resources2.FeatureFlags.IUuZohKNx(619364)).Append(format).Append(Resources2.FeatureFlags.IUuZohKNx(619384));
                            break;
                        case 'n':
                            builder.Append(Resources2.FeatureFlags.IUuZohKNx(619280));
                            if (format != null)
                                builder.Append(Resources2.FeatureFlags.IUuZohKNx(619308)).Append(format).Append(Resources2.FeatureFlags.IUuZohKNx(619328));
                            break;
                    }
                }
            }
            string formula = cell.Formula;
            // An array formula also writes the cell's name; the formula text itself is encoded by
            // fnx.
            if (formula != null && formula.Length > 0)
            {
                if (cell.IsInArray)
                    builder.Append(Resources2.FeatureFlags.IUuZohKNx(619390) + cell.Name + Resources2.FeatureFlags.IUuZohKNx(619424));
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(619430)).Append(HtmlWriterHelpers.HtmlWriterHelper.fnx(formula)).Append(Resources2.FeatureFlags.IUuZohKNx(619452));
            }
            builder.Append(style);
            builder.Append(Resources2.FeatureFlags.IUuZohKNx(619458));
            // A color opening, when present, must be closed after the content, which is why
            // numberColor is tested again below.
            string numberColor = BuildNumberColorStart(span);
            if (numberColor != null)
                builder.Append(numberColor);
            // span.AMUZ69TPn() decides whether a link element is written; its anchor text comes
            // from dkDFni58r and its target from BuildHyperlinkTarget.
            if (span.AMUZ69TPn())
            {
                System.Text.StringBuilder link = new System.Text.StringBuilder(50);
                link.Append(Resources2.FeatureFlags.IUuZohKNx(619464));
                if (span.dkDFni58r != null)
                {
                    link.Append(Resources2.FeatureFlags.IUuZohKNx(619474));
                    link.Append(span.dkDFni58r);
                    link.Append(Resources2.FeatureFlags.IUuZohKNx(619490));
                }
                if (span.fqa != null)
                {
                    string target = BuildHyperlinkTarget(span.fqa);
                    int linkKind = span.fqa.cfv(workbookExporter.Workbook.Worksheets);
                    link.Append(Resources2.FeatureFlags.IUuZohKNx(619496));
                    // Link kind 1 gets an extra fixed prefix only when the export has several
                    // sheets; kinds 0 and 1 get extra fixed text after the target.
                    if (workbookExporter.IsMultipleSheets() && linkKind == 1)
                        link.Append(Resources2.FeatureFlags.IUuZohKNx(619512));
                    link.Append(HtmlWriterHelpers.HtmlWriterHelper.fnx(target));
                    link.Append(Resources2.FeatureFlags.IUuZohKNx(619522));
                    if (linkKind == 0 || linkKind == 1)
                        link.Append(Resources2.FeatureFlags.IUuZohKNx(619528));
                }
                link.Append(Resources2.FeatureFlags.IUuZohKNx(619564));
                builder.Append(link.ToString());
            }
            builder.Append(content);
            if (span.AMUZ69TPn())
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(619570));
            if (numberColor != null)
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(619582));
            builder.Append(Resources2.FeatureFlags.IUuZohKNx(619600));
            return builder.ToString();
        }

        /// <summary>
        /// Returns an opening color element for a numeric cell whose format colors its value, or
        /// null. A custom format (Number 0 with a non-empty Custom) gets its color from
        /// HatchMapper.AKmWeNLTx for the cell's value. Built-in formats 6, 8, 38 and 40 give red
        /// for negative values, and every other format gives no color.
        /// </summary>
        string BuildNumberColorStart(HtmlCellSpans.CellSpan span)
        {
            System.Drawing.Color color;
            if (Resources2.FeatureFlags.iew(23464))
            {
                color = System.Drawing.Color.Red;
            }
            else
            {
                if (span.fpy == null)
                    return null;
                if (span.fpy.Type != Aspose.Cells.CellValueType.IsNumeric)
                    return null;
                color = System.Drawing.Color.Empty;
                switch (span.caknsuUSr.Number)
                {
                    case 0:
                        string custom = span.caknsuUSr.Custom;
                        if (custom != null && custom != "")
                            color = Patterns.HatchMapper.AKmWeNLTx(span.fpy.DoubleValue, custom, color);
                        break;
                    case 6:
                    case 8:
                    case 38:
                    case 40:
                        if (span.fpy.DoubleValue < 0.0)
                            color = System.Drawing.Color.Red;
                        break;
                }
            }
            // Color.Empty means no color element is written.
            if (!color.IsEmpty)
                return Resources2.FeatureFlags.IUuZohKNx(619614) + App.CellFormatting.EnumConverters.ColorToRgbHex(color) + Resources2.FeatureFlags.IUuZohKNx(619646);
            return null;
        }

        /// <summary>
        /// Builds the text for one border side: a fixed side prefix, the line style name from
        /// PatternNames.dqr, and the border color, or a fixed default when InternalColor.method_2()
        /// is true. Sides other than top, left, bottom and right return null, which
        /// BuildStyleAttribute skips.
        /// </summary>
        string BuildBorderStyle(Aspose.Cells.Border border, Aspose.Cells.BorderType side)
        {
            System.Text.StringBuilder builder = null;
            if (Resources2.FeatureFlags.iew(23468))
            {
            }
            else
            {
                builder = new System.Text.StringBuilder(20);
                switch (side)
                {
                    case Aspose.Cells.BorderType.BottomBorder:
                        builder.Append(Resources2.FeatureFlags.IUuZohKNx(619704));
                        break;
                    case Aspose.Cells.BorderType.LeftBorder:
                        builder.Append(Resources2.FeatureFlags.IUuZohKNx(619736));
                        break;
                    case Aspose.Cells.BorderType.RightBorder:
                        builder.Append(Resources2.FeatureFlags.IUuZohKNx(619764));
                        break;
                    case Aspose.Cells.BorderType.TopBorder:
                        builder.Append(Resources2.FeatureFlags.IUuZohKNx(619794));
                        break;
                    default:
                        return null;
                }
            }
            Aspose.Cells.CellBorderType lineStyle = border.LineStyle;
            string lineName = FillPatternNames.PatternNames.dqr(lineStyle);
            builder.Append(lineName);
            if (!border.InternalColor.method_2())
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(619820) + App.CellFormatting.EnumConverters.ColorToRgbHex(border.Color));
            else
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(619828));
            return builder.ToString();
        }

        /// <summary>
        /// Resolves a hyperlink through HtmlWriterHelper.WTTRXGMbY. A link it resolves becomes the
        /// name from BuildUniqueSheetName followed by the area text, with the sheet name emptied
        /// first when it is this sheet. Any other link returns its Address unchanged.
        /// </summary>
        string BuildHyperlinkTarget(Aspose.Cells.Hyperlink link)
        {
            string sheetName = null;
            Aspose.Cells.CellArea area;
            if (HtmlWriterHelpers.HtmlWriterHelper.WTTRXGMbY(workbookExporter.Workbook.Worksheets, link, out sheetName, out area))
            {
                if (sheetName == worksheet.Name)
                    sheetName = "";
                string areaName = HtmlWriterHelpers.HtmlWriterHelper.aGJX1gXEW(area);
                string sheetPart = workbookExporter.BuildUniqueSheetName(sheetName);
                return sheetPart + areaName;
            }
            return link.Address;
        }

        /// <summary>
        /// Wraps one text run. With a known font index (not -1), the encoded text is preceded by a
        /// fixed opening carrying the index and a superscript or subscript marker, and followed by
        /// the matching closing parts. With -1, only the encoded text is returned.
        /// </summary>
        string BuildRunMarkup(Aspose.Cells.Font font, int fontIndex, string text)
        {
            string markup = null;
            if (Resources2.FeatureFlags.iew(23472))
            {
            }
            else
            {
                markup = "";
                if (fontIndex != -1)
                {
                    markup += Resources2.FeatureFlags.IUuZohKNx(619854) + App.CellFormatting.EnumConverters.IntToText(fontIndex) + Resources2.FeatureFlags.IUuZohKNx(619892);
                    if (font.IsSuperscript)
                        markup += Resources2.FeatureFlags.IUuZohKNx(619900);
                    else if (font.IsSubscript)
                        markup += Resources2.FeatureFlags.IUuZohKNx(619914);
                }
                markup += HtmlWriterHelpers.HtmlWriterHelper.foc(text, saveOptions.ParseHtmlTagInCell);
            }
            if (fontIndex != -1)
            {
                if (font.IsSuperscript)
                    markup += Resources2.FeatureFlags.IUuZohKNx(619928);
                else if (font.IsSubscript)
                    markup += Resources2.FeatureFlags.IUuZohKNx(619944);
                markup += Resources2.FeatureFlags.IUuZohKNx(619960);
            }
            return markup;
        }

        /// <summary>
        /// Markup for a span with no cell: attributes including the style index, the style, and the
        /// anchor text from dkDFni58r when present, with no value.
        /// </summary>
        string BuildEmptyCellMarkup(HtmlCellSpans.CellSpan span)
        {
            System.Text.StringBuilder builder = null;
            if (Resources2.FeatureFlags.iew(23476))
            {
            }
            else
            {
                builder = new System.Text.StringBuilder(200);
                string style = BuildStyleAttribute(span);
                AppendCellAttributes(builder, span, true);
                builder.Append(style);
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(619978));
            }
            if (span.dkDFni58r != null)
            {
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(619984));
                builder.Append(span.dkDFni58r);
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(620006));
                builder.Append(Resources2.FeatureFlags.IUuZohKNx(620014));
            }
            builder.Append(Resources2.FeatureFlags.IUuZohKNx(620026));
            return builder.ToString();
        }

        /// <summary>
        /// True only when there is no row object, no span yet, and all four area lists are null or
        /// empty; GetSpanMarkupList then writes column groups instead of cells.
        /// </summary>
        internal bool HasNoContent()
        {
            if (row == null && spans.Count == 0)
                if (MergedAreas == null || MergedAreas.Count == 0)
                    if (Hyperlinks == null || Hyperlinks.Count == 0)
                        if (AnchorAreas == null || AnchorAreas.Count == 0)
                            if (ShapeAnchors == null || ShapeAnchors.Count == 0)
                                return true;
            return false;
        }

        /// <summary>
        /// Returns one cell string per column group from sheetExporter.GetColumnGroups. Only the
        /// first group carries a height: the summed height of all covered rows, as pixels in an
        /// attribute and as points in the style. A group whose Version is above 1 writes that
        /// count, and a Lifetime other than 15 and -1 is written too. The style text is added only
        /// when more than its opening was appended.
        /// </summary>
        internal ArrayList BuildColumnClassNames()
        {
            ArrayList groups = null;
            ArrayList result = null;
            int index = 0;
            App.Caching.CacheEntry group = null;
            System.Text.StringBuilder cellTag = null;
            System.Text.StringBuilder style = null;
            bool skipToSpan = Resources2.FeatureFlags.iew(23480);
            if (!skipToSpan)
            {
                groups = sheetExporter.GetColumnGroups();
                result = new ArrayList(groups.Count);
                index = 0;
            }
            while (skipToSpan || index < groups.Count)
            {
                bool writeSpan = skipToSpan;
                if (!skipToSpan)
                {
                    group = (App.Caching.CacheEntry)groups[index];
                    cellTag = new System.Text.StringBuilder(200);
                    style = new System.Text.StringBuilder(100);
                    cellTag.Append(Resources2.FeatureFlags.IUuZohKNx(620040));
                    style.Append(Resources2.FeatureFlags.IUuZohKNx(620054));
                    if (index == 0)
                    {
                        double height = GetRowsHeight();
                        cellTag.Append(Resources2.FeatureFlags.IUuZohKNx(620074)).Append(App.CellFormatting.EnumConverters.IntToText(textMeasurer.PointsToPixels(height)));
                        style.Append(Resources2.FeatureFlags.IUuZohKNx(620094) + App.CellFormatting.EnumConverters.DoubleToText(height) + Resources2.FeatureFlags.IUuZohKNx(620112));
                    }
                    if (group.Version > 1)
                    {
                        if (style.Length > 8)
                            style.Append(Resources2.FeatureFlags.IUuZohKNx(620120));
                        writeSpan = true;
                    }
                }
                skipToSpan = false;
                if (writeSpan)
                {
                    cellTag.Append(Resources2.FeatureFlags.IUuZohKNx(620126)).Append(App.CellFormatting.EnumConverters.IntToText(group.Version));
                    style.Append(Resources2.FeatureFlags.IUuZohKNx(620148));
                }
                int lifetime = group.Lifetime;
                if (lifetime != 15 && lifetime != -1)
                    cellTag.Append(Resources2.FeatureFlags.IUuZohKNx(620190)).Append(App.CellFormatting.EnumConverters.IntToText(lifetime));
                if (style.Length > 8)
                {
                    style.Append(Resources2.FeatureFlags.IUuZohKNx(620210));
                    cellTag.Append(style.ToString());
                }
                cellTag.Append(Resources2.FeatureFlags.IUuZohKNx(620216));
                string markup = cellTag.ToString();
                result.Add(markup);
                index += 1;
            }
            return result;
        }

        /// <summary>
        /// Sums GetRowHeight, in points, over the covered rows; a renderer at row 10 with
        /// GetRowCount 3 adds rows 10, 11 and 12.
        /// </summary>
        internal double GetRowsHeight()
        {
            double height = 0.0;
            int end = this.GetRowIndex() + this.GetRowCount();
            for (int index = this.GetRowIndex(); index < end; ++index)
                height += worksheet.Cells.GetRowHeight(index);
            return height;
        }
    }
}
