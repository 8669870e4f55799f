/*
 * Reads the records of a chart sheet from a binary stream of type-tagged, length-prefixed records
 * and applies them to a worksheet. ApplySheetRecord turns the sheet into a chart sheet holding one
 * new chart, then loops. It sends each known record type to a private reader, which pulls the
 * record body through the loader and sets views, margins, page setup, headers and footers,
 * protection or sheet properties. It skips unknown types by their length and stops at type 130.
 * The reader, sheet and data buffer are shared fields, so the private readers only work after
 * ApplySheetRecord has set them.
 */
namespace WorksheetRecordImport {
    using System;
    using Biff.SelectionLists;
    using App.Styling;
    using BinaryStreams;
    using PaletteReading;
    using RecordFieldCoding;
    using SheetLoadContexts;
    using SheetImportRegistry;
    using BinaryWorkbookLoading;

    /// <summary>
    /// Holds one sheet's parsing state in fields, so a single instance must not parse two sheets at
    /// once.
    /// </summary>
    internal class SheetRecordReader
    {
        private Aspose.Cells.Workbook workbook;
        private WorkbookLoader loader;
        private VarIntReader reader;
        private Aspose.Cells.Worksheet sheet;
        private SheetContext context;
        private WorksheetRegistry registry;
        private int recordType;
        private byte[] data;
        private int recordLength;
        private Aspose.Cells.Cells cells;

        /// <summary>
        /// Takes the workbook and registry from the loader so that records can later be read with
        /// the loader's ReadRecordBytes.
        /// </summary>
        internal SheetRecordReader(WorkbookLoader a)
        {
            Runtime3.Bootstrap.Initialize();
            loader = a;
            workbook = a.workbook;
            registry = a.loadContext;
        }

        internal void ApplySheetRecord(SheetContext a, VarIntReader b)
        {
            // When this check returns true, nothing is read and the sheet is left unchanged.
            if (Resources2.FeatureFlags.iew(18268)) return;
            context = a;
            sheet = a.VK9oDwATV;
            cells = sheet.Cells;
            // The type is set and a chart added before any record is read, so even an empty record
            // stream yields a chart sheet.
            sheet.Type = Aspose.Cells.SheetType.Chart;
            sheet.Charts.QM0wZBEgM(new Aspose.Cells.Charts.Chart(sheet));
            reader = b;
            while (true) {
                // Each pass reads a type first; the readers it calls consume that record's length
                // and body themselves.
                recordType = reader.ReadPackedInt();
                switch (recordType) {
                case 130:
                    // Consumes the single byte after the end type before returning, leaving the
                    // stream just past this sheet's records.
                    reader.Skip(1L);
                    return;
                case 139:
                    ReadSheetViews();
                    break;
                case 476:
                    ReadPageMargins();
                    break;
                case 479:
                    ReadHeaderFooter();
                    break;
                // Record types 550, 551, 552 and 562 each decode one field from offset 0 of their
                // body and store it in a different context member.
                case 550:
                    data = loader.ReadRecordBytes(reader);
                    a.qAxiW0pMW = RecordFieldCodec.AIqQOnRO8(data, 0);
                    break;
                case 551:
                    data = loader.ReadRecordBytes(reader);
                    a.bag = RecordFieldCodec.AIqQOnRO8(data, 0);
                    break;
                case 552:
                    data = loader.ReadRecordBytes(reader);
                    a.Bq1GIAFQ1 = RecordFieldCodec.AIqQOnRO8(data, 0);
                    break;
                case 562:
                    data = loader.ReadRecordBytes(reader);
                    a.Ov64CpJFT = RecordFieldCodec.AIqQOnRO8(data, 0);
                    break;
                case 651:
                    ReadSheetProperties();
                    break;
                case 652:
                    ReadPageSetup();
                    break;
                case 669:
                    ReadSheetProtection();
                    break;
                default:
                    // Unrecognised records are skipped by their declared length, so new record
                    // types do not break parsing.
                    recordLength = reader.ReadVarInt();
                    reader.Skip(recordLength);
                    break;
                }
            }
        }

        private void ReadSheetProperties()
        {
            data = loader.ReadRecordBytes(reader);
            bool colorMissing = false;
            // The colour is parsed from offset 2 and reports through colorMissing when absent;
            // only a present, non-automatic colour becomes the tab colour.
            CellColor tabColor = ColorParser.re6Cq7igq(data, 2, out colorMissing);
            if (!colorMissing && !tabColor.IsAutomatic()) sheet.TabColor = tabColor.ToDrawingColor(workbook);
            sheet.DeZcfebE7(RecordFieldCodec.AIqQOnRO8(data, 10));
        }

        private void ReadSheetViews()
        {
            // Returns before consuming anything when the check is true.
            if (Resources2.FeatureFlags.iew(18272)) return;
            // Skips the one byte after the views-begin type, as the outer loop does for its end
            // record.
            reader.Skip(1L);
            AnchorEntryList anchors = new AnchorEntryList(sheet);
            // A fresh anchor list is attached before any view record is read, even when no view
            // record follows.
            sheet.SetAnchorEntries(anchors);
            while (true) {
                recordType = reader.ReadPackedInt();
                switch (recordType) {
                case 141:
                    data = loader.ReadRecordBytes(reader);
                    // Bit 0 of the first byte is the selected flag, and the zoom is a 32-bit
                    // integer at offset 2, so the body needs at least 6 bytes.
                    sheet.IsSelected = !((data[0] & 1) == 0);
                    sheet.Zoom = BitConverter.ToInt32(data, 2);
                    break;
                case 142:
                    // Type 142 closes the views block; other records inside it are skipped by
                    // length.
                    reader.Skip(1L);
                    return;
                default:
                    recordLength = reader.ReadVarInt();
                    reader.Skip(recordLength);
                    break;
                }
            }
        }

