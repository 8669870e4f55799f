/*
 * Serializes one worksheet into a binary stream of little-endian records; the records written
 * directly here are each a 16-bit type id, a 16-bit payload length and the payload, and the rest
 * come from helper record classes. WriteSheet drives the sequence: a BOF record, an index record
 * with zeroed slots, the sheet settings, a 14-byte placeholder, cell data from the shared write
 * context, then the features block and an EOF record. Offsets that are only known after the cell
 * data exists are patched back by seeking to earlier positions. Each seek is followed by a seek
 * back, so the other methods keep appending at the end. Several sections are switched on or off by
 * Resources2.FeatureFlags.iew with fixed codes.
 */
using Aspose.Cells;
using System;
using System.Collections;
namespace Spreadsheet.Biff
{
    internal class WorksheetSerializer
    {
        private Worksheet worksheet;
        private Cells cells;
        private Workbook workbook;
        private WorksheetCollection worksheets;
        /// <summary>
        /// Shared write state. It supplies the block count and block offsets through T7F0qQHrZ,
        /// writes the cell data through mICNcajAJ, and holds the values that PatchIndexRecord
        /// stores; WriteSheet passes this same object back to PatchIndexRecord.
        /// </summary>
        private BiffSheetWriting.BiffWriteContext context;
        /// <summary>
        /// Caches the cells, workbook and worksheet collection once, so the sheet must already
        /// belong to a workbook; a null Workbook throws here rather than later.
        /// </summary>
        internal WorksheetSerializer(Worksheet sheet, BiffSheetWriting.BiffWriteContext writeContext)
        {
            worksheet = sheet;
            cells = worksheet.Cells;
            workbook = sheet.Workbook;
            worksheets = workbook.Worksheets;
            context = writeContext;
        }
        /// <summary>
        /// Writes the whole sheet substream. The order matters: the index record and the 14-byte
        /// placeholder are written empty before the cell data and filled afterwards, so they must
        /// come first and the patch must come after mICNcajAJ.
        /// </summary>
        internal void WriteSheet(BiffStreams.LittleEndianWriter writer)
        {
            // When iew(6708) returns false nothing is written, not even the BOF or EOF records.
            if (Resources2.FeatureFlags.iew(6708))
            {
                BofRecords.BofRecord bof = new BofRecords.BofRecord(
                    worksheet.Type, worksheets.GetFileFormat());
                bof.Write(writer);
                // Position just past the BOF record, where the index record begins;
                // PatchIndexRecord and WriteDefaultColumnWidth address its fields as offsets from
                // here (+8, +12, +16, +20).
                long bofPosition = writer.GetPosition();
                // Reserves the index record with one zeroed 4-byte slot per block; the count read
                // here must equal the one read in PatchIndexRecord, which fills exactly that many
                // slots.
                WriteIndexRecord(writer, context.T7F0qQHrZ.KoTKlWS43());
                WriteSheetSettings(writer, bofPosition);
                // Placeholder record with type 512 and length 14, followed by 14 zero bytes;
                // PatchIndexRecord later writes 12 bytes into the start of this payload.
                writer.WriteInt16FromInt(512);
                writer.WriteInt16FromInt(14);
                for (int i = 0; i < 14; i++) writer.WriteByte(0);
                // Start of the cell data, right after the placeholder; the block offsets from the
                // context are added to this to make them absolute stream positions.
                int dataStart = (int)writer.GetPosition();
                context.mICNcajAJ(writer);
                PatchIndexRecord(context, writer, bofPosition, dataStart);
                WriteSheetFeatures(writer);
                // With ClearData set, the sheet's cells are emptied after being written, which
                // changes the in-memory workbook, not just the output.
                if (workbook.SaveOptions.ClearData) cells.Clear();
                EofRecords.EofRecord eof = new EofRecords.EofRecord();
                eof.Write(writer);
            }
        }
        /// <summary>
        /// Writes the settings records that precede the cell data. It also receives bofPosition
        /// because WriteDefaultColumnWidth patches the index record from here.
        /// </summary>
        internal void WriteSheetSettings(BiffStreams.LittleEndianWriter writer, long bofPosition)
        {
            // Returns early when iew(6712) is true, so none of these records are written and the
            // default-width slot in the index stays zero.
            if (Resources2.FeatureFlags.iew(6712)) return;
            // Type 13 with a 2-byte payload holding the calculation mode: 0 for Manual, 2 for
            // AutomaticExceptTable and 1 for every other mode.
            writer.WriteInt16FromInt(13);
            writer.WriteInt16FromInt(2);
            switch (worksheet.Workbook.Settings.CalcMode)
            {
                default:
                    writer.WriteInt16FromInt(1);
                    break;
                case CalcModeType.AutomaticExceptTable:
                    writer.WriteUInt16(2);
                    break;
                case CalcModeType.Manual:
                    writer.WriteInt16FromInt(0);
                    break;
            }
            writer.WriteInt16FromInt(12);
            writer.WriteInt16FromInt(2);
            // MaxIteration is truncated to 16 bits by the ushort cast.
            writer.WriteUInt16((ushort)worksheet.Workbook.Settings.MaxIteration);
            writer.WriteInt16FromInt(15);
            writer.WriteInt16FromInt(2);
            // The value is inverted: 0 when method_1 returns true and 1 when it returns false.
            writer.WriteInt16FromInt(worksheet.Workbook.Settings.method_1() ? 0 : 1);
            writer.WriteInt16FromInt(17);
            writer.WriteInt16FromInt(2);
            if (worksheet.Workbook.Settings.Iteration) writer.WriteInt16FromInt(1);
            else writer.WriteInt16FromInt(0);
            writer.WriteInt16FromInt(16);
            writer.WriteInt16FromInt(8);
            // This payload is 8 bytes, so the length written before it is 8 instead of 2.
            writer.WriteDouble(worksheet.Workbook.Settings.MaxChange);
            writer.WriteInt16FromInt(95);
            writer.WriteInt16FromInt(2);
            if (worksheet.Workbook.Settings.RecalculateBeforeSave) writer.WriteInt16FromInt(1);
            else writer.WriteInt16FromInt(0);
            Cells sheetCells = worksheet.Cells;
            PageSetup pageSetup = sheetCells.GetPageSetup();
            writer.WriteInt16FromInt(42);
            writer.WriteInt16FromInt(2);
            if (pageSetup.PrintHeadings) writer.WriteInt16FromInt(1);
            else writer.WriteInt16FromInt(0);
            writer.WriteInt16FromInt(43);
            writer.WriteInt16FromInt(2);
            if (pageSetup.PrintGridlines) writer.WriteInt16FromInt(1);
            else writer.WriteInt16FromInt(0);
            writer.WriteInt16FromInt(130);
            writer.WriteInt16FromInt(2);
            writer.WriteInt16FromInt(1);
            // The outline record is written only when a row or column outline level exists. Only
            // the axis that has levels gets its button size and level count set.
            if ((sheetCells.GetMaxColumnOutlineLevel() > 0) || (sheetCells.GetMaxRowOutlineLevel() > 0))
            {
                OutlineSettingsRecords.OutlineSettingsRecord outline = new OutlineSettingsRecords.OutlineSettingsRecord();
                if (sheetCells.GetMaxColumnOutlineLevel() > 0)
                {
                    // Button size is 17 plus 12 per level and the level count is one more than the
                    // maximum level; for example, a column outline level of 2 gives height 41 and
                    // 3 levels.
                    outline.SetColumnButtonHeight((ushort)(17 + (sheetCells.GetMaxColumnOutlineLevel() * 12)));
                    outline.SetColumnLevels((byte)(sheetCells.GetMaxColumnOutlineLevel() + 1));
                }
                if (sheetCells.GetMaxRowOutlineLevel() > 0)
                {
                    outline.SetRowButtonWidth((ushort)(17 + (sheetCells.GetMaxRowOutlineLevel() * 12)));
                    outline.SetRowLevels((byte)(sheetCells.GetMaxRowOutlineLevel() + 1));
                }

                outline.Write(writer);
            }
            // The selection record must sit between the outline record and the flags record
            // written next.
            WriteSelection(writer);
            // The 32-bit value packs, in little-endian order, type 129 and length 2. The bytes of
            // m that follow are written as its payload.
            writer.WriteInt32(131201);
            byte[] m = BitConverter.GetBytes(worksheet.I4YtpGmGj);
            // Adjusts bits in the raw flag bytes: bit 0 of byte 1 is cleared for percent scaling
            // and set otherwise; bit 6 of byte 0 follows SummaryRowBelow and bit 7 follows
            // SummaryColumnRight. The other bits come unchanged from I4YtpGmGj.
            if (pageSetup.IsPercentScale) m[1] &= 254; else m[1] |= 1;
            if (worksheet.Outline.SummaryRowBelow) m[0] |= 64; else m[0] &= 191;
            if (worksheet.Outline.SummaryColumnRight) m[0] |= 128; else m[0] &= 127;
            writer.WriteAllBytes(m);
            WriteHorizontalPageBreaks(writer);
            WriteVerticalPageBreaks(writer);
            PageHeaderRecords.PageMarginRecord headerMargin = new PageHeaderRecords.PageMarginRecord(true);
            // The header and footer records each receive their three section strings (indices 0, 1
            // and 2) joined into one string.
            headerMargin.eTONKwuqd(pageSetup.GetHeader(0) + pageSetup.GetHeader(1) + pageSetup.GetHeader(2));
            headerMargin.Write(writer);
            PageHeaderRecords.PageMarginRecord footerMargin = new PageHeaderRecords.PageMarginRecord(false);
            footerMargin.eTONKwuqd(pageSetup.GetFooter(0) + pageSetup.GetFooter(1) + pageSetup.GetFooter(2));
            footerMargin.Write(writer);
            writer.WriteInt16FromInt(131);
            writer.WriteInt16FromInt(2);
            if (pageSetup.CenterHorizontally) writer.WriteInt16FromInt(1);
            else writer.WriteInt16FromInt(0);
            writer.WriteInt16FromInt(132);
            writer.WriteInt16FromInt(2);
            if (pageSetup.CenterVertically) writer.WriteInt16FromInt(1);
            else writer.WriteInt16FromInt(0);
            // Each margin is written only when its stored value is non-negative, and the value
            // written is the inch form of that margin.
            if (pageSetup.LeftMargin >= 0)
            {
                writer.WriteInt16FromInt(38);
                writer.WriteInt16FromInt(8);
                writer.WriteDouble(pageSetup.LeftMarginInch);
            }
            if (pageSetup.RightMargin >= 0)
            {
                writer.WriteInt16FromInt(39);
                writer.WriteInt16FromInt(8);
                writer.WriteDouble(pageSetup.RightMarginInch);
            }
            if (pageSetup.TopMargin >= 0)
            {
                writer.WriteInt16FromInt(40);
                writer.WriteInt16FromInt(8);
                writer.WriteDouble(pageSetup.TopMarginInch);
            }
            if (pageSetup.BottomMargin >= 0)
            {
                writer.WriteInt16FromInt(41);
                writer.WriteInt16FromInt(8);
                writer.WriteDouble(pageSetup.BottomMarginInch);
            }
            // The header/footer record is written only when method_4 returns something other than
            // null.
            if (pageSetup.method_4() != null)
            {
                HeaderFooterRecords.HeaderFooterRecord headerFooter = new HeaderFooterRecords.HeaderFooterRecord();
                headerFooter.eTONKwuqd(pageSetup.method_4());
                headerFooter.Write(writer);
            }
            PageSetupRecords.PageSetupRecord setupRecord = new PageSetupRecords.PageSetupRecord();
            setupRecord.gk1NnpXI7(pageSetup.BuildSetupRecord());
            setupRecord.Write(writer);
            PrinterSettingsRecords.PrintScaleRecord scaleRecord = new PrinterSettingsRecords.PrintScaleRecord();
            scaleRecord.eTONKwuqd(pageSetup); scaleRecord.Write(writer);
            // ajn is handled in two ways. An ArrayList is treated as raw byte blocks and written
            // verbatim, and a single byte array is wrapped in an EmbeddedBlobRecord. A null value
            // or any other type writes nothing.
            object extraData = worksheet.ajn();
            if (extraData != null) if (extraData is ArrayList)
                {
                    foreach (byte[] block in (ArrayList)extraData) writer.WriteAllBytes(block);
                }
                else if (extraData is byte[])
                {
                    BackgroundPictureRecords.EmbeddedBlobRecord blobRecord = new BackgroundPictureRecords.EmbeddedBlobRecord();
                    blobRecord.diEZUyIOd((byte[])extraData);
                    blobRecord.Write(writer);
                }
            // Custom property records are written only when OMrgASfB2 is not null and properties
            // exist. Each record writes itself through eTONKwuqd(writer) instead of Write.
            if (worksheet.OMrgASfB2() != null && worksheet.CustomProperties.Count > 0)
            {
                for (int i = 0; i < worksheet.CustomProperties.Count; i++)
                {
                    Aspose.Cells.Properties.CustomProperty property = worksheet.CustomProperties[i];
                    SheetCustomPropertyRecords.CustomPropertyRecord propertyRecord = new SheetCustomPropertyRecords.CustomPropertyRecord(
                        property);
                    propertyRecord.eTONKwuqd(writer);
                }
            }
            // For a protected sheet, each permission that is not allowed gets its own record with
            // payload 1, and allowed permissions produce no record. The method_2 value is written
            // only when it is nonzero, as the two bytes of the value cast to short.
            if (worksheet.IsProtected)
            {
                if (!worksheet.Protection.AllowEditingContent)
                {
                    writer.WriteInt16FromInt(18);
                    writer.WriteInt16FromInt(2);
                    writer.WriteInt16FromInt(1);
                }
                if (!worksheet.Protection.AllowEditingScenario)
                {
                    writer.WriteInt16FromInt(221);
                    writer.WriteInt16FromInt(2);
                    writer.WriteInt16FromInt(1);
                }
                if (!worksheet.Protection.AllowEditingObject)
                {
                    writer.WriteInt16FromInt(99);
                    writer.WriteInt16FromInt(2);
                    writer.WriteInt16FromInt(1);
                }
                if (worksheet.Protection.method_2() != 0)
                {
                    writer.WriteInt16FromInt(19);
                    writer.WriteInt16FromInt(2);
                    writer.WriteAllBytes(BitConverter.GetBytes((short)worksheet.Protection.method_2()));
                }
            }
            // The default column width is written here only when no standard width is set, and it
            // also patches the index record. When a standard width is set, WriteColumnVisibility
            // writes a ColumnDefaultsRecord instead.
            if (!sheetCells.IsStandardWidthSet()) WriteDefaultColumnWidth(writer, (uint)bofPosition);
            WriteColumnInfos(writer);
            WriteAutoFilter(writer);
            if (worksheet.GetSortRecord() != null)
            {
                worksheet.GetSortRecord().Write(writer);
            }
        }
        /// <summary>
        /// Writes the records that follow the cell data, in a fixed order: drawings, header/footer
        /// pictures, comments, pivot tables, the view records, column visibility, raw blocks,
        /// merged areas, conditional formats, hyperlinks, validations and the remaining sheet
        /// features, ending with the tab color.
        /// </summary>
        internal void WriteSheetFeatures(BiffStreams.LittleEndianWriter writer)
        {
            // Returns early when iew(6716) is true; WriteSheet still writes the EOF record
            // afterwards.
            if (Resources2.FeatureFlags.iew(6716)) return;
            if (worksheet.GetShapeContainer() != null && worksheet.GetShapeContainer().Count != 0)
            {
                WorksheetDrawingExport.WorksheetDrawingWriter drawingWriter = new WorksheetDrawingExport.WorksheetDrawingWriter(
                    worksheets, worksheet, worksheet.GetShapeContainer(), writer);
                drawingWriter.WriteShapes();
            }
            // Header and footer pictures are written as one object-data shape record, and only
            // when the collection is present and not empty.
            if (worksheet.Cells.GetPageSetup().GetHeaderFooterPictures() != null && worksheet.Cells.GetPageSetup().GetHeaderFooterPictures().Count != 0)
            {
                ObjectDataRecords.ObjectDataRecord objectData = new ObjectDataRecords.ObjectDataRecord();
                objectData.InitializeShapes(cells.GetPageSetup().GetHeaderFooterPictures());
                objectData.WriteShapeRecord(writer);
            }
            CommentCollection comments = worksheet.Comments;
            if (worksheet.Comments.Count > 0)
            {
                // Only comments for which IsBound returns true produce a record, which carries the
                // cell position, the shape object id, visibility and author.
                foreach (Comment comment in comments) if (comment.IsBound())
                    {
                        global::Biff.LabelRecords.CommentRecord commentRecord = new global::Biff.LabelRecords.CommentRecord();
                        commentRecord.hk9Nbaptb(
                            (ushort)comment.Row, (byte)comment.Column, comment.CommentShape.GetObjectId(),
                            comment.IsVisible, comment.Author);
                        commentRecord.Write(writer);
                    }
            }
            if (worksheet.ExistingPivotTables != null && worksheet.ExistingPivotTables.Count != 0)
            {
                foreach (Aspose.Cells.Pivot.PivotTable pivotTable in worksheet.ExistingPivotTables)
                    pivotTable.WriteRecords(writer);
            }

            // The sheet view record is always written; the zoom record only when the zoom differs
            // from 100.
            global::Biff.WindowRecords.SheetViewRecord sheetView = new global::Biff.WindowRecords.SheetViewRecord(
                FileFormatType.Default);
            sheetView.WriteWindowInfo(worksheet);
            sheetView.Write(writer);

            if (worksheet.Zoom != 100)
            {
                global::Biff.SimpleRecords.ZoomRecord zoomRecord = new global::Biff.SimpleRecords.ZoomRecord(
                    worksheet.Zoom);
                zoomRecord.Write(writer);
            }
            if (worksheet.ViewType == ViewType.PageLayoutView)
            {
                global::Biff.PageLayoutRecords.PageLayoutViewRecord layoutView = new global::Biff.PageLayoutRecords.PageLayoutViewRecord();
                layoutView.hk9Nbaptb(worksheet);
                layoutView.Write(writer);
            }

            // Panes are written only when present, as a frozen pane when IsPanesFrozen is true and
            // as a split pane otherwise.
            if (worksheet.GetPanes() != null)
            {
                global::Biff.PaneRecords.PanesRecord panesRecord = new global::Biff.PaneRecords.PanesRecord();
                if (worksheet.IsPanesFrozen()) panesRecord.WritePane(worksheet.GetPanes());
                else panesRecord.WriteSplitPane(worksheet.GetPanes());
                panesRecord.Write(writer);
            }

            global::Biff.SelectionLists.AnchorEntryList anchors = worksheet.GetAnchorEntries();
            if (anchors != null && anchors.Count > 0)
            {
                foreach (global::Biff.Selections.PaneSelection anchor in anchors)
                {
                    global::Biff.SelectionRecords.AnchorRecord anchorRecord = new global::Biff.SelectionRecords.AnchorRecord();
                    anchorRecord.WriteSelection(anchor); anchorRecord.Write(writer);
                }
            }
            WriteColumnVisibility(writer);
            // DEq1unbZr holds raw byte blocks that are written verbatim, with no record framing
            // added.
            if (worksheet.DEq1unbZr() != null)
            {
                ArrayList blocks = worksheet.DEq1unbZr();
                if (blocks.Count > 0)
                {
                    foreach (byte[] block in blocks) writer.WriteAllBytes(block);
                }
            }
            WriteRowBlocks(writer);
            WriteConditionalFormats(writer);
            WriteHyperlinks(writer);
            // The list record and the individual validation records are written only when the
            // list's hk9Nbaptb returns true. After that, each validation is written only if its
            // own hk9Nbaptb returns true.
            if (worksheet.Validations.Count != 0)
            {
                global::Biff.ValidationRecords.DataValidationListRecord validationList = new global::Biff.ValidationRecords.DataValidationListRecord();
                if (validationList.hk9Nbaptb(worksheet.Validations))
                {
                    validationList.Write(writer);
                    for (int i = 0; i < worksheet.Validations.Count; i++)
                    {
                        Aspose.Cells.Validation validation = worksheet.Validations[i];
                        DataValidationRecords.DataValidationReader validationRecord = new DataValidationRecords.DataValidationReader(
                            worksheet);
                        if (validationRecord.hk9Nbaptb(validation)) validationRecord.Write(writer);
                    }
                }
            }
            // Scenario data and the unparsed records below are likewise raw blocks copied straight
            // to the stream.
            if (worksheet.GetScenarioRecords() != null)
            {
                ArrayList blocks = worksheet.GetScenarioRecords();
                if (blocks.Count > 0)
                {
                    foreach (byte[] block in blocks) writer.WriteAllBytes(block);
                }
            }
            if (worksheet.IxhH1MT2o() != null)
            {
                BiffStringRecords.StringRecord stringRecord = new BiffStringRecords.StringRecord();
                stringRecord.WriteString(worksheet.IxhH1MT2o());
                stringRecord.Write(writer);
            }
            if (worksheet.GetUnparsedRecords() != null)
            {
                foreach (byte[] block in worksheet.GetUnparsedRecords())
                    writer.WriteAllBytes(block);
            }
            // For a non-empty table collection, one header record is written, then for each table
            // a table record and three column records, each set up by a different method.
            if (worksheet.wS0Ku9AWC() != null)
            {
                Aspose.Cells.Tables.ListObjectCollection tables = worksheet.wS0Ku9AWC();
                if (tables.Count > 0)
                {
                    TableListHeaderRecords.TableListHeaderRecord tableHeader = new TableListHeaderRecords.TableListHeaderRecord();
                    tableHeader.Write(writer);
                    for (int i = 0; i < tables.Count; i++)
                    {
                        Aspose.Cells.Tables.ListObject table = tables[i];
                        TableFeatureRecords.TableRecord tableRecord = new TableFeatureRecords.TableRecord();
                        tableRecord.I6OuiW0yj(i, table);
                        tableRecord.nCWgOF89p(writer);
                        TableSettingsRecords.TableColumnRecord columnRecord = new TableSettingsRecords.TableColumnRecord();
                        columnRecord.KajZ6me8u(table);
                        columnRecord.Write(writer);
                        columnRecord = new TableSettingsRecords.TableColumnRecord();
                        columnRecord.RinRDDIue(table);
                        columnRecord.Write(writer);
                        columnRecord = new TableSettingsRecords.TableColumnRecord();
                        columnRecord.I6OuiW0yj(table);
                        columnRecord.Write(writer);
                    }
                }
            }
            if (worksheet.GetShapeBlock() != null)
            {
                ShapeBlockRecords.ShapeBlockRecord shapeBlock = new ShapeBlockRecords.ShapeBlockRecord();
                shapeBlock.hk9Nbaptb((byte[])worksheet.GetShapeBlock());
                shapeBlock.Write(writer);
            }
            // Each entry of ajh is cast to a byte array and wrapped in its own
            // ExtraPropertyRecord; a non-byte-array entry throws an InvalidCastException.
            if (worksheet.ajh != null && worksheet.ajh.Count > 0)
            {
                for (int i = 0; i < worksheet.ajh.Count; i++)
                {
                    ExtraPropertyRecords.ExtraPropertyRecord extraRecord = new ExtraPropertyRecords.ExtraPropertyRecord();
                    extraRecord.hk9Nbaptb((byte[])worksheet.ajh[i]);
                    extraRecord.Write(writer);
                }
            }
            if (worksheet.AllowEditRanges != null)
            {
                ProtectedRangeCollection ranges = worksheet.AllowEditRanges;
                for (int i = 0; i < ranges.Count; i++)
                {
                    ProtectedRange range = ranges[i];
                    ProtectedRangeRecords.ProtectedRangeRecord rangeRecord = new ProtectedRangeRecords.ProtectedRangeRecord();
                    rangeRecord.hk9Nbaptb(range);
                    rangeRecord.Write(writer);
                }
            }
            // The tab color record is skipped for an automatic color. It is also skipped when the
            // index is 64, unless the color is of the Theme kind.
            if (!worksheet.Fb6NJxSMhk.IsAutomatic())
            {
                int colorId = worksheet.GetTabColorIndex();
                if (colorId != 64 || worksheet.Fb6NJxSMhk.Kind() == ColorType.Theme)
                {
                    TabColorRecords.TabColorRecord tabColor = new TabColorRecords.TabColorRecord(colorId, worksheet.Fb6NJxSMhk);
                    tabColor.Write(writer);
                }
            }
        }
        /// <summary>
        /// Writes the horizontal page breaks as one record, and only when at least one break
        /// exists.
        /// </summary>
        private void WriteHorizontalPageBreaks(BiffStreams.LittleEndianWriter writer)
        {
            HorizontalPageBreakCollection breaks = cells.RbOwrQjRt();
            if (breaks.Count > 0)
            {
                HorizontalPageBreakRecords.HorizontalPageBreakRecord breakRecord = new HorizontalPageBreakRecords.HorizontalPageBreakRecord(
                    FileFormatType.Default);
                breakRecord.b1dN3ndks(breaks);
                breakRecord.Write(writer);
            }
        }
        /// <summary>
        /// Vertical counterpart of WriteHorizontalPageBreaks.
        /// </summary>
        private void WriteVerticalPageBreaks(BiffStreams.LittleEndianWriter writer)
        {
            VerticalPageBreakCollection breaks = cells.Dl2ahC4dX();
            if (breaks.Count > 0)
            {
                PageBreaks.PageBreakRecord breakRecord = new PageBreaks.PageBreakRecord(
                    FileFormatType.Default);
                breakRecord.WriteBreaks(breaks);
                breakRecord.Write(writer);
            }

        }
        /// <summary>
        /// Stores the current stream position into the index record's field at bofPosition + 16,
        /// then returns to that position and writes the width record there, so the stored value
        /// points at the record written next.
        /// </summary>
        private void WriteDefaultColumnWidth(BiffStreams.LittleEndianWriter writer, uint bofPosition)
        {
            long position = writer.GetPosition();
            writer.SeekTo(bofPosition + 16);
            writer.WriteUInt32((uint)position);
            writer.SeekTo(position);
            DefaultWidth.DefaultColumnWidthRecord widthRecord = new DefaultWidth.DefaultColumnWidthRecord((ushort)cells.Columns.GetStandardWidthInCharacters());
            widthRecord.Write(writer);
        }
        /// <summary>
        /// Writes the column info records in the order QYx7GRaat returns them.
        /// </summary>
        private void WriteColumnInfos(BiffStreams.LittleEndianWriter writer)
        {
            ArrayList columnInfos = cells.Columns.QYx7GRaat();
            foreach (global::Biff.ColumnInfoRecord columnInfo in columnInfos) columnInfo.Write(writer);
        }
        /// <summary>
        /// The entry is filled only when the standard row height in twips is non-negative;
        /// otherwise an empty selection record is written.
        /// </summary>
        private void WriteSelection(BiffStreams.LittleEndianWriter writer)
        {
            Selection.SelectionRecord selection = new Selection.SelectionRecord();
            if (cells.GetStandardHeightTwips() >= 0) selection.WriteEntry(cells.GetDefaultRowHeightOptions(), (ushort)cells.GetStandardHeightTwips());
            selection.Write(writer);
        }
        /// <summary>
        /// The index record has type 523 and a length of 16 + 4 × blockCount, for example 24 for
        /// two blocks. Its payload is four zero 32-bit fields followed by one zero slot per block,
        /// all to be patched later.
        /// </summary>
        private void WriteIndexRecord(BiffStreams.LittleEndianWriter writer, int blockCount)
        {
            writer.WriteInt16(523);
            writer.WriteInt16((short)(16 + (4 * blockCount)));
            writer.WriteInt32(0);
            writer.WriteInt32(0);
            writer.WriteInt32(0);
            writer.WriteInt32(0);
            for (int i = 0; i < blockCount; i++) writer.WriteInt32(0);
        }
        /// <summary>
        /// Fills the reserved fields once the cell data is written. Twelve bytes go into the
        /// placeholder at dataStart - 14, WqAouagAc and ccb go to bofPosition + 8 and + 12, and the
        /// block slots from bofPosition + 20 onward get cce(i) + dataStart. For example, dataStart
        /// 2000 and cce(0) 0 give 2000.
        /// </summary>
        private void PatchIndexRecord(BiffSheetWriting.BiffWriteContext writeContext, BiffStreams.LittleEndianWriter writer, long bofPosition, int dataStart)
        {
            // When iew(6720) returns false nothing is patched and all reserved fields stay zero.
            if (Resources2.FeatureFlags.iew(6720))
            {
                int position = (int)writer.GetPosition();
                writer.SeekTo(dataStart - 14);
                writer.WriteInt32(writeContext.WqAouagAc);
                writer.WriteInt32(writeContext.ccb);
                writer.WriteInt16((short)context.wV9huhZE1);
                writer.WriteInt16((short)context.p0e28cmQG);
                writer.SeekTo(bofPosition + 8);
                writer.WriteInt32(writeContext.WqAouagAc);
                writer.WriteInt32(writeContext.ccb);
                writer.SeekTo(bofPosition + 20);
                int blockCount = writeContext.T7F0qQHrZ.KoTKlWS43();
                for (int i = 0; i < blockCount; i++) writer.WriteInt32(writeContext.T7F0qQHrZ.cce(i) + dataStart);
                // Returns to the end of the stream so that WriteSheetFeatures appends after the
                // cell data.
                writer.SeekTo(position);
            }
        }
        /// <summary>
        /// Every column in the collection is passed to UnhideColumn by its index cast to byte, then
        /// one visibility record is written.
        /// </summary>
        private void WriteColumnVisibility(BiffStreams.LittleEndianWriter writer)
        {
            ColumnVisibility.ColumnVisibilityRecord visibility = new ColumnVisibility.ColumnVisibilityRecord();
            ColumnCollection columns = cells.Columns;
            for (int i = 0; i < columns.Count; i++)
            {
                Column column = columns.GetColumnByIndex(i);
                visibility.UnhideColumn((byte)column.Index);
            }
            visibility.Write(writer);
            if (cells.IsStandardWidthSet())
            {
                StandardWidthRecords.ColumnDefaultsRecord defaults = new StandardWidthRecords.ColumnDefaultsRecord(cells.Columns.GetStandardWidthInCharacters(), worksheets.method_71());
                defaults.Write(writer);
            }
        }
        /// <summary>
        /// Merged areas are written in records of at most 1024 areas. For example, 2500 areas give
        /// chunks 0–1024, 1024–2048 and 2048–2500. A count of exactly 1024 or less takes the
        /// single-record path.
        /// </summary>
        private void WriteRowBlocks(BiffStreams.LittleEndianWriter writer)
        {
            // Returns early when iew(6724) is true.
            if (Resources2.FeatureFlags.iew(6724)) return;
            if (cells.GetMergedAreas().Count > 0)
            {
                if (cells.GetMergedAreas().Count <= 1024)
                {
                    MergedCellRecords.RowBlockRecord rowBlock = new MergedCellRecords.RowBlockRecord(cells.GetMergedAreas());
                    rowBlock.Write(writer);
                }
                else
                {
                    int start = 0;
                    int end = 1024;
                    while (start < cells.GetMergedAreas().Count)
                    {
                        MergedCellRecords.RowBlockRecord rowBlock = new MergedCellRecords.RowBlockRecord(cells.GetMergedAreas(), start, end);
                        rowBlock.Write(writer);
                        start = end;
                        if (end + 1024 < cells.GetMergedAreas().Count) end += 1024;
                        else end = cells.GetMergedAreas().Count;
                    }
                }
            }
        }
        /// <summary>
        /// Writes conditional formatting, which runs only when iew(6728) is true. It first splits
        /// oversized collections, then writes one header or group record per collection and its
        /// rules, and finally writes the entries that are still pending.
        /// </summary>
        private void WriteConditionalFormats(BiffStreams.LittleEndianWriter writer)
        {
            if (Resources2.FeatureFlags.iew(6728))
            {
                if (worksheet.ConditionalFormatsOrNull == null) return;
                ConditionalFormattingCollection formattings = worksheet.ConditionalFormatsOrNull;
                int count = formattings.Count;
                if (count < 1) return;
                // A collection with more than 1026 ranges keeps its first 1026. The rest are moved
                // into new collections appended to the worksheet's own collection, so saving
                // changes the workbook. For example, 2500 ranges end up as 1026, 1026 and 448.
                int maxRanges = 1026;
                // The loop bound is the original count, so the appended pieces are not split
                // again; count is read again afterwards so that they are written.
                for (int k = 0; k < count; k++)
                {
                    FormatConditionCollection conditions = formattings[k];
                    int rangeCount = conditions.RangeCount;
                    if (rangeCount > maxRanges)
                    {
                        int start = maxRanges;
                        while (start < rangeCount)
                        {
                            int length = rangeCount - start;
                            if (length > maxRanges) length = maxRanges;
                            FormatConditionCollection part = new FormatConditionCollection(formattings);
                            part.Copy(conditions, null);
                            // Each piece starts as a full copy; ranges after the piece are cut
                            // first, then those before it, which leaves only start to start +
                            // length.
                            if (start + length < rangeCount) part.RmDlWmivR.RemoveRange(start + length, rangeCount - (start + length));
                            part.RmDlWmivR.RemoveRange(0, start);
                            formattings.AddCollection(part);
                            start += length;
                        }
                        conditions.RmDlWmivR.RemoveRange(maxRanges, rangeCount - maxRanges);
                    }
                }
                count = formattings.Count;
                ArrayList entries = new ArrayList();
                for (int k = 0; k < count; k++)
                {
                    FormatConditionCollection conditions = formattings[k];
                    int ruleCount = 0;
                    int first = entries.Count;
                    int conditionCount = conditions.Count;
                    for (int t = 0; t < conditionCount; t++)
                    {
                        // ruleCount is the number of entries with method_0 true seen so far in
                        // this collection, which gives each entry its position among them.
                        ConditionalFormatEntries.ConditionalFormatEntry entry =
                            new ConditionalFormatEntries.ConditionalFormatEntry(
                            k, conditions[t], ruleCount);
                        entries.Add(entry);
                        if (entry.method_0()) ruleCount++;
                    }
                    // With no method_0 entries, a header record and one ConditionalFormatWriter
                    // record per condition are written. The entries are then dropped from the
                    // pending list, so the final loop skips them.
                    if (ruleCount < 1)
                    {
                        ConditionalFormatHeaderRecords.ConditionalFormatHeaderRecord header = new ConditionalFormatHeaderRecords.ConditionalFormatHeaderRecord();
                        header.b1dN3ndks(conditions, conditions.Count, k);
                        header.Write(writer);
                        for (int p = 0; p < conditionCount; p++)
                        {
                            ConditionalFormatRecords.ConditionalFormatWriter formatWriter =
                                new ConditionalFormatRecords.ConditionalFormatWriter();
                            formatWriter.WriteRule((ConditionalFormatEntries.ConditionalFormatEntry)entries[first + p]);
                            formatWriter.Write(writer);
                        }
                        for (int p = entries.Count - 1; p >= first; p--) entries.RemoveAt(p);
                    }
                    else
                    {
                        // Otherwise a group record counts only the method_0 entries and each of
                        // them is written as a cell-value rule. The collection's entries are
                        // dropped only if every entry had method_0 true and method_1 false;
                        // otherwise all of them are also written by the final loop.
                        ConditionalFormatGroupRecords.ConditionalFormatGroupRecord group =
                            new ConditionalFormatGroupRecords.ConditionalFormatGroupRecord();
                        group.b1dN3ndks(conditions, ruleCount, k);
                        group.Write(writer);
                        bool allHandled = true;
                        for (int p = 0; p < conditionCount; p++)
                        {
                            ConditionalFormatEntries.ConditionalFormatEntry entry = (ConditionalFormatEntries.ConditionalFormatEntry)entries[first + p];
                            if (entry.method_0())
                            {
                                ExpressionRuleRecords.CellValueRuleWriter ruleWriter = new ExpressionRuleRecords.CellValueRuleWriter();
                                ruleWriter.WriteRule(entry);
                                ruleWriter.Write(writer);
                                if (allHandled && entry.method_1()) allHandled = false;
                            }
                            else allHandled = false;
                        }
                        if (allHandled)
                        {
                            for (int p = entries.Count - 1; p >= first; p--) entries.RemoveAt(p);
                        }
                    }
                }
                // The pending entries are written last, after every header or group record.
                // Entries with method_0 true get a single cell record; the others get a cell
                // record built from AiHoroWuP followed by a ConditionalFormatWriter record.
                foreach (ConditionalFormatEntries.ConditionalFormatEntry entry in entries)
                {
                    ConditionalFormatRuleRecords.ConditionalFormatCellRecord cellRecord = new ConditionalFormatRuleRecords.ConditionalFormatCellRecord();
                    if (entry.method_0())
                    {
                        cellRecord.dZdN7yU7F(entry);
                        cellRecord.Write(writer);
                    }
                    else
                    {
                        cellRecord.v3kZoDqdT(entry.AiHoroWuP);
                        cellRecord.Write(writer);
                        ConditionalFormatRecords.ConditionalFormatWriter formatWriter = new ConditionalFormatRecords.ConditionalFormatWriter();
                        formatWriter.WriteRule(entry);
                        formatWriter.Write(writer);
                    }
                }
            }
        }
        /// <summary>
        /// Hyperlinks with a non-empty address are collected into a 10000-byte buffer, and the
        /// buffer is flushed to the stream whenever the next record would not fit, plus once at the
        /// end. Each record gets a 4-byte header: type bytes 184,1 (0x01B8 little-endian) for the
        /// link, and 0,8 for the screen tip. The tip's zero low byte comes from the freshly
        /// allocated, zero-filled buffer.
        /// </summary>
        private void WriteHyperlinks(BiffStreams.LittleEndianWriter writer)
        {
            // Returns early when iew(6732) is true.
            if (Resources2.FeatureFlags.iew(6732)) return;
            if (cells.ajs().Count > 0)
            {
                byte[] buffer = new byte[10000];
                int offset = 0;
                for (int i = 0; i < cells.ajs().Count; i++)
                {
                    Hyperlink link = cells.ajs()[i];
                    if (link.Address != null && link.Address != "")
                    {
                        HyperlinkWriters.HyperlinkRecordWriter linkWriter =
                            new HyperlinkWriters.HyperlinkRecordWriter(link.Area, link.TextToDisplay, link.Address, link);
                        if (offset < buffer.Length) if (offset + 4 + linkWriter.GetData().Length < buffer.Length)
                            {
                                buffer[offset] = 184;
                                buffer[offset + 1] = 1;
                                Array.Copy(BitConverter.GetBytes(linkWriter.GetRecordLength()), 0, buffer, offset + 2, 2);
                                Array.Copy(linkWriter.GetData(), 0, buffer, offset + 4, linkWriter.GetRecordLength());
                                offset += 4 + linkWriter.GetRecordLength();
                            }
                            else
                            {
                                writer.WriteBytes(buffer, offset);
                                buffer = new byte[10000];
                                offset = 0;
                                buffer[0] = 184;
                                buffer[0 + 1] = 1;
                                Array.Copy(BitConverter.GetBytes(linkWriter.GetRecordLength()), 0, buffer, 0 + 2, 2);
                                Array.Copy(linkWriter.GetData(), 0, buffer, 0 + 4, linkWriter.GetRecordLength());
                                offset = 0 + (4 + linkWriter.GetRecordLength());
                            }
                        // A screen tip record is appended right after its link and only when the
                        // tip text is not empty.
                        if (link.ScreenTip != null && link.ScreenTip != "")
                        {
                            HyperlinkTooltipRecords.RangeTextWriter tipWriter = new HyperlinkTooltipRecords.RangeTextWriter();
                            tipWriter.WriteTextRecord(link.Area, link.ScreenTip);
                            if (offset + 4 + tipWriter.GetData().Length < buffer.Length)
                            {
                                buffer[offset + 1] = 8;
                                Array.Copy(BitConverter.GetBytes(tipWriter.GetRecordLength()), 0, buffer, offset + 2, 2);
                                Array.Copy(tipWriter.GetData(), 0, buffer, offset + 4, tipWriter.GetRecordLength());
                                offset += 4 + tipWriter.GetRecordLength();
                            }
                            else
                            {
                                writer.WriteBytes(buffer, offset);
                                buffer = new byte[10000];
                                offset = 0;
                                buffer[0 + 1] = 8;
                                Array.Copy(BitConverter.GetBytes(tipWriter.GetRecordLength()), 0, buffer, 0 + 2, 2);
                                Array.Copy(tipWriter.GetData(), 0, buffer, 0 + 4, tipWriter.GetRecordLength());
                                offset = 0 + (4 + tipWriter.GetRecordLength());
                            }
                        }
                    }
                }
                // Flushes the last partly filled buffer; when no link had an address, offset is 0
                // and nothing is written.
                if (offset != 0) writer.WriteBytes(buffer, offset);
            }
        }
        /// <summary>
        /// Runs only when iew(6736) is true and method_24 is at least 1. It writes an optional
        /// empty record (the 32-bit 155 is type 155 with length 0), then a count record, the filter
        /// column records, and the sort state and sort keys.
        /// </summary>
        private void WriteAutoFilter(BiffStreams.LittleEndianWriter writer)
        {
            if (Resources2.FeatureFlags.iew(6736))
            {
                if (worksheet.method_24() < 1) return;
                if (worksheet.AutoFilter.method_6()) writer.WriteInt32(155);
                writer.WriteInt16FromInt(157);
                writer.WriteInt16FromInt(2);
                writer.WriteUInt16((ushort)worksheet.method_24());
                if (worksheet.AutoFilter.FilterColumnCollection != null && worksheet.AutoFilter.FilterColumnCollection.Count > 0)
                {
                    // When bhx is set the filter is refreshed before its columns are read, so the
                    // records reflect the refreshed state; null columns are skipped.
                    if (worksheet.AutoFilter.bhx) worksheet.AutoFilter.Refresh();
                    FilterColumnCollection filterColumns = worksheet.AutoFilter.FilterColumnCollection;
                    for (int i = 0; i < filterColumns.Count; i++)
                    {
                        FilterColumn filterColumn = filterColumns.GetByIndex(i);
                        if (filterColumn != null)
                        {
                            FilterRecords.AutoFilterColumnRecord columnRecord =
                                new FilterRecords.AutoFilterColumnRecord();
                            columnRecord.BuildFromFilterColumn(filterColumn);
                            columnRecord.WriteTo(writer);
                        }
                    }
                }
                DataSorter sorter = worksheet.AutoFilter.bhv;
                if (sorter != null && sorter.method_0().Count > 0)
                {
                    CellArea sortArea = sorter.GetSortedArea();
                    SortStateRecords.SortStateRecord sortState = new SortStateRecords.SortStateRecord();
                    sortState.dZdN7yU7F(sorter, sortArea);
                    sortState.Write(writer);

                    // Each key area spans the sort area on one axis and the criterion's key index
                    // on the other. For example, with sort area rows 2–10, columns 1–4, a
                    // top-to-bottom sort and key index 3, the key area is rows 2–10, column 3; a
                    // left-to-right sort would give row 3, columns 1–4.
                    foreach (Sorting.SortCriterion criterion in sorter.method_0())
                    {
                        SortKeyRecords.SortKeyRecord sortKey = new SortKeyRecords.SortKeyRecord();
                        CellArea keyArea;
                        keyArea = new CellArea();
                        if (sorter.SortLeftToRight)
                        {
                            keyArea.StartRow = criterion.GetKeyIndex();
                            keyArea.EndRow = criterion.GetKeyIndex();
                            keyArea.StartColumn = sortArea.StartColumn;
                            keyArea.EndColumn = sortArea.EndColumn;
                        }
                        else
                        {
                            keyArea.StartRow = sortArea.StartRow;
                            keyArea.EndRow = sortArea.EndRow;
                            keyArea.StartColumn = criterion.GetKeyIndex();
                            keyArea.EndColumn = criterion.GetKeyIndex();
                        }
                        sortKey.dZdN7yU7F(criterion, keyArea);
                        sortKey.Write(writer);
                    }
                }
            }
        }
    }
}
