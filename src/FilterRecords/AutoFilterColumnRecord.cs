/*
 * Serializes one worksheet autofilter column into a binary record with id 158, filling a byte
 * buffer bzz whose size comes from the record length. BuildFromFilterColumn chooses the encoding
 * by filter type. Custom, top-10 and some multiple-value filters go through BuildFromCustomFilter,
 * which sizes the record, fills two fixed-position condition slots through WriteCondition and
 * appends string operands after them. Other multiple-value filters get a separate
 * FilterColumnRecord plus a fixed default body. WriteTo emits the base record and then that extra
 * record when one was built, so a build call has to come before writing.
 */
using System;
using Aspose.Cells;

namespace FilterRecords
{
    internal class AutoFilterColumnRecord : BiffRecordBase.BiffRecord
    {
        /// <summary>
        /// Created only for multiple-value filters that do not fit the custom encoding, and reset
        /// to null at the start of each build so an earlier build's record is not written again.
        /// </summary>
        private Excel.Filters.FilterColumnRecord filterColumnRecord;

        internal AutoFilterColumnRecord()
        {
            base.SetRecordId(158);
            // The base body is 24 bytes: bytes 0 to 3 hold the leading fields, two 10-byte
            // condition slots start at offsets 4 and 14, and BuildFromCustomFilter appends string
            // operands from offset 24 onward.
            base.SetRecordLength(3 * 4 + 12);
        }

        internal override void WriteTo(BiffStreams.LittleEndianWriter writer)
        {
            base.WriteTo(writer);
            // The trailing record is written right after this one, and only when
            // BuildFromFilterColumn created it.
            if (filterColumnRecord != null) filterColumnRecord.WriteTo(writer);
        }

        [Attributes.MarkerAttribute(true)]
        internal void BuildFromFilterColumn(Aspose.Cells.FilterColumn column)
        {
            filterColumnRecord = null;
            // ColorFilter and any type not listed here fall through to the fixed default body
            // below.
            switch (column.FilterType)
            {
                case Aspose.Cells.FilterType.MultipleFilters:
                    Aspose.Cells.MultipleFilterCollection filters = (Aspose.Cells.MultipleFilterCollection)column.Filter;
                    // An empty list, or one or two values that are all strings with MatchBlank
                    // false, is encoded as custom conditions. A count of 1 or 2 with a non-string
                    // value or with MatchBlank set, and any count above 2, continue to the
                    // FilterColumnRecord path.
                    if (filters.Count < 1)
                    {
                        BuildFromCustomFilter(new CustomFilterRecords.CustomFilterRecord(column));
                        return;
                    }
                    switch (filters.Count)
                    {
                        case 0:
                            BuildFromCustomFilter(new CustomFilterRecords.CustomFilterRecord(column));
                            return;
                        case 1:
                            if (filters.MatchBlank == false && filters[0] is String)
                            {
                                BuildFromCustomFilter(new CustomFilterRecords.CustomFilterRecord(column));
                                return;
                            }
                            break;
                        case 2:
                            if (filters.MatchBlank == false && filters[0] is String && filters[1] is String)
                            {
                                BuildFromCustomFilter(new CustomFilterRecords.CustomFilterRecord(column));
                                return;
                            }
                            break;
                    }
                    // The value list itself goes into the separate trailing record; this record
                    // still gets the default body below.
                    filterColumnRecord = new Excel.Filters.FilterColumnRecord();
                    filterColumnRecord.InitFromColumn(column);
                    break;
                case Aspose.Cells.FilterType.ColorFilter:
                    break;
                case Aspose.Cells.FilterType.CustomFilters:
                case Aspose.Cells.FilterType.Top10:
                    BuildFromCustomFilter(new CustomFilterRecords.CustomFilterRecord(column));
                    return;
            }
            // Byte 0 is the low byte of the field index, since the cast truncates (index 300 gives
            // 44). The other set bytes are fixed constants, and every remaining byte stays zero.
            bzz = new byte[GetRecordLength()];
            bzz[0] = (byte)column.FieldIndex;
            bzz[2] = 0x01;
            bzz[5] = 0x02;
            bzz[12] = 0x28;
            bzz[13] = 0x40;
        }