        private void ReadSheetProtection()
        {
            data = loader.ReadRecordBytes(reader);
            Aspose.Cells.Protection protection = sheet.Protection;
            // A 16-bit value at offset 0 goes to method_3; a zero byte at offsets 2 and 6 means
            // editing is allowed, so data[2] = 1 gives AllowEditingContent false.
            protection.method_3(BitConverter.ToUInt16(data, 0));
            protection.AllowEditingContent = data[2] == 0;
            protection.AllowEditingObject = data[6] == 0;
        }

        private void ReadPageMargins()
        {
            data = loader.ReadRecordBytes(reader);
            Aspose.Cells.PageSetup pageSetup = sheet.PageSetup;
            // Six consecutive 8-byte doubles at offsets 0 to 40, so a body shorter than 48 bytes
            // makes BitConverter throw.
            pageSetup.LeftMarginInch = BitConverter.ToDouble(data, 0);
            pageSetup.RightMarginInch = BitConverter.ToDouble(data, 8);
            pageSetup.TopMarginInch = BitConverter.ToDouble(data, 16);
            pageSetup.BottomMarginInch = BitConverter.ToDouble(data, 24);
            pageSetup.HeaderMarginInch = BitConverter.ToDouble(data, 32);
            pageSetup.FooterMarginInch = BitConverter.ToDouble(data, 40);
        }

        private void ReadPageSetup()
        {
            if (Resources2.FeatureFlags.iew(18276)) {
                data = loader.ReadRecordBytes(reader);
                Aspose.Cells.PageSetup pageSetup = sheet.PageSetup;
                // Byte 18 holds flags. Value 2 clear applies paper size and the two integers at
                // offsets 4 and 8. Value 8 clear also applies orientation, where bit 1 means
                // landscape. For example, data[18] = 0x11 sets the paper fields, landscape and a
                // fixed first page number.
                if ((data[18] & 2) == 0) {
                    pageSetup.PaperSize = (Aspose.Cells.PaperSizeType)BitConverter.ToInt32(data, 0);
                    pageSetup.method_16(BitConverter.ToInt32(data, 4));
                    pageSetup.method_18(BitConverter.ToInt32(data, 8));
                    if ((data[18] & 8) == 0) pageSetup.Orientation = (data[18] & 1) != 0 ? Aspose.Cells.PageOrientationType.Landscape : Aspose.Cells.PageOrientationType.Portrait;
                }
                if ((data[18] & 16) != 0) {
                    // The first page number is a 16-bit value at offset 16, and automatic
                    // numbering is turned off only here.
                    pageSetup.FirstPageNumber = BitConverter.ToInt16(data, 16);
                    pageSetup.IsAutoFirstPageNumber = false;
                }
                pageSetup.BlackAndWhite = !((data[18] & 4) == 0);
                pageSetup.PrintDraft = !((data[18] & 32) == 0);
            }
        }

        private void ReadHeaderFooter()
        {
            if (Resources2.FeatureFlags.iew(18280)) {
                data = loader.ReadRecordBytes(reader);
                Aspose.Cells.PageSetup pageSetup = sheet.PageSetup;
                // Byte 0 goes to method_22 before the strings, which start at offset 2.
                pageSetup.method_22(data[0]);
                int b = 2;
                // Strings are read one after another with b advanced by reference, so the six
                // reads must keep this order: header, footer, even header, even footer, first-page
                // header, first-page footer.
                string c = RecordFieldCodec.eekRPfKlg(data, ref b);
                string[] parts = null;
                if (c != null && c != "") {
                    // A non-empty string is split into sections; each non-null section is set at
                    // its index, so sections absent from the string keep their current value.
                    parts = FormulaHost.FormulaConverter.SplitHeaderFooter(c);
                    for (int i = 0; i < parts.Length; i++) if (parts[i] != null) pageSetup.SetHeader(i, parts[i]);
                }
                c = RecordFieldCodec.eekRPfKlg(data, ref b);
                if (c != null && c != "") {
                    parts = FormulaHost.FormulaConverter.SplitHeaderFooter(c);
                    for (int i = 0; i < parts.Length; i++) if (parts[i] != null) pageSetup.SetFooter(i, parts[i]);
                }
                c = RecordFieldCodec.eekRPfKlg(data, ref b);
                if (c != null && c != "") {
                    parts = FormulaHost.FormulaConverter.SplitHeaderFooter(c);
                    for (int i = 0; i < parts.Length; i++) if (parts[i] != null) pageSetup.SetEvenHeader(i, parts[i]);
                }
                c = RecordFieldCodec.eekRPfKlg(data, ref b);
                if (c != null && c != "") {
                    parts = FormulaHost.FormulaConverter.SplitHeaderFooter(c);
                    for (int i = 0; i < parts.Length; i++) if (parts[i] != null) pageSetup.SetEvenFooter(i, parts[i]);
                }
                c = RecordFieldCodec.eekRPfKlg(data, ref b);
                if (c != null && c != "") {
                    parts = FormulaHost.FormulaConverter.SplitHeaderFooter(c);
                    for (int i = 0; i < parts.Length; i++) if (parts[i] != null) pageSetup.SetFirstPageHeader(i, parts[i]);
                }
                c = RecordFieldCodec.eekRPfKlg(data, ref b);
                if (c != null && c != "") {
                    parts = FormulaHost.FormulaConverter.SplitHeaderFooter(c);
                    for (int i = 0; i < parts.Length; i++) if (parts[i] != null) pageSetup.SetFirstPageFooter(i, parts[i]);
                }
            }
        }
    }
}
