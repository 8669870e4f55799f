/*
 * Reads one worksheet table, with its columns, style options and AutoFilter, from the binary
 * record stream and builds it as a ListObject on that worksheet. ReadTable reads record types in a
 * loop and hands each known type to a sub-reader. Each sub-reader in turn loops until its own end
 * type, skips any record it does not know by its varint length, and then skips one byte. All
 * readers share the recordType, recordData and table fields, so a nested call overwrites what its
 * caller last read. The columns, style and AutoFilter readers work on the table that
 * ReadTableHeader created, so a header record has to come before them in the stream.
 */
using System;

namespace Spreadsheet.XlsbTableImport
{
    /// <summary>
    /// Holds per-read state in fields that ReadTable rebinds on every call, so one instance can be
    /// reused for several sheets one after another but not for two reads at once.
    /// </summary>
    internal class TableReader
    {
        private Aspose.Cells.Workbook workbook;
        private BinaryWorkbookLoading.WorkbookLoader loader;
        private BinaryStreams.VarIntReader reader;
        private Aspose.Cells.Worksheet worksheet;
        private SheetLoadContexts.SheetContext sheetContext;
        private SheetImportRegistry.WorksheetRegistry registry;
        /// <summary>
        /// Last record type read by whichever loop ran most recently; nested readers overwrite it,
        /// and each caller's loop reads a fresh type before testing it again.
        /// </summary>
        private int recordType;
        /// <summary>
        /// Payload of the record being decoded; it is replaced by every nested ReadRecordBytes
        /// call, so a method takes the values it needs into locals before it reads child records.
        /// </summary>
        private byte[] recordData;
        private int recordLength;
        private Aspose.Cells.Cells cells;
        /// <summary>
        /// Table built by ReadTableHeader; the columns, style and AutoFilter readers all write into
        /// this instance.
        /// </summary>
        private Aspose.Cells.Tables.ListObject table;

