/*
 * Reads one pivot table's records from a binary workbook stream and builds a PivotTable that is
 * attached to the worksheet being loaded. LoadPivotTable reads a record type and hands the record
 * to a handler. Each handler reads the record body through the loader, decodes values at fixed
 * byte offsets and bit flags, and may run its own loop over child records until it reaches its
 * closing type. The fields data, recordType and recordLength are scratch state shared by all
 * handlers, so each handler takes what it needs from data before a nested read overwrites it. Row,
 * column, page, data-field and filter records look fields up by position in BaseFields, so the
 * field records must come before them.
 */
using System;
using System.Collections;

using App.CellFormatting;
using Aspose.Cells;
using Aspose.Cells.Pivot;
using PivotDataFieldSettings;

using BinaryRecordEnumConversion;
using DataFieldLinks;
using BinaryWorkbookLoading;
using SheetImportRegistry;
using BinaryStreams;
using SheetLoadContexts;
using Resources2;
using PivotAxisItems;
using PivotAreaReferences;
using PivotCacheFields;
using PivotAreaFormats;
using RecordFieldCoding;

namespace XlsbPivotTables
{
	/// <summary>
	/// Holds per-table parsing state. An instance is reused across calls, and LoadPivotTable resets
	/// the reader, the sheet and the table at the start of each call.
	/// </summary>
	internal class PivotTableLoader
	{
        /// <summary>
        /// Supplies ReadRecordBytes, which every handler uses to consume the body of the record
        /// whose type it has just read.
        /// </summary>
        private WorkbookLoader loader;
		private Workbook				workbook;
		private	WorksheetRegistry	registry;

		private	WorksheetCollection	worksheets;
		private	VarIntReader			reader;

		/// <summary>
		/// The table being filled. It is replaced on each LoadPivotTable call, and every handler
		/// writes into it.
		/// </summary>
		private PivotTable				pivotTable;
		/// <summary>
		/// Type of the most recently read record. The main loop and every nested loop overwrite it,
		/// so it is only meaningful right after ReadPackedInt.
		/// </summary>
		private int						recordType;
		/// <summary>
		/// Body of the most recently read record. Nested readers replace it, so callers read their
		/// offsets from it before they descend.
		/// </summary>
		private byte[]					data;

