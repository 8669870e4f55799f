/*
 * Writes one worksheet as table markup through HtmlWriter, with most markup text taken from
 * FeatureFlags.GetString and some steps switched off by FeatureFlags.IsSet. Write runs in a fixed
 * order: a table start sized by the SheetExporter's table width, one entry per column group, the
 * rows, then a closing string. Rows come from the sheet's stored rows in order. Gaps between them,
 * and the gap up to the exporter's last row index, are filled by empty-row renderers, and each run
 * of consecutive mergeable empty rows is written as one row with a count. The isFirstRow flag is
 * shared by every flush, and linkPrefix applies to the empty-row renderers created after it is
 * set.
 */
namespace HtmlSheetTables {
    using System;
    using System.Collections;
    using System.Text;
    using Aspose.Cells;
    using App.CellFormatting;
    using App.Caching;
    using SheetHtmlExport;
    using WorksheetHtmlExport;
    using HtmlWorkbookExport;
    using HtmlWriting;
    using Resources2;

    internal class HtmlSheetWriter {
        private HtmlWriter writer;
        private Workbook workbook;
        private Worksheet worksheet;
        private ArrayList items;
        private double factor;
        private int defaultColumnWidth;
        private HtmlWorkbookExporter exporter;
        private SheetExporter sheetExporter;
        /// <summary>
        /// Starts true and is cleared by the first FlushRow, so exactly one renderer per writer
        /// gets IncludeAllStyles.
        /// </summary>
        private bool isFirstRow;
        private HtmlSaveOptions saveOptions;
        private string linkPrefix;

        /// <summary>
        /// A writer of one sheet's table; the sheet's columns, areas, links and shapes are
        /// gathered at once, so its pictures are saved before any row is written.
        /// </summary>
        internal HtmlSheetWriter(HtmlWorkbookExporter exporter, Worksheet worksheet, HtmlWriter writer, string outputPath, string linkPrefix, string resourcePath, string fileSuffix, HtmlSaveOptions saveOptions) {
            this.exporter = exporter;
            this.workbook = exporter.Workbook;
            this.worksheet = worksheet;
            this.writer = writer;
            this.linkPrefix = linkPrefix;
            this.saveOptions = saveOptions;
            this.isFirstRow = true;
            // Cached once so every default-width column entry uses the same pixel width.
            this.defaultColumnWidth = worksheet.Cells.StandardWidthPixels;
            this.sheetExporter = new SheetExporter(exporter, worksheet, writer, outputPath, linkPrefix, resourcePath, fileSuffix, saveOptions);
        }

        /// <summary>
        /// Only renderers created afterwards see the new prefix, because WriteEmptyRows reads
        /// linkPrefix when each empty-row renderer is built.
        /// </summary>
        public void SetLinkPrefix(string a) {
            linkPrefix = a;
        }