        [Attributes.MarkerAttribute(true)]
        private void BuildFromCustomFilter(CustomFilterRecords.CustomFilterRecord filter)
        {
            // A code of -1 means the operand has no special code, so its text is appended as a
            // string. A matched '#' name replaces the text with a one-byte code and adds nothing
            // to the length.
            int firstCode = -1;
            int secondCode = -1;
            string firstText = null;
            string secondText = null;
            // Top filters skip this sizing, so their record keeps its current length.
            if (!filter.IsTopFilter())
            {
                if (filter.HI99OwnSa != FilterOperatorType.None && filter.VuhPpv3is != null && filter.VuhPpv3is is string)
                {
                    firstText = (string)filter.VuhPpv3is;
                    if (firstText.Length > 0 && firstText[0] == '#')
                    {

                        switch (firstText)
                        {
                            case "#Blanks":
                                firstCode = 0x07;
                                break;
                            case "#Nonblanks":
                                firstCode = 0x2a;
                                break;
                            case "#Logical":
                                firstCode = 0x1d;
                                break;
                            case "#NonLogical":
                                firstCode = 0x00;
                                break;
                            case "#Error":
                                firstCode = 0x24;
                                break;
                            case "#NonError":
                                firstCode = 0x17;
                                break;
                            case "#Text":
                                firstCode = 0x0f;
                                break;
                            default:
                                // Unrecognised '#' names are stored as ordinary text. Each string
                                // grows the current record length by one flag byte plus two bytes
                                // per UTF-16 character, so "abc" adds 7.
                                SetRecordLength((short)(GetRecordLength() + 2 * firstText.Length + 1));
                                break;
                        }
                    }
                    else
                    {
                        SetRecordLength((short)(GetRecordLength() + 2 * firstText.Length + 1));
                    }
                }
                if (filter.HunBwjrnI != FilterOperatorType.None && filter.iwBLUhE3S != null && filter.iwBLUhE3S is string)
                {
                    secondText = (string)filter.iwBLUhE3S;
                    if (secondText.Length > 0 && secondText[0] == '#')
                    {
                        switch (secondText)
                        {
                            case "#Blanks":
                                secondCode = 0x07;
                                break;
                            case "#Nonblanks":
                                secondCode = 0x2a;
                                break;
                            case "#Logical":
                                secondCode = 0x1d;
                                break;
                            case "#NonLogical":
                                secondCode = 0x00;
                                break;
                            case "#Error":
                                secondCode = 0x24;
                                break;
                            case "#NonError":
                                secondCode = 0x17;
                                break;
                            case "#Text":
                                secondCode = 0x0f;
                                break;
                            default:
                                SetRecordLength((short)(GetRecordLength() + 2 * secondText.Length + 1));
                                break;
                        }
                    }
                    else
                    {
                        SetRecordLength((short)(GetRecordLength() + 2 * secondText.Length + 1));
                    }
                }
            }
            // Allocated only after both operands are sized, so the appended text fits. For
            // example, a first operand "abc" and a second "de" give 24 + 7 + 5 = 36 bytes.
            bzz = new byte[GetRecordLength()];
            bzz[0] = (byte)filter.eht;
            // Copies the first two bytes of the value's BitConverter representation into bytes 2
            // and 3.
            Array.Copy(BitConverter.GetBytes(filter.Fi973KKdM), 0, bzz, 2, 2);
            // A top filter without a first operand keeps only bytes 0 to 3.
            if (filter.IsTopFilter() && filter.VuhPpv3is == null) return;
            // With no first operand, byte 2 is overwritten with 4. Byte 4 becomes 12 for Equal or
            // 14 for NotEqual, and any other operator leaves it zero.
            if (filter.VuhPpv3is == null)
            {
                bzz[2] = 4;
                switch (filter.HI99OwnSa)
                {
                    case FilterOperatorType.Equal:
                        bzz[4] = 12;
                        break;
                    case FilterOperatorType.NotEqual:
                        bzz[4] = 14;
                        break;
                }
                bzz[5] = 2;
            }
            else
            {
                if (filter.HI99OwnSa != FilterOperatorType.None)
                    WriteCondition(4, filter.HI99OwnSa, filter.VuhPpv3is, firstCode);
                if (filter.HunBwjrnI != FilterOperatorType.None)
                    WriteCondition(14, filter.HunBwjrnI, filter.iwBLUhE3S, secondCode);
                // i tracks the next free byte after the condition slots. The second string starts
                // right after the first, or at 24 when the first was not written as text. For
                // "abc" then "de": a flag at 24, "abc" at 25 to 30, a flag at 31, and "de" at 32
                // to 35.
                int i = 24;
                if (firstCode == -1 && firstText != null)
                {
                    bzz[24] = 1;
                    Array.Copy(System.Text.Encoding.Unicode.GetBytes(firstText), 0, bzz, 25, firstText.Length * 2);
                    i += (1 + firstText.Length * 2);
                }
                if (secondCode == -1 && secondText != null)
                {
                    bzz[i] = 1;
                    Array.Copy(System.Text.Encoding.Unicode.GetBytes(secondText), 0, bzz, i + 1, secondText.Length * 2);
                    i += (1 + secondText.Length * 2);
                }
            }
        }