        private int recordLength;
        private System.Collections.ArrayList items;
        private SheetContext sheetContext;
        private Worksheet worksheet;
        /// <summary>
        /// Captures the workbook and its load context from the workbook loader. The sheet-specific
        /// state is set later, by LoadPivotTable.
        /// </summary>
        internal PivotTableLoader(WorkbookLoader workbookLoader)
		{
			loader	= workbookLoader;
			workbook = workbookLoader.workbook;
			registry	= workbookLoader.loadContext;
            items = new System.Collections.ArrayList();
		}
        /// <summary>
        /// Loops over records until the closing type 315 and then returns. Types without a handler
        /// are skipped by reading their var-int length and skipping that many bytes, which keeps
        /// the stream aligned for records this loader does not understand.
        /// </summary>
        internal void LoadPivotTable(SheetContext context, VarIntReader recordReader)
		{
            this.reader = recordReader;
            this.sheetContext = context;
			this.worksheet = context.VK9oDwATV;
			this.worksheets = context.VK9oDwATV.GetWorksheets();
			// The table is marked loaded and added to the sheet's collection before any record is
			// read, so it stays in the collection even if parsing stops partway.
			this.pivotTable = new PivotTable(worksheet.PivotTables);
            this.pivotTable.IsLoaded = true;
            this.worksheet.PivotTables.Add(pivotTable);
			while (true)
			{
				this.recordType = this.reader.ReadPackedInt();
				switch (this.recordType)
				{
                    case 513:
                        this.ReadStyleInfo();
                        break;
                    case 309:
                        this.ReadRowFields();
						break;
                    case 311:
                        this.ReadColumnFields();
						break;
                    case 314:
                        this.ReadLocation();
						break;
                    case 310:
                    case 312:
                    case 313:
                    case 300:
                    case 302:
                        this.recordLength = this.reader.ReadVarInt();
                        this.reader.Skip(this.recordLength);
						break;
                    case 1062:
                        this.ReadTableExtension();
						break;
                    case 299:
                        this.ReadRowItems();
						break;
                    case 285:
                        this.ReadField();
						break;
                    case 301:
						ReadColumnItems();
						break;
                    case 303:
                        this.ReadFormat();
						break;
                    case 293:
						ReadDataField();
						break;
                    case 601:
                        this.ReadFilter();
						break;
                    // The single byte skipped here takes the place of the length field that the
                    // default branch reads as a var-int. The stream stays aligned only when the
                    // closing record's length takes one byte.
                    case 315:
						reader.Skip(1L);
						pivotTable.IsLoaded = true;
						return;
                    case 289:
                        this.ReadPageField();
						break;
                    case 280:
						ReadDefinition();
						break;
                    case 558:
						ReadConditionalFormat(pivotTable.PivotFormatConditions);
						break;
					// Any type not listed above falls through to a length-and-skip, the same as
					// the explicitly skipped types.
					default:
                        this.recordLength = this.reader.ReadVarInt();
                        this.reader.Skip(this.recordLength);
						break;
				}
			}
		}
        /// <summary>
        /// Decodes the table-definition record. Three Int32 flag words sit at offsets 0, 4 and 8,
        /// then bytes and shorts follow, and from offset 32 comes a sequence of strings. Which
        /// strings are present is decided by flags in those words. The method always returns true.
        /// </summary>
        private bool ReadDefinition()
		{
            this.data = loader.ReadRecordBytes(this.reader);
            int n1 = System.BitConverter.ToInt32(this.data, 0);
            int n2 = System.BitConverter.ToInt32(this.data, 4);
            int n3 = System.BitConverter.ToInt32(this.data, 8);
            // Each flag is tested as (word & mask) >> shift & bit. Here mask 3840 with shift 8
            // isolates bits 8 to 11. For example, n1 = 0x100 sets DisplayImmediateItems, and n1 =
            // 0x200 sets qdt1qFwIY.
            this.pivotTable.DisplayImmediateItems = (((n1 & 3840) >> 8 & 1) == 0 ? 0 : 1) != 0;
            this.pivotTable.qdt1qFwIY = (((n1 & 3840) >> 8 & 2) == 0 ? 0 : 1) != 0;
            // These tests are inverted: the property is true when the bit is clear. For example,
            // n1 = 0x400 makes EnableFieldList false, and n1 = 0 makes it true. ShowDrill and
            // ShowDataTips follow the same pattern on bits 20 and 23.
            this.pivotTable.EnableFieldList = (((n1 & 3840) >> 8 & 4) != 0 ? 0 : 1) != 0;
            this.pivotTable.ShowDrill = (((n1 & 15728640) >> 20 & 1) != 0 ? 0 : 1) != 0;
            this.pivotTable.PrintDrill = (((n1 & 15728640) >> 20 & 2) == 0 ? 0 : 1) != 0;
            this.pivotTable.oYXBwLIiQ = (((n1 & 15728640) >> 20 & 4) == 0 ? 0 : 1) != 0;
            this.pivotTable.ShowDataTips = (((n1 & 15728640) >> 20 & 8) != 0 ? 0 : 1) != 0;
            // Takes the 7-bit value in bits 24 to 30. For example, n1 = 0x05000000 gives 5.
            this.pivotTable.PUjS0cFsT = (n1 & 2130706432) >> 24;
            // A long mask is used so that bit 31 can be tested without an int overflow. A negative
            // n1 sign-extends, still yields 1 after the shift, and so makes ShowRowHeaderCaption
            // false.
            this.pivotTable.ShowRowHeaderCaption = (((n1 & 2147483648L) >> 31 & 1L) != 0L ? 0 : 1) != 0;
            // ShowEmptyRow and ShowEmptyCol come from bits 2 and 3 of n2. Bits 0 and 1 of n2 are
            // not read.
            this.pivotTable.ShowEmptyRow = (((n2 & 15 & 4) == 0 ? 0 : 1) != 0);
            this.pivotTable.ShowEmptyCol = (((n2 & 15 & 8) == 0 ? 0 : 1) != 0);
            this.pivotTable.EnableWizard = (((n2 & 240) >> 4 & 1) == 0 ? 0 : 1) != 0;
            this.pivotTable.EnableDrilldown = (((n2 & 240) >> 4 & 2) == 0 ? 0 : 1) != 0;
            this.pivotTable.EnableFieldDialog = (((n2 & 240) >> 4 & 4) == 0 ? 0 : 1) != 0;
            this.pivotTable.PreserveFormatting = (((n2 & 240) >> 4 & 8) == 0 ? 0 : 1) != 0;
            this.pivotTable.IsAutoFormat = (((n2 & 3840) >> 8 & 1) == 0 ? 0 : 1) != 0;
            this.pivotTable.DisplayErrorString = (((n2 & 3840) >> 8 & 2) == 0 ? 0 : 1) != 0;
            this.pivotTable.DisplayNullString = (((n2 & 3840) >> 8 & 4) == 0 ? 0 : 1) != 0;
            this.pivotTable.PageFieldOrder = (PrintOrderType)((((n2 & 3840) >> 8 & 8) == 0 ? 0 : 1));
            this.pivotTable.SubtotalHiddenPageItems = (((n2 & 61440) >> 12 & 1) == 0 ? 0 : 1) != 0;
            this.pivotTable.ColumnGrand = (((n2 & 61440) >> 12 & 2) == 0 ? 0 : 1) != 0;
            this.pivotTable.RowGrand = (((n2 & 61440) >> 12 & 4) == 0 ? 0 : 1) != 0;
            this.pivotTable.PrintTitles = (((n2 & 61440) >> 12 & 8) == 0 ? 0 : 1) != 0;
            this.pivotTable.ItemPrintTitles = (((n2 & 983040) >> 16 & 2) == 0 ? 0 : 1) != 0;
            this.pivotTable.MergeLabels = (((n2 & 983040) >> 16 & 4) == 0 ? 0 : 1) != 0;
            // These locals decide which optional strings are present at offset 32 onward. They are
            // gathered first because the strings can only be read in order afterwards.
            bool hasSecondName = (((n2 & 983040) >> 16 & 8) == 0 ? 0 : 1) != 0;
            bool hasSkippedString1 = (((n2 & 15728640) >> 20 & 1) == 0 ? 0 : 1) != 0;
            bool hasSkippedString2 = (((n2 & 15728640) >> 20 & 2) == 0 ? 0 : 1) != 0;
            bool hasStyleName = (((n2 & 15728640) >> 20 & 4) == 0 ? 0 : 1) != 0;
            bool hasSkippedString3 = (((n2 & 15728640) >> 20 & 8) == 0 ? 0 : 1) != 0;
            // Mask 0xF0000000, shifted by 28 and tested with 4, checks bit 30 of n2.
            bool hasTag = (((n2 & 4026531840L) >> 28 & 4L) == 0L ? 0 : 1) != 0;
            // The n3 flags assigned here and the presence flags for the error and null strings are
            // inverted, true when their bit is clear. For example, n3 with bit 6 clear means an
            // error string is expected.
            this.pivotTable.QNY0QYjGL = ((n3 & 15 & 1) != 0 ? 0 : 1) != 0;
            this.pivotTable.sN2YfAW3j = ((n3 & 15 & 8) != 0 ? 0 : 1) != 0;
            this.pivotTable.RHAtRjmrO = (((n3 & 240) >> 4 & 1) != 0 ? 0 : 1) != 0;
            bool hasErrorString = (((n3 & 240) >> 4 & 4) != 0 ? 0 : 1) != 0;
            bool hasNullString = (((n3 & 240) >> 4 & 8) != 0 ? 0 : 1) != 0;
            bool hasRowHeaderCaption = (((n3 & 3840) >> 8 & 4) == 0 ? 0 : 1) != 0;
            bool hasColumnHeaderCaption = (((n3 & 3840) >> 8 & 8) == 0 ? 0 : 1) != 0;
            this.pivotTable.IsMultipleFieldFilters = ((((n3 & 3840) >> 8 & 2) != 0 ? 0 : 1) != 0);
            this.pivotTable.FieldListSortAscending = (((n3 & 4096) >> 12 & 1) == 0 ? 0 : 1) != 0;
            // The masked value is shifted only by 12, so it is 4 when bit 14 is set, which makes
            // CustomListSort false. A clear bit 14 makes it true.
            this.pivotTable.CustomListSort = ((n3 & 16384) >> 12 != 0 ? 0 : 1) != 0;
            // Byte 13 is the page-field wrap count. Byte 14 is copied into two properties.
            this.pivotTable.PageFieldWrapCount = this.data[13];
            this.pivotTable.NqVXW1S05 = true;
            this.pivotTable.VmwyYDdsO = true;
            this.pivotTable.ZbWHH1U4k = this.data[14];
            this.pivotTable.QWkglVsqM = this.data[14];
            // The auto-format code is an Int16 at offset 20, mapped through EnumConverters. The
            // cache id is an Int32 at offset 28.
            int n4 = System.BitConverter.ToInt16(this.data, 20);
            this.pivotTable.AutoFormatType = App.CellFormatting.EnumConverters.AutoFormatTypeFromCode(n4);
            this.pivotTable.PivotCacheId = System.BitConverter.ToInt32(this.data, 28);

            // The table name is always present at offset 32. eekRPfKlg advances n5 past each
            // string it reads.
            int n5 = 32;
            this.pivotTable.View.TableName = RecordFieldCodec.eekRPfKlg(this.data, ref n5);
            // The order of these reads must not change. Each optional string starts where the
            // previous present one ended, so reordering them, or dropping a skipped read, would
            // misread every string after it.
            if (hasSecondName == true) this.pivotTable.View.DataFieldCaption = RecordFieldCodec.eekRPfKlg(this.data, ref n5);
            if (hasSkippedString1 == true) RecordFieldCodec.eekRPfKlg(this.data, ref n5);
            if (hasErrorString == true) this.pivotTable.ErrorString = RecordFieldCodec.eekRPfKlg(this.data, ref n5);
            if (hasNullString == true) this.pivotTable.NullString = RecordFieldCodec.eekRPfKlg(this.data, ref n5);
            if (hasSkippedString2 == true) RecordFieldCodec.eekRPfKlg(this.data, ref n5);
            if (hasStyleName == true) this.pivotTable.PivotTableStyleName = RecordFieldCodec.eekRPfKlg(this.data, ref n5);
            if (hasSkippedString3 == true) RecordFieldCodec.eekRPfKlg(this.data, ref n5);
            if (hasTag == true) this.pivotTable.Tag = RecordFieldCodec.eekRPfKlg(this.data, ref n5);
            if (hasColumnHeaderCaption == true) this.pivotTable.ColumnHeaderCaption = RecordFieldCodec.eekRPfKlg(this.data, ref n5);
            if (hasRowHeaderCaption == true) this.pivotTable.RowHeaderCaption = RecordFieldCodec.eekRPfKlg(this.data, ref n5);
            return true;
        }
        /// <summary>
        /// Reads seven Int32 values at offsets 0 to 24: the table's row and column bounds, then the
        /// header row and the first row and column of the data area.
        /// </summary>
        private void ReadLocation()
		{
			data	= this.loader.ReadRecordBytes(this.reader);
			this.pivotTable.FirstRow = System.BitConverter.ToInt32(data, 0);
			this.pivotTable.LastRow = System.BitConverter.ToInt32(data, 4);
			this.pivotTable.FirstColumn = System.BitConverter.ToInt32(data, 8);
			this.pivotTable.LastColumn = System.BitConverter.ToInt32(data, 12);
			this.pivotTable.HeaderFirstRow = System.BitConverter.ToInt32(data, 16);
			this.pivotTable.DataFirstRow = System.BitConverter.ToInt32(data, 20);
			this.pivotTable.DataFirstColumn = System.BitConverter.ToInt32(data, 24);
		}
		/// <summary>
		/// Builds one base field from a field record, then consumes its child item, extension and
		/// sort-scope records until the closing type 286.
		/// </summary>
		private void ReadField()
		{
            PivotField field = new PivotField(this.pivotTable.BaseFields);
            field.Table = this.pivotTable;
            // SourceFieldIndex is the count before the Add, so the k-th field record gets index k.
            // Other records depend on this when they use BaseFields[index].
            field.SourceFieldIndex = this.pivotTable.BaseFields.Count;
            // A cache field is attached only when cache data exists and has an entry at this
            // position. Otherwise SourceCacheField is left unset.
            if (this.pivotTable.CacheData != null && this.pivotTable.CacheData.Fields != null && field.SourceFieldIndex < this.pivotTable.CacheData.Fields.Count) field.SourceCacheField = (PivotCacheField)this.pivotTable.CacheData.Fields[this.pivotTable.BaseFields.Count];
            this.pivotTable.BaseFields.Add(field);
            data = this.loader.ReadRecordBytes(this.reader);
            // The low nibble of byte 0 gives the axis, and bit 3 also marks the field as a data
            // field.
            int n1 = data[0] & 15;
            field.SetAlsoDataField(((data[0] & 8) == 0 ? 0 : 1) != 0);
            // The first set bit wins, tested from bit 0 upward. For example, n1 = 0b1010 gives
            // Column even though bit 3 also makes it a data field. With no bit set, Axis is left
            // unchanged.
            if ((n1 & 1) != 0) field.Axis = PivotFieldType.Row;
            else
            if ((n1 & 2) != 0) field.Axis = PivotFieldType.Column;
            else
            if ((n1 & 4) != 0) field.Axis = PivotFieldType.Page;
            else
            if ((n1 & 8) != 0) field.Axis = PivotFieldType.Data;

            // The number-format index is an Int32 truncated to short and then resolved to a format
            // through the worksheets collection.
            int n2 = System.BitConverter.ToInt32(data, 4);
            field.ViewSettings.NumberFormatIndex = (short)n2;
            field.ViewSettings.NumberFormat = this.worksheets.GikXRCuE1(field.ViewSettings.NumberFormatIndex);
            // When bit 0 of the Int16 at offset 1 is clear, subtotals are cleared. The exception
            // is a field that is both also-data and on the data axis.
            short n3 = System.BitConverter.ToInt16(data, 1);
            if ((n3 & 1) == 0)
                if (!field.IsAlsoDataField() || field.Axis != PivotFieldType.Data) field.SetSubtotals(PivotFieldSubtotalType.None, true);

            // Byte 3 holds the compact-form flag in bit 4 and another flag in bit 7.
            byte flags = data[3];
            field.ShowCompact = ((flags & 16) == 0 ? 0 : 1) != 0;
            field.iW3AtH0Fq = ((flags & 128) == 0 ? 0 : 1) != 0;
            // The Int16 at offset 8 packs the drag, layout and sort flags in bits 0 to 9 and 12 to
            // 15. Bits 10 and 11 are not read.
            short n4 = System.BitConverter.ToInt16(data, 8);
            field.DragToRow = ((n4 & 1) == 0 ? 0 : 1) != 0;
            field.DragToColumn = ((n4 & 2) == 0 ? 0 : 1) != 0;
            field.DragToPage = ((n4 & 4) == 0 ? 0 : 1) != 0;
            field.DragToHide = ((n4 & 8) == 0 ? 0 : 1) != 0;
            field.DragToData = ((n4 & 16) == 0 ? 0 : 1) != 0;
            field.ShowAllItems = ((n4 & 32) == 0 ? 0 : 1) != 0;
            field.ShowInOutlineForm = ((n4 & 64) == 0 ? 0 : 1) != 0;
            field.InsertBlankRow = ((n4 & 128) == 0 ? 0 : 1) != 0;
            field.ShowSubtotalAtTop = ((n4 & 256) == 0 ? 0 : 1) != 0;
            field.IsInsertPageBreaksBetweenItems = ((n4 & 512) == 0 ? 0 : 1) != 0;
            field.IsAutoSort = ((n4 & 4096) == 0 ? 0 : 1) != 0;
            field.IsAscendSort = ((n4 & 8192) == 0 ? 0 : 1) != 0;
            field.IsAutoShow = ((n4 & 16384) == 0 ? 0 : 1) != 0;
            field.IsAscendShow = ((n4 & 32768) == 0 ? 0 : 1) != 0;
            short n5 = System.BitConverter.ToInt16(data, 10);
            // Inverted: new items are included in the filter unless bit 2 of the Int16 at offset
            // 10 is set.
            field.IsIncludeNewItemsInFilter = ((n5 & 4) != 0 ? 0 : 1) != 0;
            field.IsMultipleItemSelectionAllowed = ((n5 & 8) == 0 ? 0 : 1) != 0;
            // The display name begins at offset 20.
            int n6 = 20;
            field.DisplayName = RecordFieldCodec.eekRPfKlg(data, ref n6);


            // All header values have been read by now. The child readers below replace data.
            while (true)
			{
                this.recordType = this.reader.ReadPackedInt();
                switch (this.recordType)
				{
                    case 282:
                        this.ReadItem(field);
						break;
					case 1061:
						ReadFieldExtension(field);
						break;
                    case 286:
						reader.Skip(1L);
						return;
                    // The body of this record is consumed but not decoded. The area itself comes
                    // from the records that ReadPivotArea reads after it.
                    case 459:
                        this.data = this.loader.ReadRecordBytes(this.reader);
                        field.AutoSortScope = new CellFormatOptions();
                        this.ReadPivotArea(field.AutoSortScope);
						break;
					default:
                        recordLength = reader.ReadVarInt();
                        reader.Skip(recordLength);
						break;
				}
			}

		}
        /// <summary>
        /// Reads one item record for a field. A first byte of 1 creates no item, 0 creates a plain
        /// item, and any other value sets that subtotal on the field and still creates an item.
        /// </summary>
        private void ReadItem(PivotField field)
		{
            this.data = this.loader.ReadRecordBytes(this.reader);
			byte n1 = this.data[0];
			switch (n1)
			{
				case 1:
					return;
                case 0:
                    break;
				default:
                    field.SetSubtotals(EnumConverter.ayw(n1), true);
					break;
			}
			PivotItem item = new PivotItem(field.PivotItems);
			field.PivotItems.Add(item);
            // Item flags are in the Int16 at offset 1. Bit 4 is not read. The item index is an
            // Int32 at offset 3, and the name starts at offset 7.
            int n2 = System.BitConverter.ToInt16(data, 1);
            item.IsHidden = (((n2 & 1) == 0 ? 0 : 1) != 0);
            item.SetExpanded(((n2 & 2) == 0 ? 0 : 1) != 0);
            item.SetChildItem(((n2 & 4) == 0 ? 0 : 1) != 0);
            item.SetMissing(((n2 & 8) == 0 ? 0 : 1) != 0);
            item.DetailsHidden = (((n2 & 32) == 0 ? 0 : 1) != 0);
            item.StringItem = (((n2 & 64) == 0 ? 0 : 1) != 0);
            item.Index = System.BitConverter.ToInt32(data, 3);
            int n3 = 7;
            item.OwnName = RecordFieldCodec.eekRPfKlg(data, ref n3);
		}
		/// <summary>
		/// Reads an Int32 count, then that many Int32 field indexes from offset 4. For example, the
		/// body [2, 0, -2] adds BaseFields[0] and then the data pseudo field.
		/// </summary>
		private void ReadRowFields()
		{
			data = loader.ReadRecordBytes(reader);
			int n1 = System.BitConverter.ToInt32(data, 0);
			PivotFieldCollection fields = pivotTable.RowFields;
			int n2 = 4;
			for (int i = 0;i < n1;i++)
			{
				int n3 = System.BitConverter.ToInt32(data, n2);
				// -2 marks the data pseudo field. A new pseudo field is created on the row axis
				// each time -2 appears.
				if (n3 == -2)
				{
					pivotTable.DataPseudoField = new PivotField(pivotTable, pivotTable.DataFields);
					pivotTable.DataPseudoField.SourceFieldIndex = -2;
					pivotTable.DataPseudoField.Axis = PivotFieldType.Row;
					fields.Add(this.pivotTable.DataField);
				}
				else
				{
					// Any other value must be a valid position in BaseFields, so field records
					// have to be loaded first.
					PivotField field = pivotTable.BaseFields[n3];
					field.SourceFieldIndex = n3;
					fields.Add(field);
				}
				// Each entry is 4 bytes, so the entries are read at offsets 4, 8, 12 and so on.
				n2 += 4;
			}
		}
		private void ReadColumnFields()
		{
			data = loader.ReadRecordBytes(reader);
			int n1 = BitConverter.ToInt32(data, 0);
			PivotFieldCollection fields = pivotTable.ColumnFields;
			int n2 = 4;
			for (int i = 0; i < n1; i++)
			{
				int n3 = System.BitConverter.ToInt32(data, n2);
				if (n3 == -2)
				{
					pivotTable.DataPseudoField = new PivotField(pivotTable, pivotTable.DataFields);
					pivotTable.DataPseudoField.SourceFieldIndex = -2;
					pivotTable.DataPseudoField.Axis = PivotFieldType.Column;
					fields.Add(this.pivotTable.DataField);
				}
				else
				{
					PivotField pivotField = this.pivotTable.BaseFields[n3];
					pivotField.SourceFieldIndex = n3;
					fields.Add(pivotField);
				}
				n2 += 4;
			}
		}
        /// <summary>
        /// Reads a page-field record. The field index is at offset 0, the item position at 4,
        /// another Int32 at 8, and a flags byte at 12 tells whether a string follows at 13.
        /// </summary>
        private void ReadPageField()
		{
			data	= loader.ReadRecordBytes(reader);
			int n1	= System.BitConverter.ToInt32(data, 0);

			// The page field is the existing base field at that index, so field records must
			// already be loaded.
			PivotField pivotField = pivotTable.BaseFields[n1];
            pivotTable.PageFields.Add(pivotField);
            pivotField.DataFieldSettings = new PivotDataFieldSettings.DataFieldInfo();
			pivotField.PageFieldLink = new FieldLink(pivotField);
			pivotField.SourceFieldIndex		 = n1;

			// When the value is not 1048830, it is stored and also used as a position in the
			// field's Items to fetch that item's Index. That item must already exist from
			// ReadItem.
			int n2	= BitConverter.ToInt32(data, 4);
			if (n2 != 1048830)
			{
				pivotField.PageFieldLink.IhmuH6lbR = (short)n2;
				pivotField.PageFieldLink.rvCI6DHWR = pivotField.Items[n2].Index;
			}
			pivotField.PageFieldLink.bhk = BitConverter.ToInt32(data, 8);
			byte flags		= data[12];
			int n3 = 13;
			if ((flags & 1) == 1) pivotField.PageFieldLink.bhl = RecordFieldCodec.eekRPfKlg(data, ref n3);
		}
		/// <summary>
		/// Appends a data field. Its position is the data-field count before the Add, and it points
		/// back to the base field named by the Int32 at offset 0.
		/// </summary>
		private void ReadDataField()
		{
			data = loader.ReadRecordBytes(reader);

			PivotFieldCollection dataFields	= pivotTable.DataFields;
			PivotField field	= new PivotField();
			field.OwnerCollection		= dataFields;
			field.SetPosition(dataFields.Count);
			dataFields.Add(field);

			int n1			= System.BitConverter.ToInt32(data, 0);
			field.BaseField		= pivotTable.BaseFields[n1];
            field.SetAlsoDataField(true);

			DataFieldInfo info = field.DataFieldSettings = new DataFieldInfo();
			info.bhh	= field;
			// Byte 4 selects the consolidation function for codes 0 to 10. Any other code leaves
			// the function at its default.
			switch (data[4])
			{
				case 0:
					info.UH3OGF7Nn = ConsolidationFunction.Sum;
					break;
				case 1:
					info.UH3OGF7Nn = ConsolidationFunction.Count;
					break;
				case 2:
					info.UH3OGF7Nn = ConsolidationFunction.Average;
					break;
				case 3:
					info.UH3OGF7Nn = ConsolidationFunction.Max;
					break;
				case 4:
					info.UH3OGF7Nn = ConsolidationFunction.Min;
					break;
				case 5:
					info.UH3OGF7Nn = ConsolidationFunction.Product;
					break;
				case 6:
					info.UH3OGF7Nn = ConsolidationFunction.CountNums;
					break;
				case 7:
					info.UH3OGF7Nn = ConsolidationFunction.StdDev;
					break;
				case 8:
					info.UH3OGF7Nn = ConsolidationFunction.StdDevp;
					break;
				case 9:
					info.UH3OGF7Nn = ConsolidationFunction.Var;
					break;
				case 10:
					info.UH3OGF7Nn = ConsolidationFunction.Varp;
					break;
			}
			// Byte 8 is cast directly to the display format. Offsets 12 and 16 hold two Int32
			// settings, and offset 20 holds the number-format index, truncated to short and
			// resolved through the worksheets.
			info.jlBlUujTK = (PivotFieldDataDisplayFormat)data[8];
			info.chihnSfSD = System.BitConverter.ToInt32(data, 12);
			info.OqXptaWdg = System.BitConverter.ToInt32(data, 16);
			info.Yd9krBOKn = (short)System.BitConverter.ToInt32(data, 20);
			info.UGJM5589e = worksheets.GikXRCuE1(info.Yd9krBOKn);

			// The optional name begins at offset 25 and is read only when byte 24 is 1.
			int n2 = 25;
			if (data[24] == 1) info.wQEwmYBBp = RecordFieldCodec.eekRPfKlg(data, ref n2);
            // An item is added to the data pseudo field only if the pseudo field exists. Data
            // fields read before the row or column record that creates it get no item.
            if (pivotTable.DataField != null)
            {
                PivotItem item = new PivotItem(pivotTable.DataPseudoField.Items);
                pivotTable.DataPseudoField.Items.Add(item);
                item.Index = pivotTable.DataFields.Count - 1;
                item.DataField = field;
            }
		}
        /// <summary>
        /// Reads row items until the closing type 300. Each item becomes an int[] with four header
        /// slots (repeat count, item type, index count and flag bits) followed by one slot per row
        /// field.
        /// </summary>
        private void ReadRowItems()
		{
            data = loader.ReadRecordBytes(reader);
			int n1 = System.BitConverter.ToInt32(data, 0);
			System.Collections.ArrayList rowItems = null;
			int n2 = 0;
			pivotTable.RowItems = rowItems = new System.Collections.ArrayList();
			// For example, 3 row fields give arrays of length 7: slots 0 to 3 are the header and
			// slots 4 to 6 are the field indexes.
			n2 = 4 + pivotTable.RowFields.Count;
			while (true)
			{
				this.recordType = this.reader.ReadPackedInt();
				if (this.recordType == 297)
				{
					// The field slots start at 32767 and are zeroed unless the item type is 1, so
					// only type-1 items keep 32767 in the slots their records do not fill.
					int[] item = new int[n2];
					int j;
					for (j = 4; j < n2; j++) item[j] = 32767;
					rowItems.Add(item);
					// Bit 4096 is set when the data pseudo field sits on the row axis.
					if (pivotTable.DataField != null && pivotTable.DataField.Axis == PivotFieldType.Row) item[3] |= 4096;
                    data = loader.ReadRecordBytes(reader);
					// The Int16 at offset 0 is the number of leading indexes repeated from the
					// previous item. The Int16 at offset 2 is the item type.
					short n3 = System.BitConverter.ToInt16(data, 0);
					short n4 = System.BitConverter.ToInt16(data, 2);
					item[1] = n4;
					// Type 13 adds bits 2560, plus bit 1 when there is more than one data field.
					// Type 14 replaces the flags with 8192, which drops the 4096 bit set above.
					// Type 1 adds 512.
					if (n4 == 13)
					{
						item[3] |= 2560;
						if (pivotTable.BaseFields.CountDataFields() > 1) item[3] |= 1;
					}
					else if (n4 == 14) item[3] = 8192;
					else if (n4 == 1) item[3] |= 512;
					if (n4 != 1)
					{
						for (int k = 4; k < n2; k++) item[k] = 0;
					}
					item[0] = n3;
					// The current item is already in the list, so the previous item is at count -
					// 2. With only one item, "previous" is the item itself and the copy changes
					// nothing.
					if (n3 > 0)
					{
						ArrayList list = null;
						int[] previous = null;
						list = pivotTable.RowItems;
						int count = list.Count;
						if (count > 1) previous = (int[])list[count - 2];
						else previous = (int[])list[count - 1];

						// Copies the first n3 field indexes from the previous item. For example,
						// n3 = 1 copies slot 4 and leaves slots 5 and up for ReadItemIndexes.
						for (int p = 0; p < n3 && 4 + p < item.Length && 4 + p < previous.Length; p++)  item[4 + p] = previous[4 + p];
					}
					ReadItemIndexes(item, n3);
				}
				else if (this.recordType == 300) break;
				else
				{
					this.recordLength = this.reader.ReadVarInt();
					this.reader.Skip(this.recordLength);
				}
			}
            // Skips the closing record's single length byte, the same as the other closing
            // records.
            this.reader.Skip(1L);
		}
		/// <summary>
		/// Fills an item's field slots from child index records. It writes starting after the
		/// repeated prefix and stops at the closing type 298 or 389.
		/// </summary>
		private void ReadItemIndexes(int[] item, int repeatedCount)
		{
			int n1 = 4;
			int n2 = 0;
			// The prefix length is read from item[0], the value stored by the caller.
			int n3 = item[0];
			while (true)
			{
				this.recordType = this.reader.ReadPackedInt();
				switch (this.recordType)
				{
					case 298:
						this.reader.Skip(1L);
						return;
					case 388:
						data = this.loader.ReadRecordBytes(this.reader);
						// Each index record holds packed Int32 values, so the count is the body
						// length divided by 4.
						int n4 = this.data.Length / 4;
						int n5 = 0;
						for (int i = 0; i < n4; i++)
						{
							// Writes start at slot 4 + item[0]. Indexes that fall outside the
							// array are dropped but still counted. For example, with item[0] = 1,
							// a length of 6 and two values, slot 5 is written, slot 6 is dropped,
							// and n2 becomes 2.
							int index = n1 + n3;
							if (index >= 4 && index < item.Length) item[index] = System.BitConverter.ToInt32(this.data, n5);
							n5 += 4;
							n1++;
							n2++;
						}
						break;
					case 389:
						// item[2] is the number of indexes read plus the repeated prefix, which
						// gives 3 in the example above. When the loop ends on 298, item[2] stays
						// 0.
						item[2] = n2 + n3;
						this.reader.Skip(1L);
						return;
                    default:
                        this.recordLength = this.reader.ReadVarInt();
                        this.reader.Skip(this.recordLength);
						break;
				}
			}
		}
		/// <summary>
		/// Does the same as ReadRowItems, but for column fields, and stops at type 302.
		/// </summary>
		private void ReadColumnItems()
		{
            data = loader.ReadRecordBytes(reader);
			int n1 = System.BitConverter.ToInt32(data, 0);
			System.Collections.ArrayList columnItems = null;
			int n2 = 0;
			pivotTable.ColumnItems = columnItems = new System.Collections.ArrayList();
			n2 = 4 + pivotTable.ColumnFields.Count;
			while (true)
			{
				this.recordType = this.reader.ReadPackedInt();
				if (this.recordType == 297)
				{
					int[] item = new int[n2];
					for (int k = 4; k < n2; k++) item[k] = 32767;
					columnItems.Add(item);
					if (pivotTable.DataField != null && pivotTable.DataField.Axis == PivotFieldType.Column) item[3] |= 4096;
                    data = loader.ReadRecordBytes(reader);
					short n3 = System.BitConverter.ToInt16(data, 0);
					short n4 = System.BitConverter.ToInt16(data, 2);
					// Column items also take the Int32 at offset 8, shifted left by one into the
					// flags. For example, 3 adds 6, which sets bits 1 and 2.
					int n5 = System.BitConverter.ToInt32(data, 8);
					item[3] = n5 << 1 | item[3];
					item[1] = n4;
					if (n4 == 13)
					{
						item[3] |= 2560;
						if (pivotTable.BaseFields.CountDataFields() > 1) item[3] |= 1;
					}
					else if (n4 == 14) item[3] = 8192;
					else if (n4 == 1) item[3] |= 512;
					if (n4 != 1)
					{
						for (int m = 4; m < n2; m++) item[m] = 0;
					}
					item[0] = n3;
					if (n3 > 0)
					{
						ArrayList list = null;
						int[] previous = null;
						list = columnItems;
						int count = list.Count;
						// The current item was added already, so count - 2 is the previous column
						// item. When there is a single item, it refers to itself.
						if (count > 1) previous = (int[])list[count - 2];
						else previous = (int[])list[count - 1];

						for (int r = 0; r < n3 && 4 + r < item.Length && 4 + r < previous.Length; r++)  item[4 + r] = previous[4 + r];
					}
					ReadItemIndexes(item, n3);
				}
				else if (this.recordType == 302) break;
				else
				{
					this.recordLength = this.reader.ReadVarInt();
					this.reader.Skip(this.recordLength);
				}
			}

			this.reader.Skip(1L);
		}
		/// <summary>
		/// Reads style display flags from byte 0, then a style name at offset 2. If ReadDefinition
		/// also set a style name, whichever record comes later wins.
		/// </summary>
		private void ReadStyleInfo()
		{
			data	= loader.ReadRecordBytes(reader);
			byte n1		= data[0];

			// Bits 1 to 5 are used. Bit 0 is not read.
			pivotTable.ShowPivotStyleLastColumn = (((n1 & 2) == 0 ? 0 : 1) != 0);
			pivotTable.ShowPivotStyleRowStripes = (((n1 & 4) == 0 ? 0 : 1) != 0);
			pivotTable.ShowPivotStyleColumnStripes = (((n1 & 8) == 0 ? 0 : 1) != 0);
			pivotTable.ShowPivotStyleRowHeader = (((n1 & 16) == 0 ? 0 : 1) != 0);
			pivotTable.ShowPivotStyleColumnHeader = (((n1 & 32) == 0 ? 0 : 1) != 0);

			int n2 = 2;
			pivotTable.PivotTableStyleName = RecordFieldCodec.eekRPfKlg(data, ref n2);
		}
		/// <summary>
		/// Reads a filter header, its optional strings and then its auto-filter records, until the
		/// closing type 602.
		/// </summary>
		private void ReadFilter()
		{
			data = loader.ReadRecordBytes(reader);
			PivotFilter filter = new PivotFilter(worksheet);
			pivotTable.FilterList.Add(filter);
            filter.FieldIndex = System.BitConverter.ToInt32(data, 0);
			filter.CompareValueIndex = System.BitConverter.ToInt32(data, 4);

			// The filter kind, evaluation order, measure index and id are Int32 values at offsets
			// 8 to 20.
			int n1 = System.BitConverter.ToInt32(data, 8);
			filter.FilterKind = EnumConverter.YdSEMLmI4(n1);
			filter.EvaluationOrder = System.BitConverter.ToInt32(data, 12);
			filter.MeasureHierarchyIndex = System.BitConverter.ToInt32(data, 16);
			filter.FilterId = System.BitConverter.ToInt32(data, 20);

			// The string presence flags are bits 0, 2 and 3 of byte 28. The strings start at
			// offset 30 and are read in this fixed order.
			byte n2		= data[28];
			bool hasFirstString		= (((n2 & 1) == 0 ? 0 : 1) != 0);
			bool hasSecondString	= (((n2 & 4) == 0 ? 0 : 1) != 0);
			bool hasThirdString	= (((n2 & 8) == 0 ? 0 : 1) != 0);

			int n3 = 30;
			if (hasFirstString) filter.Description = RecordFieldCodec.eekRPfKlg(data, ref n3);
			if (hasSecondString) filter.Selection = RecordFieldCodec.eekRPfKlg(data, ref n3);
			if (hasThirdString) filter.FilterName = RecordFieldCodec.eekRPfKlg(data, ref n3);
			while (true)
			{
				this.recordType = this.reader.ReadPackedInt();
				switch (this.recordType)
				{
					case 161:
						ReadAutoFilter(filter.Conditions);
						break;
					// At the close, each top-10 column copies its item count to the base field
					// named by FieldIndex, which must be a valid BaseFields position.
					case 602:
						for (int i = 0; i< filter.Conditions.FilterColumnCollection.Count; i++)
						{
							FilterColumn column = filter.Conditions.FilterColumnCollection.GetByIndex(i);
							if (column.FilterType == FilterType.Top10)
							{
								PivotField field = this.pivotTable.BaseFields[filter.FieldIndex];
								field.AutoShowItemCount = ((Top10Filter)column.Filter).Items;
							}
						}
						reader.Skip(1L);
						return;
                    default:
                        this.recordLength = this.reader.ReadVarInt();
                        this.reader.Skip(this.recordLength);
						break;
				}
			}

		}
		/// <summary>
		/// Only bit 0 of byte 4 is taken, as the repeat-item-labels flag.
		/// </summary>
		private void ReadFieldExtension(PivotField field)
		{
			this.data = this.loader.ReadRecordBytes(this.reader);
			field.IsRepeatItemLabels = (((this.data[4] & 1) == 0 ? 0 : 1) != 0);
		}
		/// <summary>
		/// Reads two flags from byte 4: JGKmdG5wv is inverted on bit 4, and bit 2 enables
		/// data-value editing. Then the two alt-text strings are read in sequence from offset 9.
		/// </summary>
		private void ReadTableExtension()
		{
			data = loader.ReadRecordBytes(reader);
			pivotTable.JGKmdG5wv = (((data[4] & 16) != 0 ? 0 : 1) != 0);
			pivotTable.EnableDataValueEditing = (((data[4] & 4) == 0 ? 0 : 1) != 0);

			int n1 = 9;
			pivotTable.AltTextTitle = RecordFieldCodec.eekRPfKlg(data, ref n1);
			pivotTable.AltTextDescription = RecordFieldCodec.eekRPfKlg(data, ref n1);
		}
		private void ReadAutoFilter(AutoFilter autoFilter)
		{
			data	= loader.ReadRecordBytes(reader);
			// Looks up a name for this worksheet. When one is found, it first sets the range.
			// SetRange below is applied afterwards either way.
			Name name	= workbook.Worksheets.Names.SF9q1prHW(FeatureFlags.IUuZohKNx(135420), worksheet.Index);
			if (name != null) autoFilter.SetRangeFromName(name);
			int n1 = System.BitConverter.ToInt32(data, 0);
			System.BitConverter.ToInt32(data, 4);
			int n2 = System.BitConverter.ToInt32(data, 8);
			int n3 = System.BitConverter.ToInt32(data, 12);
			// The range comes from the Int32 values at offsets 0, 8 and 12. The value at offset 4
			// is read but not used.
			autoFilter.SetRange(n1, n2, n3);

			while (true)
			{
				recordType = reader.ReadPackedInt();
				switch (recordType)
				{
					case 162:
						reader.Skip(1L);
						return;
					case 163:
						ReadFilterColumn(autoFilter);
						break;
                    default:
                        this.recordLength = this.reader.ReadVarInt();
                        this.reader.Skip(this.recordLength);
                        break;
				}
			}


		}
		/// <summary>
		/// Builds at most one filter column. Each filter record replaces column, so only the last
		/// one is added when the closing type 164 arrives, and none is added if no filter record
		/// came.
		/// </summary>
		private void ReadFilterColumn(AutoFilter autoFilter)
		{
            data = loader.ReadRecordBytes(reader);

			int n1	= System.BitConverter.ToInt32(data, 0);
			// b1 is true when bit 0 of byte 4 is set. b2 is inverted, true when bit 1 is clear.
			bool b1 = (((data[4] & 1) == 1) ? 1 : 0) != 0;
			bool b2 = (((data[4] & 2) != 0 ? 0 : 1) != 0);
			FilterColumn column = null;


			while (true)
			{
				this.recordType = this.reader.ReadPackedInt();
				switch (this.recordType)
				{
					case 164:
						reader.Skip(1L);
						if (column != null) autoFilter.FilterColumnCollection.dxHNOSgKe(column);
                        return;
					case 165:
						column = new FilterColumn(autoFilter.FilterColumnCollection, n1, b1, b2);
						column.FilterType = FilterType.MultipleFilters;
						MultipleFilterCollection multipleFilters = new MultipleFilterCollection();
						column.Filter = multipleFilters;
						ReadMultipleFilters(multipleFilters);
						break;
					case 168:
						data = loader.ReadRecordBytes(reader);
						column = new FilterColumn(autoFilter.FilterColumnCollection, n1, b1, b2);
						column.FilterType = FilterType.ColorFilter;
						ColorFilter colorFilter = new ColorFilter(column);
						column.Filter = colorFilter;
						// A fill-color filter is chosen when byte 4 is 1. The Int32 at offset 0 is
						// passed to method_2.
						colorFilter.FilterByFillColor = data[4] == 1 ? true : false;
						colorFilter.method_2(System.BitConverter.ToInt32(data, 0));
						break;
					case 169:
						data	= loader.ReadRecordBytes(reader);
						int n2		= BitConverter.ToInt32(data, 0);
						int n3		= BitConverter.ToInt32(data, 4);
						column			= new FilterColumn(autoFilter.FilterColumnCollection, n1, b1, b2);
						column.FilterType = FilterType.IconFilter;
						IconFilter	iconFilter = new IconFilter(column);
						column.Filter	= iconFilter;
						iconFilter.IconSetType  = EnumConverter.ayr(n2);
						iconFilter.IconId		= n3;
						break;
					case 170:
						data	= loader.ReadRecordBytes(reader);
						column		= new FilterColumn(autoFilter.FilterColumnCollection, n1, b1, b2);
						column.FilterType = FilterType.Top10;
						// Byte 0 flags: bit 0 top, bit 1 percent, bit 2 item count present. The
						// item count is a double at offset 1, and the criteria is a double at
						// offset 9.
						bool isTop	= ((data[0] & 1) == 0 ? 0 : 1) != 0;
						bool isPercent	= ((data[0] & 2) == 0 ? 0 : 1) != 0;
						bool hasItemCount	= ((data[0] & 4) == 0 ? 0 : 1) != 0;
						double itemCount	= BitConverter.ToDouble(data, 1);
						double criteria	= BitConverter.ToDouble(data, 9);
						int n4		= 10;
						// Without the count flag, 10 is used. Otherwise the double is truncated,
						// so 5.9 gives 5.
						if (hasItemCount) n4 = (int)itemCount;
						Top10Filter top10Filter	= new Top10Filter(isTop, isPercent, n4);
						column.Filter = top10Filter;
						// If setting Criteria throws, the exception is dropped and the column is
						// still kept.
						try
						{
							top10Filter.Criteria = criteria;
						}
						catch{}
						break;
					case 171:
						data	= loader.ReadRecordBytes(reader);
						column		= new FilterColumn(autoFilter.FilterColumnCollection, n1, b1, b2);
						column.FilterType = FilterType.DynamicFilter;
						DynamicFilter dynamicFilter = new DynamicFilter();
						column.Filter = dynamicFilter;
						int n5	= BitConverter.ToInt32(data, 0);
                        dynamicFilter.DynamicFilterType = EnumConverter.lZVmjYsW0(n5);
						// MaxValue is set only when byte 4 is 1. Value always comes from the
						// double at offset 5.
						bool hasMaxValue	= (data[4] == 1) ? true : false;
						double value	= BitConverter.ToDouble(data, 5);
						double maxValue	= BitConverter.ToDouble(data, 13);
						if (hasMaxValue) dynamicFilter.MaxValue = maxValue;
						dynamicFilter.Value = value;
						break;
					case 172:
						column = new FilterColumn(autoFilter.FilterColumnCollection, n1, b1, b2);
						column.FilterType = FilterType.CustomFilters;
						CustomFilterCollection customFilters = new CustomFilterCollection();
						column.Filter = customFilters;
						ReadCustomFilters(customFilters);
						break;
					default:
                        this.recordLength = this.reader.ReadVarInt();
                        this.reader.Skip(this.recordLength);
						break;
				}
			}
		}
		/// <summary>
		/// Byte 0 equal to 1 selects And. Each child record of type 174 adds one condition until
		/// the closing type 173.
		/// </summary>
		private void ReadCustomFilters(CustomFilterCollection filters)
		{
			data	= loader.ReadRecordBytes(reader);
			bool b		= (data[0] == 1) ? true : false;
			filters.And		= b;
			while (true)
			{
				this.recordType = this.reader.ReadPackedInt();
				switch (this.recordType)
				{
					case 173:
						reader.Skip(1L);
						return;
					case 174:
						{
							data = loader.ReadRecordBytes(reader);
							byte b1 = data[0];
							byte b2	= data[1];
							CustomFilter filter = new CustomFilter();
							filters.FBQZ7myd9(filter);
							filter.FilterOperatorType = EnumConverter.mJSUNv6uL(b2);
							// Byte 1 gives the operator. When byte 0 is 6, the criterion is text
							// read from offset 10. Otherwise it is the double at offset 2.
							if (b1 == 6)
							{
                                string text	= RecordFieldCodec.AIqQOnRO8(data, 10);
								filter.Criteria	= text;
							}
							else filter.Criteria	= (object)System.BitConverter.ToDouble(data, 2);
						}
						break;
					default:
						this.recordLength = this.reader.ReadVarInt();
						this.reader.Skip(this.recordLength);
						break;
				}
			}
		}
		/// <summary>
		/// Reads the match-blank flag and a setting, then text values (167) and date-time group
		/// items (175) until the closing type 166.
		/// </summary>
		private void ReadMultipleFilters(MultipleFilterCollection filters)
		{
			data = loader.ReadRecordBytes(reader);
			// MatchBlank is only ever set to true here, never cleared.
			if ((data[0] == 1) ? true : false) filters.MatchBlank = true;
			int n1 = System.BitConverter.ToInt32(data, 4);
			// The Int32 at offset 4 is converted through EnumConverter.
			filters.sCRmfENIp = EnumConverter.Sk0CBA9Q3(n1);

			while (true)
			{
				recordType = this.reader.ReadPackedInt();
				switch (recordType)
				{
					case 166:
						reader.Skip(1L);
						return;
					case 167:
					{
						data = loader.ReadRecordBytes(reader);
                        string text = RecordFieldCodec.AIqQOnRO8(data, 0);
						filters.kZdHBbPyg(text);
					}
						break;
					case 175:
						{
							data		= loader.ReadRecordBytes(reader);
							DateTimeGroupItem item		= new DateTimeGroupItem();
							filters.bku95D15i(item);
							item.Year				= System.BitConverter.ToInt16(data, 0);
							item.Month				= System.BitConverter.ToInt16(data, 2);
							item.Day				= System.BitConverter.ToInt16(data, 4);
							item.Hour				= System.BitConverter.ToInt16(data, 6);
							item.Minute			= System.BitConverter.ToInt16(data, 8);
							item.Second			= System.BitConverter.ToInt16(data, 10);
							item.DateTimeGroupingType	= EnumConverter.kOm1K1CHu(System.BitConverter.ToInt32(data, 20));

						}
						break;
					default:
                        this.recordLength = this.reader.ReadVarInt();
                        this.reader.Skip(this.recordLength);
						break;
				}
			}
		}
        /// <summary>
        /// Adds a format rule: its kind from byte 0 and its differential format index from offset
        /// 2. The area records that follow are read into the rule.
        /// </summary>
        private void ReadFormat()
		{
			data = loader.ReadRecordBytes(reader);
			PivotFormatRule rule				= new PivotFormatRule(pivotTable.FormatRuleList);
			pivotTable.FormatRuleList.dxHNOSgKe(rule);
			rule.Kind		= data[0];
			rule.DifferentialFormatIndex		= System.BitConverter.ToInt32(data, 2);

            this.ReadPivotArea(rule.AreaOptions);
		}
		/// <summary>
		/// Adds one conditional-format entry: scope from offset 0 and rule id from offset 8. A
		/// single area follows, read by ReadPivotArea.
		/// </summary>
		private void ReadConditionalFormat(PivotFormatConditionCollection conditions)
		{
			data		= loader.ReadRecordBytes(reader);
			int n1			= conditions.Add();
			PivotFormatCondition pivotFormatCondition = conditions[n1];
			pivotFormatCondition.ScopeType = EnumConverter.LqfPMkVAk(System.BitConverter.ToInt32(data, 0));
			pivotFormatCondition.RuleId = System.BitConverter.ToInt32(data, 8);

			CellFormatOptions options	= new CellFormatOptions();
			pivotFormatCondition.Areas.Add(options);

            this.ReadPivotArea(options);
		}
        /// <summary>
        /// Reads area records until the closing type 248. Type 251 starts a reference that later
        /// 382 records extend, and type 247 holds the area's own settings.
        /// </summary>
        private void ReadPivotArea(CellFormatOptions options)
		{
			// item stays null until a 251 record arrives, so a 382 record needs a 251 before it in
			// the same area.
			PivotFieldItem item	= null;

			while(true)
			{
				this.recordType = this.reader.ReadPackedInt();
				switch (this.recordType)
				{
                    case 251:
						
						data	= loader.ReadRecordBytes(reader);
						item			= new PivotFieldItem();
						options.ReferenceList.Add(item);
						// The first Int32 is truncated to ushort before it is passed on.
						item.method_2((ushort)BitConverter.ToInt32(data, 0));

                        // Bits 0 to 12 of the Int16 at offset 8 set the reference flags. Bit 0 of
                        // byte 10 goes to method_6.
                        int n1 = System.BitConverter.ToInt16(data, 8);
                        item.yjHc20JTn = (((n1 & 1) == 0 ? 0 : 1) != 0);
                        item.bjsOixt0J = (((n1 & 2) == 0 ? 0 : 1) != 0);
                        item.nR2YWmtrx = (((n1 & 4) == 0 ? 0 : 1) != 0);
                        item.TCkpZArQK = (((n1 & 8) == 0 ? 0 : 1) != 0);
                        item.f60nenXeL = (((n1 & 16) == 0 ? 0 : 1) != 0);
                        item.CTA6OEGO5 = (((n1 & 32) == 0 ? 0 : 1) != 0);
                        item.m3WWAx0NW = (((n1 & 64) == 0 ? 0 : 1) != 0);
                        item.azw = (((n1 & 128) == 0 ? 0 : 1) != 0);
                        item.azx = (((n1 & 256) == 0 ? 0 : 1) != 0);
                        item.Sk0CBA9Q3 = (((n1 & 512) == 0 ? 0 : 1) != 0);
                        item.lZVmjYsW0 = (((n1 & 1024) == 0 ? 0 : 1) != 0);
                        item.C5vRwEIiY = (((n1 & 2048) == 0 ? 0 : 1) != 0);
                        item.mJSUNv6uL = (((n1 & 4096) == 0 ? 0 : 1) != 0);
                        item.method_6(((data[10] & 1) == 0 ? 0 : 1) != 0);

						break;
					case 247:
                        this.data = this.loader.ReadRecordBytes(this.reader);
						// FieldIndex takes only byte 0. The flags come from the Int32 at offset 4
						// (bits 8 to 14), byte 4 is also the rule type, and the low nibble of byte
						// 6 is the axis.
						options.FieldIndex	= data[0];
                        int n2 = System.BitConverter.ToInt32(this.data, 4);
                        options.SetRuleType(this.data[4]);
                        options.SetDataOnly(((n2 & 256) == 0 ? 0 : 1) != 0);
                        options.SetLabelOnly(((n2 & 512) == 0 ? 0 : 1) != 0);
                        options.SetGrandRow(((n2 & 1024) == 0 ? 0 : 1) != 0);
                        options.SetGrandColumn(((n2 & 2048) == 0 ? 0 : 1) != 0);
                        options.SetGrandRowSaved(((n2 & 4096) == 0 ? 0 : 1) != 0);
                        options.SetCacheBased(((n2 & 8192) == 0 ? 0 : 1) != 0);
                        options.SetTablePart(((n2 & 16384) == 0 ? 0 : 1) != 0);
                        options.SetAxis((byte)(data[6] & 15));
                        options.AxisPosition = (byte)((this.data[6] & 240) >> 4 + this.data[7] & 15);
                        break;
					case 248:
						reader.Skip(1L);
						return;
					case 382:
						{
							data = loader.ReadRecordBytes(reader);
							// The list is created on first use, and each record appends one Int32
							// to the most recent reference.
							if(item.FV3KOagYu == null) item.FV3KOagYu = new System.Collections.ArrayList();
							item.FV3KOagYu.Add(System.BitConverter.ToInt32(data, 0));
						}
						break;
                    default:
                        this.recordLength = this.reader.ReadVarInt();
                        this.reader.Skip(this.recordLength);
                        break;
				}
			}


		}



	}
}
