/*
 * Reads conditional-formatting, pane and merged-area records from a sheet's binary record stream
 * and routes each worksheet to the right record parser. ReadConditionalFormattingHeader creates
 * one FormatConditionCollection per 0x01B0 header and adds a condition for each following 0x01B1
 * record. It stores each collection's position in conditionalFormatIndex under the header's 16-bit
 * id shifted right by one. ReadConditionalFormattingRecord later looks up that collection by the
 * same key, then reads operator, type code, priority, flags and style before ReadFormatCondition
 * decodes the type-specific bytes. ReadFormatCondition, ReadConditionValue, ReadConditionValueBody
 * and ReadColor read the shared recordData buffer filled by ReadRecordData, passing an integer
 * offset forward. ReadSheetRecords sets currentSheet, cells and rows, which the other readers rely
 * on.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using Aspose.Cells;
using Aspose.Cells.Charts;

namespace Spreadsheet.Import
{
    internal partial class SheetRecordReader
    {
        /// <summary>
        /// Sets the condition's type from typeCode, reading extra bytes for Top10, text and average
        /// conditions. It then steps 16 bytes forward and, only when hasExtension is true, decodes
        /// the block selected by extensionType. With hasExtension false the method ends after the
        /// type switch. When IsEnabled(16804) reports true, the method returns before touching the
        /// condition.
        /// </summary>
        private void ReadFormatCondition(FormatCondition condition, int typeCode, int offset, bool hasExtension, int extensionType)
        {
            if (Resources2.FeatureFlags.IsEnabled(16804)) return;
            // Type-specific bytes start one byte past the given offset. For example, called with
            // offset 40, the Top10 flag byte is read at 41 and its rank at 42.
            offset++;
            switch (typeCode)
            {
                case 0:

                    // Code 0 keeps a condition that is already Expression; any other type becomes
                    // CellValue.
                    if (condition.Type != FormatConditionType.Expression)
                        condition.ConditionType = FormatConditionType.CellValue;

                    break;

                case 1:

                    condition.ConditionType = FormatConditionType.Expression;

                    break;

                case 2:

                    condition.ConditionType = FormatConditionType.ColorScale;
                    // The new scale is attached to the condition, so extension block 3 can reuse
                    // it through condition.ColorScale instead of creating a second one.
                    ColorScale scale = new ColorScale(this.worksheets.GetWorkbook(), condition);
                    condition.SetColorScale(scale);

                    break;

                case 3:

                    condition.ConditionType = FormatConditionType.DataBar;
                    DataBar bar = new DataBar(this.worksheets.GetWorkbook(), condition);
                    condition.SetDataBar(bar);

                    break;

                case 4:

                    condition.ConditionType = FormatConditionType.IconSet;
                    IconSet icons = new IconSet(condition);
                    condition.SetIconSet(icons);

                    break;

                case 5:

                    condition.ConditionType = FormatConditionType.Top10;
                    Top10 top10 = new Top10();
                    condition.SetTop10(top10);
                    // Flag bit 0 clear means bottom and bit 1 set means percent, so a flag byte of
                    // 0x03 gives IsBottom false and IsPercent true. The 16-bit rank follows the
                    // flag byte.
                    top10.IsBottom = (recordData[offset] & 1) == 0;
                    top10.IsPercent = (recordData[offset] & 2) != 0;
                    top10.Rank = BitConverter.ToUInt16(recordData, offset + 1);

                    break;

                case 7:

                    condition.ConditionType = FormatConditionType.UniqueValues;

                    break;

                case 8:

                    // The subtype byte picks the text test: 0 and 1 for contains and not contains,
                    // 2 and 3 for begins with and ends with. Any other value leaves the type
                    // unchanged.
                    switch (recordData[offset])
                    {
                        case 0:
                        case 1:
                            string containedText = null;
                            // Text is only taken from Formula1 when formula tokens exist. The
                            // search runs on an upper-cased copy but the slice is cut from the
                            // original formula, so the text keeps its case. The slice runs from 7
                            // characters past the match up to the next comma; a match at 2 with
                            // the comma at 15 takes Substring(9, 6). A second resource string is
                            // put in front of it.
                            if (condition.GetFormulaTokens() != null)
                            {
                                string formula = condition.Formula1;
                                if (formula != null)
                                {
                                    string upperFormula = formula.ToUpper();
                                    int start = upperFormula.IndexOf(
                                        Resources2.FeatureFlags.GetString(376786));
                                    if (start != -1)
                                    {
                                        int end = upperFormula.IndexOf(
                                            ',', start);
                                        if (end != -1) containedText = 
                                            Resources2.FeatureFlags.GetString(376804) + formula.Substring(
                                                start + 7, end - (start + 7));
                                    }
                                }
                            }

                            // When no text could be extracted, neither Text nor the condition type
                            // is changed by this branch.
                            if (containedText != null)
                            {
                                condition.Text = containedText;

                                switch (recordData[offset])
                                {
                                    case 0:

                                        condition.ConditionType = FormatConditionType.ContainsText;

                                        break;

                                    case 1:

                                        condition.ConditionType = FormatConditionType.NotContainsText;

                                        break;
                                }
                            }

                            break;

                        case 2:
                        case 3:
                            string edgeText = null;
                            if (condition.GetFormulaTokens() != null)
                            {
                                string formula = condition.Formula1;

                                if (formula != null)
                                {
                                    // Only a last match past index 1 is used. The text runs from
                                    // the match to the end of the formula, so it includes the
                                    // matched string itself.
                                    int position = formula.LastIndexOf(Resources2.FeatureFlags.GetString(
                                        376810)
                                    );

                                    if (position > 1) edgeText = formula.Substring(position);
                                }
                            }

                            if (edgeText != null)
                            {
                                condition.Text = edgeText;

                                switch (recordData[offset])
                                {
                                    case 2:

                                        condition.ConditionType = FormatConditionType.BeginsWith;

                                        break;

                                    case 3:

                                        condition.ConditionType = FormatConditionType.EndsWith;

                                        break;
                                }
                            }

                            break;
                    }

                    break;

                case 9:

                    condition.ConditionType = FormatConditionType.ContainsBlanks;

                    break;

                case 10:

                    condition.ConditionType = FormatConditionType.NotContainsBlanks;

                    break;

                case 11:

                    condition.ConditionType = FormatConditionType.ContainsErrors;

                    break;

                case 12:

                    condition.ConditionType = FormatConditionType.NotContainsErrors;

                    break;

                case 15:

                    // Codes 15 to 24 each map to TimePeriod with a fixed period. Codes 6, 13, 14
                    // and 28 have no case and leave the condition as it was.
                    condition.ConditionType = FormatConditionType.TimePeriod;
                    condition.TimePeriod = TimePeriodType.Today;

                    break;

                case 16:

                    condition.ConditionType = FormatConditionType.TimePeriod;
                    condition.TimePeriod = TimePeriodType.Tomorrow;

                    break;

                case 17:

                    condition.ConditionType = FormatConditionType.TimePeriod;
                    condition.TimePeriod = TimePeriodType.Yesterday;

                    break;

                case 18:

                    condition.ConditionType = FormatConditionType.TimePeriod;
                    condition.TimePeriod = TimePeriodType.Last7Days;

                    break;

                case 19:

                    condition.ConditionType = FormatConditionType.TimePeriod;
                    condition.TimePeriod = TimePeriodType.LastMonth;

                    break;

                case 20:

                    condition.ConditionType = FormatConditionType.TimePeriod;
                    condition.TimePeriod = TimePeriodType.NextMonth;

                    break;

                case 21:

                    condition.ConditionType = FormatConditionType.TimePeriod;
                    condition.TimePeriod = TimePeriodType.ThisWeek;

                    break;

                case 22:

                    condition.ConditionType = FormatConditionType.TimePeriod;
                    condition.TimePeriod = TimePeriodType.NextWeek;

                    break;

                case 23:

                    condition.ConditionType = FormatConditionType.TimePeriod;
                    condition.TimePeriod = TimePeriodType.LastWeek;

                    break;

                case 24:

                    condition.ConditionType = FormatConditionType.TimePeriod;
                    condition.TimePeriod = TimePeriodType.ThisMonth;

                    break;

                case 25:

                    // Codes 25, 26, 29 and 30 all become AboveAverage and differ only in the above
                    // and equal flags: 25 is above, 26 below, 29 above or equal, 30 below or
                    // equal. StdDev is the 16-bit value that starts at the first type-specific
                    // byte.
                    condition.ConditionType = FormatConditionType.AboveAverage;
                    condition.AboveAverage.IsAboveAverage = true;
                    condition.AboveAverage.IsEqualAverage = false;
                    condition.AboveAverage.StdDev = BitConverter.ToUInt16(
                        recordData, offset);

                    break;

                case 26:

                    condition.ConditionType = FormatConditionType.AboveAverage;
                    condition.AboveAverage.IsAboveAverage = false;
                    condition.AboveAverage.IsEqualAverage = false;
                    condition.AboveAverage.StdDev = BitConverter.ToUInt16(
                        recordData, offset);

                    break;

                case 27:

                    condition.ConditionType = FormatConditionType.DuplicateValues;

                    break;

                case 29:

                    condition.ConditionType = FormatConditionType.AboveAverage;
                    condition.AboveAverage.IsAboveAverage = true;
                    condition.AboveAverage.IsEqualAverage = true;
                    condition.AboveAverage.StdDev = BitConverter.ToUInt16(
                        recordData, offset);

                    break;

                case 30:

                    condition.ConditionType = FormatConditionType.AboveAverage;
                    condition.AboveAverage.IsAboveAverage = false;
                    condition.AboveAverage.IsEqualAverage = true;
                    condition.AboveAverage.StdDev = BitConverter.ToUInt16(
                        recordData, offset);

                    break;
            }

            // The type-specific area is skipped as a fixed 16 bytes whatever case ran, so an
            // extension block begins 17 bytes after the offset passed in.
            offset += 0x10;

            if (hasExtension)
            {
                // Each extension case reuses the object already attached when the condition's type
                // matches. Otherwise it sets the type and attaches a new one, so settings made in
                // the first switch are not lost.
                switch (extensionType)
                {
                    case 3:

                        ColorScale colorScale = null;
                        if (condition.Type != FormatConditionType.ColorScale)
                        {
                            condition.ConditionType = FormatConditionType.ColorScale;
                            colorScale = new ColorScale(
                                this.worksheets.GetWorkbook(), condition);
                            condition.SetColorScale(colorScale);
                        }
                        else
                        {
                            colorScale = condition.ColorScale;
                        }

                        // The value count sits three bytes into the block and the values begin six
                        // bytes in. Index 0 is the minimum and index 2 the maximum. Index 1 is the
                        // maximum when there are only two values and the midpoint otherwise. So
                        // three values fill min, mid and max, and two fill min and max. Eight
                        // bytes follow each value.
                        int valueCount = recordData[offset + 3];
                        offset += 6;
                        for (int i = 0; i < valueCount; i++)
                        {
                            ConditionalFormattingValue value = new ConditionalFormattingValue(
                                condition);
                            offset = this.ReadConditionValue(offset, value);

                            if (i == 0)
                                colorScale.MinCfvoValue = value;
                            else if (i == 2)
                                colorScale.MaxCfvoValue = value;
                            else if (valueCount == 2)
                                colorScale.MaxCfvoValue = value;
                            else
                                colorScale.MidCfvoValue = value;

                            offset += 8;
                        }

                        // Colors follow all the values, in the same order and with the same index
                        // mapping. Each color has 8 bytes before it and takes a 16-byte color
                        // block.
                        for (int j = 0; j < valueCount; j++)
                        {
                            offset += 8;

                            App.Styling.CellColor color =
                                this.ReadColor(recordData, offset);

                            offset += 0x10;

                            if (j == 0)
                                colorScale.MinCellColor = color;
                            else if (j == 2)
                                colorScale.MaxCellColor = color;
                            else if (valueCount == 2)
                                colorScale.MaxCellColor = color;
                            else
                                colorScale.MidCellColor = color;
                        }

                        break;

                    case 4:

                        DataBar dataBar = null;
                        if (condition.Type != FormatConditionType.DataBar)
                        {
                            condition.ConditionType = FormatConditionType.DataBar;

                            dataBar = new DataBar(
                                this.worksheets.GetWorkbook(), condition);

                            condition.SetDataBar(dataBar);
                        }
                        else
                            dataBar = condition.DataBar;

                        // The flag byte is three bytes in, and bit 1 clear shows the value. The
                        // minimum and maximum lengths are the next two bytes, then a 16-byte
                        // color, then the minimum and maximum values in that order.
                        offset += 3;
                        dataBar.ShowValue = (recordData[offset] & 2) == 0;
                        offset++;
                        dataBar.MinLength = recordData[offset];
                        dataBar.MaxLength = recordData[offset + 1];

                        offset += 2;

                        dataBar.SetBarColor(this.ReadColor(recordData, offset));
                        offset += 0x10;

                        ConditionalFormattingValue minValue = new ConditionalFormattingValue(
                            condition);

                        offset = this.ReadConditionValue(offset, minValue);
                        ConditionalFormattingValue maxValue = new ConditionalFormattingValue(
                            condition);

                        offset = this.ReadConditionValue(offset, maxValue);

                        // Both values are read first because ReadConditionValue returns the offset
                        // where the next value starts.
                        dataBar.SetMaxCfvo(maxValue);
                        dataBar.SetMinCfvo(minValue);

                        break;

                    case 5:

                        if (condition.Type != FormatConditionType.Top10)
                        {
                            condition.ConditionType = FormatConditionType.Top10;
                            Top10 newTop10 = new Top10();
                            condition.SetTop10(newTop10);
                        }

                        // Three bytes are skipped before the flag byte, which uses the same bit
                        // meanings as type code 5. Six bytes are consumed in all.
                        offset += 2;
                        offset++;
                        condition.Top10.IsBottom = (recordData[offset] & 1) == 0;
                        condition.Top10.IsPercent = (recordData[offset] & 2) != 0;
                        offset++;
                        condition.Top10.Rank = BitConverter.ToUInt16(recordData, offset);
                        offset += 2;

                        break;

                    case 6:

                        IconSet iconSet;
                        if (condition.Type != FormatConditionType.IconSet)
                        {
                            condition.ConditionType = FormatConditionType.IconSet;
                            iconSet = new IconSet(condition);
                            condition.SetIconSet(iconSet);
                        }

                        // The icon count is three bytes in, followed by one icon-type byte and one
                        // flag byte. Flag bit 0 clear shows the value and bit 2 set reverses the
                        // order. Each value is added to Cfvos before it is filled, since it is
                        // filled in place. A following byte equal to 1 marks it IsGTE, and 5 bytes
                        // are skipped after it.
                        offset += 3;

                        int iconCount = recordData[offset];
                        offset++;

                        condition.IconSet.SetIconType(
                            ErrorValues.AlignmentConverter.ToIconSetType(recordData[offset])
                        );
                        offset++;
                        condition.IconSet.ShowValue = (recordData[offset] & 1) == 0;
                        condition.IconSet.Reverse = (recordData[offset] & 4) != 0;
                        offset++;

                        for (int k = 0; k < iconCount; k++)
                        {
                            ConditionalFormattingValue cfvo = new ConditionalFormattingValue(
                                condition);
                            condition.IconSet.Cfvos.AddValue(cfvo);
                            offset = this.ReadConditionValue(offset, cfvo);
                            cfvo.IsGTE = recordData[offset] == 1;
                            offset += 5;
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Decodes a 16-byte color block: a kind byte at offset, the color value four bytes in and
        /// a tint double eight bytes in. Kind 4 returns without reading the tint. An unknown kind
        /// sets no color but still applies the tint.
        /// </summary>
        private App.Styling.CellColor ReadColor(byte[] data, int offset)
        {
            App.Styling.CellColor color = default(App.Styling.CellColor);

            if (!Resources2.FeatureFlags.IsEnabled(16808))
            {
                color = new App.Styling.CellColor(false);
                switch (data[offset])
                {
                    case 1:

                        color.SetColor(ColorType.IndexedColor,
                            BitConverter.ToInt32(data, offset + 4));

                        break;

                    case 2:

                        // The bytes four to seven bytes into the block are passed as red, green,
                        // blue and then alpha, matching FromArgb's alpha-first argument order.
                        color.SetColor(ColorType.RGB, Color.FromArgb(
                            recordData[offset + 7], recordData[offset + 4], recordData[offset + 5],
                            recordData[offset + 6]).ToArgb());

                        break;

                    case 3:

                        color.SetColor(ColorType.Theme, BitConverter.ToInt32(data,
                            offset + 4));

                        break;

                    case 4:

                        return color;
                }
            }

            color.SetTintAmount(BitConverter.ToDouble(data, offset + 8));

            return color;
        }

        /// <summary>
        /// Reads one value from a type byte and returns the offset just past it. Min and Max take 3
        /// bytes. Number, Percent, Percentile and Formula read a body that starts one byte in. An
        /// unknown type byte returns the offset unchanged, so nothing is consumed. When
        /// IsEnabled(16812) reports true, 3 bytes are skipped without setting the value.
        /// </summary>
        private int ReadConditionValue(int offset, ConditionalFormattingValue value)
        {
            if (Resources2.FeatureFlags.IsEnabled(16812)) return offset + 3;

            switch (recordData[offset])
            {
                case 1:

                    value.Type = FormatConditionValueType.Number;

                    return this.ReadConditionValueBody(offset + 1, value);

                case 2:

                    value.Type = FormatConditionValueType.Min;

                    return offset + 3;

                case 3:

                    value.Type = FormatConditionValueType.Max;

                    return offset + 3;

                case 4:

                    value.Type = FormatConditionValueType.Percent;

                    return this.ReadConditionValueBody(offset + 1, value);

                case 5:

                    value.Type = FormatConditionValueType.Percentile;

                    return this.ReadConditionValueBody(offset + 1, value);

                case 7:

                    value.Type = FormatConditionValueType.Formula;

                    return this.ReadConditionValueBody(offset + 1, value);
            }

            return offset;
        }

        private int ReadConditionValueBody(int offset, ConditionalFormattingValue value)
        {
            // A nonzero 16-bit length means formula data, copied together with its 2-byte length
            // field. A length of 5 copies 7 bytes and returns offset + 7. A zero length means a
            // double stored after the length field, and the body always takes 10 bytes.
            int formulaLength = BitConverter.ToUInt16(recordData, offset);
            if (formulaLength != 0)
            {
                byte[] formulaData = new byte[BitConverter.ToUInt16(
                    recordData, offset) + 2];

                Array.Copy(recordData, offset, formulaData, 0, formulaData.Length);
                value.SetFormulaData(formulaData);

                return offset + formulaData.Length;
            }

            value.SetNumericValue(BitConverter.ToDouble(recordData, offset + 2));

            return offset + 10;
        }

        /// <summary>
        /// Only runs when IsEnabled(16816) reports true. The collection key at byte 16 must already
        /// have been mapped by ReadConditionalFormattingHeader; otherwise the record is ignored.
        /// </summary>
        private void ReadConditionalFormattingRecord(Streams.MemoryReader reader)
        {
            if (Resources2.FeatureFlags.IsEnabled(16816))
            {
                this.ReadRecordData(reader);

                int index = BitConverter.ToUInt16(recordData, 16);

                if (conditionalFormatIndex[index] == null) return;

                index = (int) conditionalFormatIndex[index];
                FormatConditionCollection conditions = currentSheet.ConditionalFormattings[index];

                // A zero byte at 12 updates the existing condition whose index is at byte 18. An
                // index outside the collection is skipped.
                if (recordData[12] == 0)
                {
                    int offset = 18;
                    int conditionIndex = BitConverter.ToUInt16(recordData, 18);

                    if (conditionIndex >= 0 && conditionIndex < conditions.Count)
                    {
                        offset += 2;
                        FormatCondition condition = conditions[conditionIndex];
                        condition.ConditionOperator = ErrorValues.AlignmentConverter.ToOperatorType(recordData[offset]);

                        offset++;
                        int typeCode = recordData[offset];

                        offset++;
                        condition.Priority = BitConverter.ToUInt16(recordData, offset);
                        // Raises the sheet's next priority past this one so later conditions get
                        // higher numbers. For example, with next priority 4 and a record priority
                        // of 7, next becomes 8.
                        if (condition.Priority > conditions.Sheet.GetNextPriority()) conditions.Sheet.SetNextPriority(
                            condition.Priority + 1);
                        offset += 2;

                        // With flag bit 0 clear the method stops here, so operator and priority
                        // are kept but StopIfTrue, style and type are not read.
                        if ((recordData[offset] & 1) == 0) return;
                        condition.StopIfTrue = (recordData[offset] & 2) != 0;

                        // Both branches skip two flag bytes. A nonzero second flag byte means a
                        // style block follows, and ReadFormatConditionStyle returns the offset
                        // after it.
                        if (recordData[offset + 1] != 0)
                        {
                            offset += 2;
                            offset = this.ReadFormatConditionStyle(offset, condition.Style);
                        }
                        else
                            offset += 2;

                        this.ReadFormatCondition(condition, typeCode, offset, false, 0);
                    }
                }
                else
                {
                    // Only a following 0x87A record is read into a new condition. Any other id is
                    // stepped back over, so the caller reads it again.
                    recordId = reader.ReadUInt16(headerBuffer);

                    if (recordId != 0x87A)
                    {
                        reader.SeekFromCurrent(-2);
                        return;
                    }

                    FormatCondition newCondition = new FormatCondition(conditions);
                    ReadFormatCondition(reader, newCondition);
                    conditions.AddCondition(newCondition);
                }
            }
        }

        /// <summary>
        /// Only runs when IsEnabled(16820) reports true. It reads a header, adds a collection and
        /// maps the id at byte 2, shifted right by one, to its position; an id of 6 becomes key 3.
        /// It then consumes following records: 0x01B1 adds a condition with the next sheet priority
        /// and StopIfTrue true, and 0x01B0 starts another collection. Conditions always go to the
        /// most recent collection.
        /// </summary>
        private void ReadConditionalFormattingHeader(Streams.MemoryReader reader)
        {
            if (Resources2.FeatureFlags.IsEnabled(16820))
            {
                this.ReadRecordData(reader);
                ConditionalFormattingCollection formattings = currentSheet.ConditionalFormattings;

                FormatConditionCollection conditions = null;
                int index = formattings.Add();
                conditions = formattings[index];
                conditions.CalcTemplateValues(recordData, recordLength);
                conditionalFormatIndex[
                    BitConverter.ToUInt16(recordData, 2) >> 1] = index;

                recordId = reader.ReadUInt16(headerBuffer);

                while (true)
                {
                    if (recordId == 0x01B1)
                    {
                        this.ReadRecordData(reader);
                        if (conditions == null) conditions = formattings[formattings.Count - 1];
                        FormatCondition condition = new FormatCondition(conditions);
                        condition.CalcConditionsFormulas(recordData, recordLength);
                        condition.Priority = conditions.Sheet.GetNextPriority();
                        conditions.Sheet.SetNextPriority(
                            conditions.Sheet.GetNextPriority() + 1);
                        condition.StopIfTrue = true;
                        conditions.AddCondition(condition);
                    }
                    else if (recordId == 0x01B0)
                    {
                        this.ReadRecordData(reader);
                        index = formattings.Add();
                        conditions = formattings[index];
                        conditions.CalcTemplateValues(recordData, recordLength);
                        conditionalFormatIndex[BitConverter.ToUInt16(recordData, 2) >> 1] = index;
                    }
                    else
                        break;

                    recordId = reader.ReadUInt16(headerBuffer);
                }

                // The loop has read the id of a record it does not handle, so it steps back two
                // bytes and the caller reads that record normally.
                reader.SeekFromCurrent(-2);
            }
        }

        private void ReadPaneRecord(Streams.MemoryReader reader)
        {
            // Horizontal split is at byte 0 and vertical split at byte 2, then the first visible
            // row at 4, first visible column at 6 and the active pane byte at 8.
            this.ReadRecordData(reader);

            PaneCollection panes = currentSheet.GetPanes();

            panes.SetSplitY(BitConverter.ToUInt16(recordData, 2));
            panes.SetSplitX(BitConverter.ToUInt16(recordData, 0));
            panes.SetFirstVisibleRow(BitConverter.ToUInt16(recordData, 4));
            panes.SetFirstVisibleColumn(BitConverter.ToUInt16(recordData, 6));
            panes.SetActivePane(recordData[8]);
        }

        private void ReadCellAreas(Streams.MemoryReader reader)
        {
            if (Resources2.FeatureFlags.IsEnabled(16824)) return;
            this.ReadRecordData(reader);
            // The count is followed by 8-byte entries starting at byte 2. Entry 1 has its start
            // row at 10, end row at 12 and one-byte start and end columns at 14 and 16. When
            // IsEnabled(16824) reports true, the record is not read.
            ushort count = BitConverter.ToUInt16(recordData, 0);
            CellAreas.CellAreaCollection areas = cells.GetMergedAreas();

            for (int i = 0; i < count; i++)
            {
                CellArea area = new CellArea();
                area.StartRow = BitConverter.ToUInt16(recordData, 8 * i + 2);
                area.EndRow = BitConverter.ToUInt16(recordData, 8 * i + 4);
                area.StartColumn = recordData[8 * i + 6];
                area.EndColumn = recordData[8 * i + 8];

                areas.AddArea(area);
            }
        }

        private void ReadSheetRecords(Streams.MemoryReader reader)
        {
            if (Resources2.FeatureFlags.IsEnabled(16828)) return;
            // Runs once per worksheet. The workbook's read state is reset before each sheet. When
            // sheetIndexMap holds the current stream position, the sheet comes from that map;
            // otherwise sheets are taken in loop order. When IsEnabled(16828) reports true, no
            // sheet is read.
            for (int i = 0; i < worksheets.Count; i++)
            {
                this.worksheets.GetWorkbook().ResetReadState();
                object mapped = this.sheetIndexMap[(int) reader.Position()];
                if (mapped != null)
                    currentSheet = worksheets[(int) mapped];
                else
                    currentSheet = worksheets[i];
                // cells and rows must point at the current sheet before any record parser runs,
                // because the parsers write through these fields.
                cells = currentSheet.Cells;
                rows = cells.Rows;

                if (currentSheet.Type ==
                    SheetType.Chart)
                {
                    Chart chart = new Chart(currentSheet);
                    currentSheet.Charts.AddChart(chart);
                    // Chart sheets skip ahead to record 2057 and step back over its id, so the
                    // binder starts at that record.
                    this.SkipUntilRecord(2057, reader);
                    reader.SeekFromCurrent(-2);

                    ChartSheetBinding.ChartBinder binder =
                        new ChartSheetBinding.ChartBinder(
                            this, reader, this.worksheets, currentSheet
                        );
                    binder.Load(chart);
                }
                else
                    this.ParseRecords(reader);
            }
        }
    }
}