        internal void Write() {
            WriteTableStart();
            WriteColumns();
            WriteRows();
            writer.WriteIndented(FeatureFlags.GetString(615906));
        }
        /// <summary>
        /// When flag 23332 is set this returns before anything is written, including the column
        /// widths at the end.
        /// </summary>
        private void WriteRows() {
            if (FeatureFlags.IsSet(23332))
                return;
            Cells a = worksheet.Cells;
            // Holds the row number last written, starting at -1 so that a first stored row above 0
            // gets empty rows 0 to n-1 in front of it.
            int b = -1;
            for (int i = 0; i < a.Rows.Count; i ++) {
                workbook.CheckInterrupt();
                Row row = a.Rows.GetRowByIndex(i);
                int rowNumber =
                row.RowNumber;
                // Example: with stored rows 0 and 3, row 0 is written (b = 0), then row 3 finds 3
                // > 1 and WriteEmptyRows(0, 3) writes rows 1 and 2 first.
                if (rowNumber > b + 1)
                    WriteEmptyRows(b, rowNumber);
                WriteRow(row);
                b = rowNumber;
            }
            // Pads the table up to the exporter's last row index. With b = 3 and a last index of
            // 5, WriteEmptyRows(3, 6) writes rows 4 and 5.
            int lastRowIndex = sheetExporter.LastRowIndex();
            if (b <lastRowIndex)
                WriteEmptyRows(b, lastRowIndex + 1);
            WriteColumnWidths();
        }
        /// <summary>
        /// Both bounds are exclusive, so rows a+1 through b-1 are produced, and nothing happens
        /// when b &lt;= a+1.
        /// </summary>
        private void WriteEmptyRows(int a, int b) {
            SheetRowRenderer pending = null;
            for (int c = a + 1; c < b; c ++) {
                SheetRowRenderer k = sheetExporter.CreateRowContext(null, c);
                k.SetImagePathPrefix(linkPrefix);
                // A mergeable renderer is absorbed by raising the pending renderer's row count by
                // one. Any other renderer flushes the pending one and becomes the new pending run.
                if (CanMergeRows(pending, k))
                    pending.SetRowCount(pending.GetRowCount() + 1);
                else {
                    if (pending != null)
                        FlushRow(pending);
                    pending = k;
                }
            }
            // Flushes the last open run, which the loop itself never writes.
            if (pending != null)
                FlushRow(pending);
        }
        /// <summary>
        /// Merging needs two renderers that both have no Row and no content, so a null pending
        /// renderer (the first one) is never merged.
        /// </summary>
        private bool CanMergeRows(SheetRowRenderer a, SheetRowRenderer b) {
            if (a != null && b != null) {
                if (a.GetRow() == null && a.HasNoContent() &&
                b.GetRow() == null && b.HasNoContent())
                    return true;
                return false;
            }
            return false;
        }
        private void WriteColumnWidths() {
            // Writes only when flag 23336 is set: two opening strings, one line per column from 0
            // through LastColumnIndex inclusive, then two closing strings.
            if (FeatureFlags.IsSet(23336)) {
                writer.WriteIndented(FeatureFlags.GetString(615926));
                writer.WriteIndented(FeatureFlags.GetString(615994));
                int lastColumnIndex = sheetExporter.LastColumnIndex();
                for (int i = 0; i <= lastColumnIndex; i ++) {
                    int width = sheetExporter.GetColumnWidth(i);
                    // Each line carries the exporter's column width both as an integer pixel count
                    // and as the render context's point conversion of that width.
                    double points = exporter.GetRenderContext().PixelsToPoints(width);
                    StringBuilder b = new StringBuilder();
                    b.Append(FeatureFlags.GetString(616068)).Append(
                    EnumConverters.IntToString(width)).Append(
                    FeatureFlags.GetString(616096)).Append(
                    EnumConverters.DoubleToString(points)).Append(
                    FeatureFlags.GetString(616128));
                    writer.WriteIndented(b.ToString());
                }
                writer.WriteIndented(FeatureFlags.GetString(616150));
                writer.WriteIndented(FeatureFlags.GetString(616166));
            }
        }
        private void WriteRow(Row a) {
            SheetRowRenderer renderer = sheetExporter.CreateRowContext(a, a.Index);
            int lastColumn = -1;
            int maxColumn = worksheet.Cells.MaxColumn;
            // Every column from 0 through the sheet's MaxColumn is visited. A cell is added only
            // when its Column differs from the previously added cell's Column.
            for (int i = 0; i <= maxColumn; i ++) {
                Cell cell = worksheet.Cells[a.Index, i];
                if (lastColumn != cell.Column) {
                    renderer.AddCell(cell);
                    lastColumn = cell.Column;
                }
            }
            // Pads the renderer's spans up to the exporter's last column so that every row covers
            // the same columns.
            renderer.FillSpansTo(sheetExporter.LastColumnIndex());
            FlushRow(renderer);
        }
        private void FlushRow(SheetRowRenderer a) {
            // The flag is consumed before WriteRowStart runs, so it goes to whichever renderer is
            // flushed first.
            if (isFirstRow) {
                a.IncludeAllStyles = true;
                isFirstRow = false;
            }
            // A true result means the row is dropped entirely: no spans and no closing string are
            // written.
            if (WriteRowStart(a))
                return;
            ArrayList spans = a.GetSpanMarkupList();
            for (int i = 0; i <spans.Count; i ++) {
                string text = (string)spans[i];
                writer.WriteIndented(text);
            }
            writer.WriteIndented(FeatureFlags.GetString(616192));
        }
        /// <summary>
        /// Builds the row's opening text in two builders. b takes the pixel height and style, b2
        /// takes the point height and row count, and b2 is appended after b.
        /// </summary>
        private bool WriteRowStart(SheetRowRenderer a) {
            StringBuilder b = null;
            StringBuilder b2 = null;
            if (!FeatureFlags.IsSet(23340)) {
                double height = a.GetRowsHeight();
                b = new StringBuilder(100);
                b2 = new StringBuilder(100);
                // Heights at or below 1E-7 count as zero. Such a row is skipped when
                // HiddenRowDisplayType is Remove, and otherwise gets a fixed alternative string.
                if (height > 1E-7) {
                    b.Append(FeatureFlags.GetString(616208));
                    b2.Append(FeatureFlags.GetString(616236));
                    b.Append(exporter.GetRenderContext().PointsToPixels(height));
                    b2.Append(EnumConverters.DoubleToString(height)).Append(
                    FeatureFlags.GetString(616322));
                }
                else {
                    if (saveOptions.HiddenRowDisplayType == HtmlHiddenRowDisplayType.Remove)
                        return true;
                    b.Append(FeatureFlags.GetString(616330));
                    b2.Append(FeatureFlags.GetString(616360));
                }
            }
            // The count is written only for merged runs. A single row, with a count of 1, adds
            // nothing.
            if (a.GetRowCount() > 1)
                b2.Append(FeatureFlags.GetString(616404)).Append(
                EnumConverters.IntToString(a.GetRowCount()));
            Row row = a.GetRow();
            // The row style index is appended only when a Row exists and its index is neither -1
            // nor 15. Empty-row renderers have no Row, so they never carry a style.
            if (row != null && row.GetStyleIndex() != -1 &&
            row.GetStyleIndex() != 15)
                b.Append(FeatureFlags.GetString(616438)).Append(
                EnumConverters.IntToString(row.GetStyleIndex()));
            b.Append(b2.ToString()).Append(FeatureFlags.GetString(616458));
            writer.WriteIndented(b.ToString());
            return false;
        }
        /// <summary>
        /// Column entries are written in the order GetColumnGroups returns them, one WriteColumn
        /// call per CacheEntry.
        /// </summary>
        private void WriteColumns() {
            ArrayList groups = sheetExporter.GetColumnGroups();
            for (int i = 0; i <groups.Count; i ++) {
                CacheEntry entry = (CacheEntry)groups[i];
                WriteColumn(entry);
            }
        }
        private void WriteColumn(CacheEntry a) {
            // When flag 23344 is set, no column entries are written.
            if (FeatureFlags.IsSet(23344))
                return;
            StringBuilder b = new StringBuilder(100);
            // Three cases follow: default width, IsLocked, and the rest. Version is added only
            // when it exceeds 1, and Lifetime serves as the style index unless it is 15.
            if (a.UsesDefaultWidth) {
                b.Append(FeatureFlags.GetString(616466));
                b.Append(FeatureFlags.GetString(616480)).Append(EnumConverters.IntToString(defaultColumnWidth));
                if (a.Version > 1)
                    b.Append(FeatureFlags.GetString(616498)).Append(
                    EnumConverters.IntToString(a.Version));
                b.Append(FeatureFlags.GetString(616514)).Append(
                EnumConverters.DoubleToString(exporter.GetRenderContext().PixelsToPoints(defaultColumnWidth))).Append(
                FeatureFlags.GetString(616546));
            }
            else if (a.IsLocked) {
                int styleIndex =
                a.Lifetime;
                b.Append(FeatureFlags.GetString(616558));
                if (styleIndex != 15)
                    b.Append(FeatureFlags.GetString(616572)).Append(EnumConverters.IntToString(styleIndex));
                b.Append(FeatureFlags.GetString(616592));
                if (a.Version > 1)
                    b.Append(FeatureFlags.GetString(616612)).Append(EnumConverters.IntToString(a.Version));
                // The IsLocked branch chooses between two fixed strings by the save options'
                // HiddenColDisplayType.
                if (saveOptions.HiddenColDisplayType == HtmlHiddenColDisplayType.Remove)
                    b.Append(FeatureFlags.GetString(616628));
                else
                    b.Append(FeatureFlags.GetString(616732));
            }
            else {
                int styleIndex2 =
                a.Lifetime;
                b.Append(FeatureFlags.GetString(616862));
                if (styleIndex2 != 15)
                    b.Append(FeatureFlags.GetString(616876)).Append(EnumConverters.IntToString(styleIndex2));
                b.Append(FeatureFlags.GetString(616896)).Append(EnumConverters.IntToString(a.Priority));
                if (a.Version > 1)
                    b.Append(FeatureFlags.GetString(616914)).Append(EnumConverters.IntToString(a.Version));
                // Priority is written as given and again as Priority * 3 / 4 in integer
                // arithmetic. For example, 64 gives 48, and 65 also gives 48 because 195 / 4
                // truncates.
                b.Append(FeatureFlags.GetString(616930)).Append(EnumConverters.IntToString(
                a.Priority * 3 / 4)).Append(FeatureFlags.GetString(617012));
            }
            writer.WriteIndented(b.ToString());
        }
        private void WriteTableStart() {
            long tableWidth =
            sheetExporter.GetTableWidth();
            // Integer arithmetic truncates the result, so a width of 1000 gives 750 and 1001 gives
            // 750 as well.
            long tableWidthPoints = tableWidth *3 / 4;
            string formatInner = FeatureFlags.GetString(617024) +
            EnumConverters.LongToString(tableWidth) + FeatureFlags.GetString(617128);
            writer.WriteIndented(formatInner.ToString());
            formatInner = FeatureFlags.GetString(617182) + EnumConverters.LongToString(tableWidthPoints) +
            FeatureFlags.GetString(617256);
            writer.WriteIndented(formatInner.ToString());
        }
    }
}