        /// <summary>
        /// Fills one 10-byte condition slot starting at offset. Byte offset+1 gets the operator
        /// code, left zero for operators not listed, and byte offset gets the value type. A special
        /// code i from BuildFromCustomFilter takes precedence over the value's own type.
        /// </summary>
        private void WriteCondition(int offset, Aspose.Cells.FilterOperatorType fot, object o, int i)
        {
            switch (fot)
            {
                case Aspose.Cells.FilterOperatorType.LessOrEqual:
                    bzz[offset + 1] = 3;
                    break;
                case Aspose.Cells.FilterOperatorType.LessThan:
                    bzz[offset + 1] = 1;
                    break;
                case Aspose.Cells.FilterOperatorType.Equal:
                    bzz[offset + 1] = 2;
                    break;
                case Aspose.Cells.FilterOperatorType.GreaterThan:
                    bzz[offset + 1] = 4;
                    break;
                case Aspose.Cells.FilterOperatorType.NotEqual:
                    bzz[offset + 1] = 5;
                    break;
                case Aspose.Cells.FilterOperatorType.GreaterOrEqual:
                    bzz[offset + 1] = 6;
                    break;
            }
            if (i != -1)
            {
                bzz[offset] = 8;
                bzz[offset + 2] = (byte)i;
                bzz[offset + 3] = 1;
            }
            else
            {
                // Numbers are stored as an 8-byte double in bytes offset+2 to offset+9, so the
                // slot at 14 ends at 23, just before the string area; an Int32 5 is written as
                // 5.0. Strings store only the low byte of their length at offset+6, with the
                // characters in the tail. Other types leave the type byte zero.
                switch (Type.GetTypeCode(o.GetType()))
                {
                    case TypeCode.Int32:
                        bzz[offset] = 4;
                        Array.Copy(BitConverter.GetBytes((double)(int)o), 0, bzz, offset + 2, 8);
                        break;
                    case TypeCode.String:
                        bzz[offset] = 6;
                        bzz[offset + 6] = (byte)(((string)o).Length);
                        break;
                    case TypeCode.Double:
                        bzz[offset] = 4;
                        Array.Copy(BitConverter.GetBytes((double)o), 0, bzz, offset + 2, 8);
                        break;
                    case TypeCode.Boolean:
                        bzz[offset] = 8;
                        bzz[offset + 2] = (byte)((bool)o ? 1 : 0);
                        break;
                }
            }
        }
    }

}