        /// <summary>
        /// Takes the workbook and load context from the loader, which also supplies ReadRecordBytes
        /// for every record payload read here.
        /// </summary>
        internal TableReader(BinaryWorkbookLoading.WorkbookLoader loader)
        {
            this.loader = loader;
            workbook = loader.workbook;
            registry = loader.loadContext;
        }
        /// <summary>
        /// Binds the target sheet and stream, then consumes records until type 344, which ends the
        /// table. Every other known type is dispatched, and unknown types are skipped by length.
        /// </summary>
        internal void ReadTable(SheetLoadContexts.SheetContext context, BinaryStreams.VarIntReader stream)
        {
            // The whole read runs only when this feature check returns true; otherwise nothing is
            // consumed from the stream.
            if (Resources2.FeatureFlags.iew(18556))
            {
                sheetContext = context;
                worksheet = context.VK9oDwATV;
                cells = worksheet.Cells;
                reader = stream;
                while (true)
                {
                    // Consecutive 161 records are each passed to ReadAutoFilter before the switch
                    // sees the next type.
                    while ((recordType = reader.ReadPackedInt()) == 161)
                    {
                        ReadAutoFilter();
                    }
                    switch (recordType)
                    {
                        case 513:
                            ReadTableStyleInfo();
                            break;
                        case 343:
                            ReadTableHeader();
                            break;
                        case 345:
                            ReadTableColumns();
                            break;
                        case 344:
                            // The one byte after the end type is consumed so that the stream is
                            // left at the record that follows the table.
                            reader.Skip(1L);
                            return;
                        // Skipping an unknown record by its varint length keeps the stream
                        // aligned, so unknown types never abort the read.
                        default:
                            recordLength = reader.ReadVarInt();
                            reader.Skip(recordLength);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Decodes the fixed-layout header: the cell area comes from the start of the payload, then
        /// 4-byte integers at offsets 16 to 60, then three strings read one after another from
        /// offset 64.
        /// </summary>
        private void ReadTableHeader()
        {
            // Returns without reading the payload when the check is true, which leaves that
            // record's bytes in the stream.
            if (Resources2.FeatureFlags.iew(18560))
                return;
            recordData = loader.ReadRecordBytes(reader);
            // The area's four bounds are set on the new table before it is passed to the
            // worksheet's ListObjects collection.
            Aspose.Cells.CellArea area = RecordFieldCoding.RecordFieldCodec.BnoZQKGn4(recordData, 0);
            table = new Aspose.Cells.Tables.ListObject(worksheet.ListObjects);
            table.KajZ6me8u(area.StartRow);
            table.I6OuiW0yj(area.StartColumn);
            table.RinRDDIue(area.EndRow);
            table.AOL92bmbO(area.EndColumn);
            worksheet.ListObjects.nCWgOF89p(table);
            // BitConverter reads these integers in the machine's byte order.
            int sourceType = BitConverter.ToInt32(recordData, 16);
            table.SetSourceKind(BinaryRecordEnumConversion.EnumConverter.SF9q1prHW(sourceType));
            int tableId = BitConverter.ToInt32(recordData, 20);
            table.SetId(tableId);
            int headerRowCount = BitConverter.ToInt32(recordData, 24);
            // A zero header row count is not applied, so the table keeps its default for that
            // value.
            if (headerRowCount != 0)
                table.SetHeaderRowCount(headerRowCount);
            // Bits 1, 2, 8 and 0x10 of the byte at offset 32 are read; bit 4 is not. For example,
            // 0x11 sets HasTotalsRow and Published only.
            byte flags = recordData[32];
            table.SetHasTotalsRow((flags & 1) == 0 ? false : true);
            table.SetSingleCell((flags & 2) == 0 ? false : true);
            table.SetHasInsertRow((flags & 8) == 0 ? false : true);
            table.SetPublished((flags & 0x10) == 0 ? false : true);
            // A zero totals row count overrides flag bit 1: with flags 0x01 and a count of 0,
            // HasTotalsRow is set true and then reset to false.
            int totalsRowCount = BitConverter.ToInt32(recordData, 28);
            if (totalsRowCount != 0)
                table.SetTotalsRowCount(totalsRowCount);
            else
                table.SetHasTotalsRow(false);
            // Six consecutive integers from offsets 36 to 56 fill slots 0 to 5 of CvENJEtau6.
            table.CvENJEtau6[0] = BitConverter.ToInt32(recordData, 36);
            table.CvENJEtau6[1] = BitConverter.ToInt32(recordData, 40);
            table.CvENJEtau6[2] = BitConverter.ToInt32(recordData, 44);
            table.CvENJEtau6[3] = BitConverter.ToInt32(recordData, 48);
            table.CvENJEtau6[4] = BitConverter.ToInt32(recordData, 52);
            table.CvENJEtau6[5] = BitConverter.ToInt32(recordData, 56);
            table.SetConnectionId(BitConverter.ToInt32(recordData, 60));
            // The strings are variable length, and the codec advances offset past each one, so
            // name, display name and comment must be read in this order.
            int offset = 64;
            string name = RecordFieldCoding.RecordFieldCodec.eekRPfKlg(recordData, ref offset);
            // A null or empty name or display name is not applied, while the comment is stored as
            // decoded even when it is empty.
            if (name != null && name.Length > 0)
                table.UFMl8KZNp(name);
            string displayName = RecordFieldCoding.RecordFieldCodec.eekRPfKlg(recordData, ref offset);
            if (displayName != null && displayName.Length > 0)
                table.DisplayName = displayName;
            table.SetComment(RecordFieldCoding.RecordFieldCodec.eekRPfKlg(recordData, ref offset));
        }

        /// <summary>
        /// Gives the table a new, empty column collection and then reads column records until type
        /// 346.
        /// </summary>
        private void ReadTableColumns()
        {
            if (Resources2.FeatureFlags.iew(18564))
                return;
            recordData = loader.ReadRecordBytes(reader);
            // Any columns the table already had are dropped.
            table.SetListColumns(new Aspose.Cells.Tables.ListColumnCollection(table));
            // Counts only 347 records, so skipped records do not shift positions: for the types
            // 347, 999, 347 the two columns get the indices 0 and 1.
            int index = 0;
            while ((recordType = reader.ReadPackedInt()) != 346)
            {
                switch (recordType)
                {
                    case 347:
                        ReadTableColumn(index);
                        index++;
                        break;
                    default:
                        recordLength = reader.ReadVarInt();
                        reader.Skip(recordLength);
                        break;
                }
            }
            // Consumes the byte after the end type 346.
            reader.Skip(1L);
        }

        /// <summary>
        /// Decodes one column: the fixed integers fill bytes 0 to 23 and the strings start at 24.
        /// Type 352 and 351 child records follow, and type 348 ends the column.
        /// </summary>
        private void ReadTableColumn(int index)
        {
            if (Resources2.FeatureFlags.iew(18568))
                return;
            recordData = loader.ReadRecordBytes(reader);
            // The name is read first from offset 24; caption and totals label then continue from
            // where it ends, after the fixed integers have been taken.
            int offset = 24;
            string columnName = RecordFieldCoding.RecordFieldCodec.eekRPfKlg(recordData, ref offset);
            Aspose.Cells.Tables.ListColumn column = new Aspose.Cells.Tables.ListColumn(table.ListColumns, columnName, index);
            // The column joins the collection before its remaining fields are set, so it is
            // present even if a later read throws.
            table.ListColumns.Add(column);
            column.FieldId = BitConverter.ToInt32(recordData, 0);
            Aspose.Cells.Tables.TotalsCalculation calculation = BinaryRecordEnumConversion.EnumConverter.p4aFNtmkW(BitConverter.ToInt32(recordData, 4));
            column.qsO84013m(calculation);
            column.NuKp7841G[0] = BitConverter.ToInt32(recordData, 8);
            column.NuKp7841G[1] = BitConverter.ToInt32(recordData, 12);
            column.NuKp7841G[2] = BitConverter.ToInt32(recordData, 16);
            column.SetQueryTableFieldId(BitConverter.ToInt32(recordData, 20));
            // The same caption string is passed to both SetCaption and RVdZsGCj1.
            string caption = RecordFieldCoding.RecordFieldCodec.eekRPfKlg(recordData, ref offset);
            column.SetCaption(caption);
            column.RVdZsGCj1(caption);
            string totalsLabel = RecordFieldCoding.RecordFieldCodec.eekRPfKlg(recordData, ref offset);
            column.SetTotalsRowLabel(totalsLabel);
            // The column's own payload has already been decoded, so the child records can
            // overwrite recordData.
            while ((recordType = reader.ReadPackedInt()) != 348)
            {
                switch (recordType)
                {
                    case 352:
                        recordData = loader.ReadRecordBytes(reader);
                        // Both child types carry a length-prefixed byte block that starts at
                        // offset 1 of their payload.
                        column.B4rsHC2m0 = ReadLengthPrefixedBytes(recordData, 1);
                        break;
                    case 351:
                        recordData = loader.ReadRecordBytes(reader);
                        column.KEHb4f35h = ReadLengthPrefixedBytes(recordData, 1);
                        break;
                    default:
                        recordLength = reader.ReadVarInt();
                        reader.Skip(recordLength);
                        break;
                }
            }
            reader.Skip(1L);
        }

        /// <summary>
        /// Copies the block whose 4-byte length is stored at offset and whose bytes start right
        /// after it.
        /// </summary>
        private static byte[] ReadLengthPrefixedBytes(byte[] data, int offset)
        {
            int length = BitConverter.ToInt32(data, offset);
            // The length must fit in what follows the prefix: with 10 bytes and offset 1, at most
            // 5 bytes fit, so a length of 6 or a negative one throws.
            if (length < 0 || length > data.Length - offset - 4)
                throw new ArgumentOutOfRangeException("length");
            byte[] result = new byte[length];
            Array.Copy(data, offset + 4, result, 0, length);
            return result;
        }

        /// <summary>
        /// Sets the four style toggles from bits 1, 2, 4 and 8 of the first byte, then reads the
        /// style name starting at offset 2.
        /// </summary>
        private void ReadTableStyleInfo()
        {
            // Unlike most readers here, this one works only when the check is true; otherwise the
            // record is not read from the stream.
            if (Resources2.FeatureFlags.iew(18572))
            {
                recordData = loader.ReadRecordBytes(reader);
                byte flags = recordData[0];
                table.ShowTableStyleFirstColumn = (flags & 1) == 0 ? false : true;
                table.ShowTableStyleLastColumn = (flags & 2) == 0 ? false : true;
                table.ShowTableStyleRowStripes = (flags & 4) == 0 ? false : true;
                table.ShowTableStyleColumnStripes = (flags & 8) == 0 ? false : true;
                table.TableStyleName = RecordFieldCoding.RecordFieldCodec.AIqQOnRO8(recordData, 2);
            }
        }

        /// <summary>
        /// Sets the filter range from the payload and then reads filter-column records until type
        /// 162.
        /// </summary>
        private void ReadAutoFilter()
        {
            if (Resources2.FeatureFlags.iew(18576))
                return;
            recordData = loader.ReadRecordBytes(reader);
            Aspose.Cells.AutoFilter autoFilter = table.AutoFilter;
            // The row comes from offset 0 and the columns from offsets 8 and 12; bytes 4 to 7 are
            // not read.
            int row = BitConverter.ToInt32(recordData, 0);
            int startColumn = BitConverter.ToInt32(recordData, 8);
            int endColumn = BitConverter.ToInt32(recordData, 12);
            autoFilter.SetRange(row, startColumn, endColumn);
            while ((recordType = reader.ReadPackedInt()) != 162)
            {
                switch (recordType)
                {
                    case 163:
                        ReadFilterColumn(autoFilter);
                        break;
                    default:
                        recordLength = reader.ReadVarInt();
                        reader.Skip(recordLength);
                        break;
                }
            }
            reader.Skip(1L);
        }

        /// <summary>
        /// Reads one filter column's settings, then its child records until type 164, and adds the
        /// resulting column to the collection.
        /// </summary>
        private void ReadFilterColumn(Aspose.Cells.AutoFilter autoFilter)
        {
            if (Resources2.FeatureFlags.iew(18580))
            {
                recordData = loader.ReadRecordBytes(reader);
                // Field index and the flag byte are kept in locals because the child records
                // replace recordData.
                int fieldIndex = BitConverter.ToInt32(recordData, 0);
                // Bit 1 set means hideArrow, and bit 2 clear means showButton: a flag byte of 0x02
                // gives false for both.
                bool hideArrow = ((recordData[4] & 1) == 1);
                bool showButton = (recordData[4] & 2) == 0;
                // Each child case builds a new column and replaces this one, so only the last
                // filter record is kept and added.
                Aspose.Cells.FilterColumn column = null;
                while ((recordType = reader.ReadPackedInt()) != 164)
                {
                    switch (recordType)
                    {
                        // No payload is read here; ReadCustomFilters reads its own opening record.
                        case 172:
                            column = new Aspose.Cells.FilterColumn(autoFilter.FilterColumnCollection, fieldIndex, hideArrow, showButton);
                            column.FilterType = Aspose.Cells.FilterType.CustomFilters;
                            Aspose.Cells.CustomFilterCollection customFilters = new Aspose.Cells.CustomFilterCollection();
                            column.Filter = customFilters;
                            ReadCustomFilters(customFilters);
                            break;
                        case 171:
                            recordData = loader.ReadRecordBytes(reader);
                            column = new Aspose.Cells.FilterColumn(autoFilter.FilterColumnCollection, fieldIndex, hideArrow, showButton);
                            column.FilterType = Aspose.Cells.FilterType.DynamicFilter;
                            Aspose.Cells.DynamicFilter dynamicFilter = new Aspose.Cells.DynamicFilter();
                            column.Filter = dynamicFilter;
                            int dynamicType = BitConverter.ToInt32(recordData, 0);
                            dynamicFilter.DynamicFilterType = BinaryRecordEnumConversion.EnumConverter.lZVmjYsW0(dynamicType);
                            // The value at offset 5 is always stored, while the maximum at offset
                            // 13 is stored only when byte 4 equals 1.
                            bool hasMaxValue = recordData[4] == 1;
                            double value = BitConverter.ToDouble(recordData, 5);
                            double maxValue = BitConverter.ToDouble(recordData, 13);
                            if (hasMaxValue)
                                dynamicFilter.MaxValue = maxValue;
                            dynamicFilter.Value = value;
                            break;
                        case 170:
                            recordData = loader.ReadRecordBytes(reader);
                            column = new Aspose.Cells.FilterColumn(autoFilter.FilterColumnCollection, fieldIndex, hideArrow, showButton);
                            column.FilterType = Aspose.Cells.FilterType.Top10;
                            bool isTop = (recordData[0] & 1) == 0 ? false : true;
                            bool isPercent = (recordData[0] & 2) == 0 ? false : true;
                            bool hasItemCount = (recordData[0] & 4) == 0 ? false : true;
                            double itemCount = BitConverter.ToDouble(recordData, 1);
                            double criteria = BitConverter.ToDouble(recordData, 9);
                            // Count falls back to 10 unless bit 4 is set, and the double is
                            // truncated by the cast, so 5.9 gives 5.
                            int count = 10;
                            if (hasItemCount)
                                count = (int)itemCount;
                            Aspose.Cells.Top10Filter top10Filter = new Aspose.Cells.Top10Filter(isTop, isPercent, count);
                            column.Filter = top10Filter;
                            // Any exception from setting Criteria is discarded, so the import goes
                            // on with the filter already attached.
                            try
                            {
                                top10Filter.Criteria = criteria;
                            }
                            catch
                            {
                            }
                            break;
                        case 169:
                            recordData = loader.ReadRecordBytes(reader);
                            int iconSet = BitConverter.ToInt32(recordData, 0);
                            int iconId = BitConverter.ToInt32(recordData, 4);
                            column = new Aspose.Cells.FilterColumn(autoFilter.FilterColumnCollection, fieldIndex, hideArrow, showButton);
                            column.FilterType = Aspose.Cells.FilterType.IconFilter;
                            Aspose.Cells.IconFilter iconFilter = new Aspose.Cells.IconFilter(column);
                            column.Filter = iconFilter;
                            iconFilter.IconSetType = BinaryRecordEnumConversion.EnumConverter.ayr(iconSet);
                            iconFilter.IconId = iconId;
                            break;
                        case 168:
                            recordData = loader.ReadRecordBytes(reader);
                            column = new Aspose.Cells.FilterColumn(autoFilter.FilterColumnCollection, fieldIndex, hideArrow, showButton);
                            column.FilterType = Aspose.Cells.FilterType.ColorFilter;
                            Aspose.Cells.ColorFilter colorFilter = new Aspose.Cells.ColorFilter(column);
                            column.Filter = colorFilter;
                            // Byte 4 equal to 1 selects fill colour; the integer at offset 0 is
                            // passed to method_2.
                            colorFilter.FilterByFillColor = recordData[4] == 1;
                            colorFilter.method_2(BitConverter.ToInt32(recordData, 0));
                            break;
                        case 165:
                            column = new Aspose.Cells.FilterColumn(autoFilter.FilterColumnCollection, fieldIndex, hideArrow, showButton);
                            column.FilterType = Aspose.Cells.FilterType.MultipleFilters;
                            Aspose.Cells.MultipleFilterCollection multipleFilters = new Aspose.Cells.MultipleFilterCollection();
                            column.Filter = multipleFilters;
                            ReadMultipleFilters(multipleFilters);
                            break;
                        default:
                            recordLength = reader.ReadVarInt();
                            reader.Skip(recordLength);
                            break;
                    }
                }
                reader.Skip(1L);
                // A filter column with no recognised child record is not added.
                if (column != null)
                    autoFilter.FilterColumnCollection.dxHNOSgKe(column);
            }
        }

        /// <summary>
        /// The first payload's byte 0 equal to 1 sets And; each 174 record until type 173 then adds
        /// one condition.
        /// </summary>
        private void ReadCustomFilters(Aspose.Cells.CustomFilterCollection filters)
        {
            if (Resources2.FeatureFlags.iew(18584))
                return;
            recordData = loader.ReadRecordBytes(reader);
            bool isAnd = recordData[0] == 1;
            filters.And = isAnd;
            while ((recordType = reader.ReadPackedInt()) != 173)
            {
                switch (recordType)
                {
                    case 174:
                        recordData = loader.ReadRecordBytes(reader);
                        // Byte 0 gives the value type and byte 1 the operator.
                        byte dataType = recordData[0];
                        byte operatorType = recordData[1];
                        Aspose.Cells.CustomFilter filter = new Aspose.Cells.CustomFilter();
                        // The filter is added to the collection before its operator and criteria
                        // are set.
                        filters.FBQZ7myd9(filter);
                        filter.FilterOperatorType = BinaryRecordEnumConversion.EnumConverter.mJSUNv6uL(operatorType);
                        // Type 6 stores a string read from offset 10, and any other type stores a
                        // double from offset 2, so a type of 4 stores a number.
                        if (dataType == 6)
                        {
                            string criteria = RecordFieldCoding.RecordFieldCodec.AIqQOnRO8(recordData, 10);
                            filter.Criteria = criteria;
                        }
                        else
                            filter.Criteria = BitConverter.ToDouble(recordData, 2);
                        break;
                    default:
                        recordLength = reader.ReadVarInt();
                        reader.Skip(recordLength);
                        break;
                }
            }
            reader.Skip(1L);
        }

        /// <summary>
        /// Reads the blank flag and grouping type, then value records (167) and date-group records
        /// (175) until type 166.
        /// </summary>
        private void ReadMultipleFilters(Aspose.Cells.MultipleFilterCollection filters)
        {
            if (Resources2.FeatureFlags.iew(18588))
                return;
            recordData = loader.ReadRecordBytes(reader);
            // MatchBlank is only ever set to true here; when byte 0 is not 1 the collection keeps
            // its existing value.
            if (recordData[0] == 1)
                filters.MatchBlank = true;
            int groupType = BitConverter.ToInt32(recordData, 4);
            filters.sCRmfENIp = BinaryRecordEnumConversion.EnumConverter.Sk0CBA9Q3(groupType);
            while ((recordType = reader.ReadPackedInt()) != 166)
            {
                switch (recordType)
                {
                    case 167:
                        recordData = loader.ReadRecordBytes(reader);
                        int offset = 0;
                        // Each value record holds a single string that starts at offset 0.
                        string value = RecordFieldCoding.RecordFieldCodec.eekRPfKlg(recordData, ref offset);
                        filters.kZdHBbPyg(value);
                        break;
                    case 175:
                        recordData = loader.ReadRecordBytes(reader);
                        Aspose.Cells.DateTimeGroupItem item = new Aspose.Cells.DateTimeGroupItem();
                        filters.bku95D15i(item);
                        // Six 16-bit fields at offsets 0 to 10 give year through second; the
                        // grouping type is at offset 20, and bytes 12 to 19 are not read.
                        item.Year = BitConverter.ToInt16(recordData, 0);
                        item.Month = BitConverter.ToInt16(recordData, 2);
                        item.Day = BitConverter.ToInt16(recordData, 4);
                        item.Hour = BitConverter.ToInt16(recordData, 6);
                        item.Minute = BitConverter.ToInt16(recordData, 8);
                        item.Second = BitConverter.ToInt16(recordData, 10);
                        item.DateTimeGroupingType = BinaryRecordEnumConversion.EnumConverter.kOm1K1CHu(BitConverter.ToInt32(recordData, 20));
                        break;
                    default:
                        recordLength = reader.ReadVarInt();
                        reader.Skip(recordLength);
                        break;
                }
            }
            reader.Skip(1L);
        }
    }
}
