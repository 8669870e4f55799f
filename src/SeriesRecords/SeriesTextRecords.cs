/*
 * Writes record 0x1051 data that describe a chart series' name and its type 1, 2 and 3 data
 * sources. The buffer-filling helpers set byte 1 to 1 when no bytes follow and to 2 when bytes
 * follow from offset 6. WriteSeriesValueRecord instead writes the complete record straight to the
 * stream. WriteSeriesRecords fixes the order: the name record with its optional text, then the
 * type 1, 2 and 3 value records. Name text goes out through WriteSeriesText as a separate
 * NameRecord written right after its record.
 */
using System;
using System.Data;

namespace SeriesRecords
{
    internal class SeriesTextRecords : BiffRecordBase.BiffRecord
    {
        internal SeriesTextRecords()
            : base()
        {
            this.SetRecordId(0x1051);
        }
        internal void WriteByteRecord(int alignment)
        {
            this.SetRecordLength(8);
            this.bzz = new byte[8];
            // The body is eight bytes, with the low byte of alignment at offset 0 and byte 1 set
            // to 1.
            this.bzz[0] = (byte)alignment;
            this.bzz[1] = 0x01;
        }
        internal void WriteEmptyRecord()
        {
            this.SetRecordLength(8);
            this.bzz = new byte[8];
            this.bzz[1] = 0x01;
        }
        internal void WriteDataRecord(byte[] data)
        {
            // A null array gives the same eight bytes as WriteEmptyRecord. Otherwise the length is
            // the data plus six header bytes, so 9 data bytes give 15.
            if (data == null)
            {
                this.SetRecordLength(8);
                this.bzz = new byte[8];
                this.bzz[1] = 0x01;
            }
            else
            {
                this.SetRecordLength((short)(data.Length + 6));
                this.bzz = new byte[this.GetRecordLength()];
                this.bzz[1] = 0x02;
                System.Array.Copy((System.Array)data, 0, (System.Array)this.bzz, 6, data.Length);
            }
        }
        internal void WriteDataLabelRecord(Aspose.Cells.Charts.DataLabels dataLabels, Aspose.Cells.WorksheetCollection sheets, Aspose.Cells.FileFormatType type, byte[] data)
        {
            // Returns early when iew(21700) is true.
            if (Resources2.FeatureFlags.iew(21700))
            {
                return;
            }
            // Length is 6 plus the data length, or 8 when data is null or empty; for example, 11
            // data bytes give 17.
            SetRecordLength(6);
            if (data != null && data.Length != 0)
            {
                this.SetRecordLength((short)(GetRecordLength() + data.Length));
            }
            else
            {
                this.SetRecordLength((short)(GetRecordLength() + 2));
            }
            bzz = new byte[GetRecordLength()];
            bzz[1] = 0x01;
            // A number format is written only when the labels are not linked to the source format
            // or show percentages. Byte 2 becomes 1 and bytes 4-5 hold the format number.
            if (dataLabels.NumberFormatLinked == false || dataLabels.ShowPercentage)
            {
                if (dataLabels.NumberFormat != null && dataLabels.NumberFormat != "")
                {
                    bzz[2] = 0x01;
                    // bui() is truncated to 16 bits for bytes 4-5.
                    ushort number = (ushort)dataLabels.bui();
                    System.Array.Copy((System.Array)System.BitConverter.GetBytes(number), 0, (System.Array)bzz, 4, 2);
                }
                else
                {
                    // Without a format string, a positive bui() still sets byte 2 but copies the
                    // first two bytes of Number instead.
                    if (dataLabels.bui() > 0)
                    {
                        bzz[2] = 1;
                        System.Array.Copy((System.Array)System.BitConverter.GetBytes(dataLabels.Number), 0, (System.Array)bzz, 4, 2);
                    }
                }
                // Percentage labels that got no format above fall back to byte 4 set to 9.
                if (dataLabels.ShowPercentage && bzz[2] != 0x01)
                {
                    bzz[2] = 0x01;
                    bzz[4] = 0x09;
                }
            }
            // Data goes after the six header bytes, and byte 1 changes from 1 to 2.
            if (data != null && data.Length != 0)
            {
                bzz[1] = 0x02;
                System.Array.Copy((System.Array)data, 0, (System.Array)bzz, 6, data.Length);
            }
        }
        internal void WriteSeriesNameRecord(Aspose.Cells.Charts.Chart chart, Aspose.Cells.Charts.Series series, Aspose.Cells.WorksheetCollection sheets, int index, BiffStreams.LittleEndianWriter rq)
        {
            // Everything runs only when iew(21704) is true; V1rKbmr7x supplies the name either as
            // a string or as stored bytes.
            if (Resources2.FeatureFlags.iew(21704))
            {
                #region get built-in name
                object builtInName = series.V1rKbmr7x();
                // Null or an empty string writes just the eight-byte record with no text; any type
                // other than string or byte[] writes nothing.
                if (builtInName != null && (!(builtInName is string) || (string)builtInName != ""))
                {
                    if (builtInName is string)
                    {
                        #region built-in name is string
                        SetRecordLength(8);
                        bzz = new byte[8];
                        bzz[1] = 0x01;
                        // The record is written before its NameRecord so the text follows it in
                        // the stream.
                        this.Write(rq);
                        WriteSeriesText(sheets.GetFileFormat(), (string)builtInName, rq);
                        #endregion built-in name is string
                    }
                    else
                    {
                        if (builtInName is byte[])
                        {
                            #region builtIn name is byte[]
                            // Stored bytes are copied after six header bytes. They must be at
                            // least eight long, since offsets 3 to 7 are read below.
                            byte[] names = (byte[])builtInName;
                            SetRecordLength((short)(6 + names.Length));
                            bzz = new byte[GetRecordLength()];
                            bzz[1] = 0x02;
                            System.Array.Copy((System.Array)names, 0, (System.Array)bzz, 6, names.Length);
                            this.Write(rq);
                            int pos = 2;
                            // Bytes 3-4 give an extern sheet reference, which is resolved to a
                            // worksheet index that replaces the index argument.
                            ushort rc = (ushort)System.BitConverter.ToUInt16(names, (int)(pos + 1));
                            index = sheets.GetExternSheets().GetEntryFirst((int)rc);
                            if (index >= 0 && index < sheets.Count)
                            {
                                Aspose.Cells.Worksheet ws = sheets[index];
                                Aspose.Cells.Cells cells = ws.Cells;
                                // Bytes 5-6 hold the row and byte 7 the column; that cell's string
                                // value becomes the name text.
                                int row = (int)(ushort)System.BitConverter.ToUInt16(names, pos + 3);
                                byte col = (byte)names[pos + 5];
                                Aspose.Cells.Cell cell = cells.aju((int)row, (int)col, false);
                                string strName = cell.StringValue;
                                WriteSeriesText(sheets.GetFileFormat(), strName, rq);
                            }
                            else
                            {
                                // When the reference does not resolve to a sheet, bt7gQPhwg is
                                // written instead if it is set; otherwise no text record follows.
                                if (series.bt7gQPhwg != null)
                                {
                                    WriteSeriesText(sheets.GetFileFormat(), series.bt7gQPhwg, rq);
                                }
                            } 
                            #endregion builtIn name is byte[]
                        }
                    }
                }
                else
                {
                    SetRecordLength(8);
                    bzz = new byte[8];
                    bzz[1] = 0x01;
                    this.Write(rq);
                }
                #endregion get built-in name
            }
        }
        internal void WriteSeriesValueRecord(byte type, SeriesValueSources.CellValueSource values, int index, BiffStreams.LittleEndianWriter record, int rowCount)
        {
            // Unlike the helpers above, writes the whole record, id and length included, straight
            // to record. Nothing is written when iew(21708) is true.
            if (Resources2.FeatureFlags.iew(21708))
            {
                return;
            }
            record.WriteInt16FromInt(0x1051); //ID
            // A null source writes an eight-byte body: the type, then 1 (or 0 for type 2), then
            // six zero bytes.
            if (values == null)
            {
                record.WriteInt16FromInt(8); //Length
                record.WriteByte(type); //Type
                if (type != 2)
                {
                    record.WriteByte(1);
                }
                else
                {
                    record.WriteByte(0);
                }
                record.WriteInt16FromInt(0);
                record.WriteInt32(0);
                return;
            }
            switch (values.GetSourceType())
            {
                case CellValueKind.ValueSourceType.Empty:
                case CellValueKind.ValueSourceType.Invalid:
                    record.WriteInt16FromInt(8);
                    record.WriteByte(type);
                    record.WriteByte(1);
                    record.WriteInt16FromInt(0);
                    record.WriteInt32(0);
                    break;
                // The fixed lengths 15 and 19 count the six bytes written before the stored data,
                // leaving 9 and 13 bytes for GetStoredData.
                case CellValueKind.ValueSourceType.CellReference:
                    record.WriteInt16FromInt(15);
                    record.WriteByte(type);
                    record.WriteByte(2);
                    // Type 1 carries rowCount in the second 16-bit word; other types write four
                    // zero bytes there.
                    if (type == 1)
                    {
                        record.WriteInt16FromInt(0);
                        record.WriteInt16((short)rowCount);
                    }
                    else
                    {
                        record.WriteInt32(0);
                    }
                    record.WriteAllBytes(values.GetStoredData());
                    break;
                case CellValueKind.ValueSourceType.AreaReference:
                    record.WriteInt16FromInt(19);
                    record.WriteByte(type);
                    record.WriteByte(2);
                    if (type == 1)
                    {
                        record.WriteInt16FromInt(0);
                        record.WriteInt16((short)rowCount);
                    }
                    else
                    {
                        record.WriteInt32(0);
                    }
                    record.WriteAllBytes(values.GetStoredData());
                    break;
                // Formula and literal sources take their length from the stored bytes, so 20 bytes
                // give 26.
                case CellValueKind.ValueSourceType.Formula:
                case CellValueKind.ValueSourceType.Literal:
                    byte[] data = values.GetStoredData();
                    record.WriteInt16((short)(data.Length + 6));
                    record.WriteByte(type);
                    record.WriteByte(2);
                    record.WriteInt32(0);
                    record.WriteAllBytes(data);
                    break;
                default:
                    // Any other source kind throws.
                    throw new System.Exception(Resources2.FeatureFlags.IUuZohKNx(551962));
            }
        }
        internal void WriteSeriesRecords(Aspose.Cells.Charts.Chart chart, Aspose.Cells.Charts.Series series, Aspose.Cells.WorksheetCollection sheets, int index, BiffStreams.LittleEndianWriter rq)
        {
            // Type 1 takes its row count from usfdNf8ZA. Type 3 always gets a record, which is the
            // null-source placeholder when the series is not a bubble chart.
            WriteSeriesNameRecord(chart, series, sheets, index, rq);
            WriteSeriesValueRecord(1, series.method_16(), index, rq, series.usfdNf8ZA);
            WriteSeriesValueRecord(2, series.method_18(), index, rq, 0);
            if (Aspose.Cells.Charts.ChartCollection.IsBubbleType(series.Type))
            {
                WriteSeriesValueRecord(3, series.GetBubbleSizeData(), index, rq, 0);
            }
            else
            {
                WriteSeriesValueRecord(3, null, index, rq, 0);
            }
        }
        private void WriteSeriesText(Aspose.Cells.FileFormatType fmt2, string str, BiffStreams.LittleEndianWriter rq)
        {
            // Wraps the text in a NameRecord built for the given file format and writes it to rq.
            ChartNameRecords.NameRecord srf = new ChartNameRecords.NameRecord(fmt2, str);
            srf.Write(rq);
        }
    }
}
