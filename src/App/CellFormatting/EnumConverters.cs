/*
 * Converts between the library's enumeration values and the text forms used in workbook package
 * markup, and holds small helpers for escaping XML names, reading and writing little-endian bytes,
 * cell-area references, invariant-culture numbers, colours, EMU units and part paths. The name
 * encoders and DecodeName all read the shared static flag UseLegacyNameEncoding, so writing and
 * reading must see the same value for names to round-trip. The enum pairs in the parse and enum
 * regions take their texts from Resources2.StringTable and throw CellsException with InvalidData
 * for a value or text they do not know. The drawing and chart parsers never throw and fall back to
 * a default value instead. Many members are one-line aliases that forward to another member, so
 * each group's behaviour is changed in one place.
 */
using System;
using System.Text;
using System.Xml;
using Aspose.Cells;
using ValidationType = Aspose.Cells.ValidationType;

namespace App.CellFormatting
{
    partial class EnumConverters
    {
        /// <summary>
        /// When true, EncodeElementName, EncodeAttributeName and DecodeName use the hand-written
        /// routines; when false, names are encoded by XmlConvert.EncodeName and DecodeName returns
        /// its input unchanged. It is static and shared by every caller, so changing it between
        /// saving and loading changes how names come back.
        /// </summary>
        internal static bool UseLegacyNameEncoding;
        internal static bool IsCompatibilityModeEnabled;
        internal static string PlaceholderText1;
        internal static string PlaceholderText2;
        internal static string PlaceholderText3;
        internal static string PlaceholderText4;

        /// <summary>
        /// Every name passes, null and empty included, so filtering through this method never
        /// rejects anything.
        /// </summary>
        internal static bool IsNameAccepted(string name) => true;

        /// <summary>
        /// Returns false for characters inside the allowed ranges and true otherwise; the catch
        /// turns any conversion failure into "escape it".
        /// </summary>
        static bool IsCharNeedingEscape(char value, bool escapeNewLines)
        {
            try
            {
                // Element names pass false, so line feeds and carriage returns are kept as they
                // are; attribute names pass true, so these characters fall through to the range
                // test, where codes 10 and 13 lie below 32 and are escaped.
                if (!escapeNewLines)
                {
                    switch (value)
                    {
                        case '\n':
                        case '\r':
                            return false;
                    }
                }
                int code = Convert.ToInt32(value);
                // Example: 'A' (65) lies in 32..55295 and is kept; codes 55296..57343, the
                // surrogate range 0xD800..0xDFFF, fall outside every range and are escaped, as are
                // 65534 and 65535.
                if ((code >= 32 && code <= 55295) || (code >= 57344 && code <= 65533) || (code > 65536 && code <= 1114111))
                    return false;
                return true;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Accepts digits and both letter cases, the same set that HexCharToValue turns into
        /// values.
        /// </summary>
        static bool IsHexDigit(char value)
        {
            if ((value >= '0' && value <= '9') || (value >= 'a' && value <= 'f') || (value >= 'A' && value <= 'F'))
                return true;
            return false;
        }

        /// <summary>
        /// Walks the name once and builds a new string; null and empty names are returned
        /// unchanged. Tabs become spaces, characters that need escaping are written through a
        /// format text from the string table with their character code, and a literal run shaped
        /// like an escape sequence has its leading underscore written as another string-table text.
        /// </summary>
        static string EncodeNameManually(string name, bool escapeNewLines)
        {
            if (name == null || name.Length == 0)
                return name;
            StringBuilder builder = new StringBuilder();
            int length = name.Length;
            for (int index = 0; index < length; ++index)
            {
                char current = name[index];
                // The tab test comes before IsCharNeedingEscape, so a tab (code 9, below 32) is
                // never passed to the escape format.
                if (current == '\t')
                {
                    builder.Append(' ');
                    continue;
                }
                if (IsCharNeedingEscape(current, escapeNewLines))
                {
                    // The format text is given the character code as an int, not as a char.
                    builder.AppendFormat(Resources2.StringTable.GetString(35974), (int)current);
                    continue;
                }

                // index + 6 < length makes sure all seven characters of "_xHHHH_" exist; a name of
                // exactly seven characters, such as "_x0041_" at index 0, passes with 6 < 7. Only
                // a lowercase 'x' is recognised here, while DecodeNameManually also accepts 'X'.
                if (current == '_' && index + 6 < length && name[index + 1] == 'x' && name[index + 6] == '_')
                {
                    bool isEscapeSequence = true;
                    for (int hexIndex = index + 2; hexIndex < index + 6; hexIndex++)
                    {
                        if (!IsHexDigit(name[hexIndex]))
                        {
                            isEscapeSequence = false;
                            break;
                        }
                    }

                    if (isEscapeSequence)
                    {
                        // Only the underscore is replaced; the loop goes on at index + 1, so the
                        // 'x', the four digits and the closing underscore are appended unchanged
                        // by the later iterations.
                        builder.Append(Resources2.StringTable.GetString(35996));
                        continue;
                    }
                }

                builder.Append(current);
            }
            return builder.ToString();
        }


        /// <summary>
        /// Null and empty names are returned before either encoder runs, so neither encoder has to
        /// handle them here.
        /// </summary>
        internal static string EncodeElementName(string name)
        {
            if (name == null)
                return null;
            if (name.Length == 0)
                return name;
            if (UseLegacyNameEncoding)
                return EncodeNameManually(name, false);
            // XmlConvert.EncodeName writes each character that is not allowed in an XML name as an
            // _xHHHH_ sequence.
            return XmlConvert.EncodeName(name);
        }


        /// <summary>
        /// The same as EncodeElementName except that the legacy path also escapes line feeds and
        /// carriage returns; the XmlConvert path treats both kinds of name alike.
        /// </summary>
        internal static string EncodeAttributeName(string name)
        {
            if (name == null)
                return null;
            if (name.Length == 0)
                return name;
            if (UseLegacyNameEncoding)
                return EncodeNameManually(name, true);
            return XmlConvert.EncodeName(name);
        }


        /// <summary>
        /// Digits give c - 48 because '0' is 48. For letters, c | 32 turns an uppercase ASCII
        /// letter into its lowercase form, and subtracting 97 ('a') then adding 10 gives the value:
        /// 'C' is 67, 67 | 32 = 99, 99 - 97 + 10 = 12. Any other character gives -1, which the
        /// decoder uses to reject the sequence.
        /// </summary>
        static int HexCharToValue(char c)
        {
            switch (c)
            {
                case '0':
                case '1':
                case '2':
                case '3':
                case '4':
                case '5':
                case '6':
                case '7':
                case '8':
                case '9':
                    return c - 48;
                case 'a':
                case 'b':
                case 'c':
                case 'd':
                case 'e':
                case 'f':
                case 'A':
                case 'B':
                case 'C':
                case 'D':
                case 'E':
                case 'F':
                    return (c | 32) - 97 + 10;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Expects a non-null name; DecodeName checks for null before calling. Each _xHHHH_ run is
        /// replaced by the character whose code the four hex digits give, high digit first:
        /// "_x0041_" gives 0*4096 + 0*256 + 4*16 + 1 = 65, which is 'A'.
        /// </summary>
        static string DecodeNameManually(string name)
        {
            // When neither of the two string-table texts occurs in the name, the same string
            // instance is returned without building a new one.
            if (name.IndexOf(Resources2.StringTable.GetString(36014)) == -1 && name.IndexOf(Resources2.StringTable.GetString(36022)) == -1)
                return name;
            StringBuilder builder = new StringBuilder(name.Length);

            char[] chars = name.ToCharArray();

            for (int index = 0; index < chars.Length; ++index)
            {
                // (chars[index + 1] | 32) == 120 accepts both 'x' and 'X'.
                if (chars[index] == '_' && index + 6 < chars.Length && (chars[index + 1] | 32) == 120 && chars[index + 6] == '_')
                {
                    int value = 0;
                    for (int digit = 0; digit < 4; ++digit)
                    {
                        int digitValue = HexCharToValue(chars[index + 2 + digit]);
                        if (digitValue == -1)
                        {
                            value = -1;
                            break;
                        }
                        // Each digit shifts the total four bits left, so four digits fill 0..65535
                        // and the cast to char below cannot lose bits.
                        value = (value << 4) | digitValue;
                    }
                    // On a bad digit only the underscore is appended; the next iteration reads the
                    // 'x' and the digits as ordinary characters.
                    if (value == -1)
                    {
                        builder.Append(chars[index]);
                        continue;
                    }
                    // A decoded carriage return (13) is dropped from the output, but its seven
                    // characters are still consumed.
                    if (value != '\r')
                        builder.Append((char)value);
                    // Adding 6 here and the loop's ++ together step past all seven characters of
                    // the sequence.
                    index = index + 6;
                    continue;
                }
                builder.Append(chars[index]);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Null and empty names are returned as they are; with the flag off the name is returned
        /// unchanged and not run through any decoder.
        /// </summary>
        internal static string DecodeName(string name)
        {
            if (name == null)
                return null;
            if (name.Length == 0)
                return name;
            if (UseLegacyNameEncoding)
                return DecodeNameManually(name);
            return name;
        }

        #region parse

        /// <summary>
        /// Maps the five underline kinds to string-table texts; any other enum value throws
        /// CellsException with InvalidData.
        /// </summary>
        internal static string UnderlineTypeToString(FontUnderlineType underlineType)
        {
            switch (underlineType)
            {
                case FontUnderlineType.None:
                    return Resources2.StringTable.GetString(36096);
                case FontUnderlineType.Single:
                    return Resources2.StringTable.GetString(36108);
                case FontUnderlineType.Double:
                    return Resources2.StringTable.GetString(36124);
                case FontUnderlineType.Accounting:
                    return Resources2.StringTable.GetString(36140);
                case FontUnderlineType.DoubleAccounting:
                    return Resources2.StringTable.GetString(36176);
                default:
                    throw new CellsException(ExceptionType.InvalidData,
                        Resources2.StringTable.GetString(36030));
            }
        }

        /// <summary>
        /// Compares with exact, case-sensitive string equality against string-table entries of its
        /// own, not the ones UnderlineTypeToString writes; null or any unmatched text reaches the
        /// throw.
        /// </summary>
        internal static FontUnderlineType ParseUnderlineType(string underlineType)
        {
            if (underlineType == Resources2.StringTable.GetString(36212))
                return FontUnderlineType.Single;
            if (underlineType == Resources2.StringTable.GetString(36228))
                return FontUnderlineType.Accounting;
            if (underlineType == Resources2.StringTable.GetString(36264))
                return FontUnderlineType.Double;
            if (underlineType == Resources2.StringTable.GetString(36280))
                return FontUnderlineType.DoubleAccounting;
            if (underlineType == Resources2.StringTable.GetString(36316))
                return FontUnderlineType.None;
            throw new CellsException(ExceptionType.InvalidData,
                Resources2.StringTable.GetString(36328));
        }

        /// <summary>
        /// Reads two bytes low byte first and casts the value to short, then masks negatives back
        /// into 0..65535. Example: bytes 0xFF, 0x80 give 0x80FF, which as a short is -32513; -32513
        /// &amp; 65535 = 33023, the unsigned value.
        /// </summary>
        internal static int ReadUInt16LE(byte[] buffer, int offset)
        {
            short value = (short)ReadLittleEndianValue(buffer, offset, 2);
            return value < 0 ? value & 65535 : value;
        }
        /// <summary>
        /// Walks from the last byte back to the first and shifts eight bits before each OR, so
        /// buffer[start] ends up as the lowest byte: bytes 0x34, 0x12 give 0x1234 = 4660.
        /// </summary>
        internal static long ReadLittleEndianValue(byte[] buffer, int start, int length)
        {
            int result = 0;
            for (int index = start + length - 1; index >= start; index--)
            {
                result <<= 8;
                result |= buffer[index] & 255;
            }

            return result;
        }

        /// <summary>
        /// Writes the value low byte first: 0x1234 gives 0x34 at offset and 0x12 at offset + 1; -1
        /// gives 0xFF, 0xFF because the sign bits survive the shift.
        /// </summary>
        internal static void WriteInt16LE(byte[] buffer, int offset, short value)
        {
            WriteLittleEndianValue(buffer, offset, 2, value);
        }

        /// <summary>
        /// Writes exactly typeSize bytes starting at offset, low byte first; the buffer must have
        /// room for offset + typeSize bytes or the indexer throws IndexOutOfRangeException.
        /// </summary>
        internal static void WriteLittleEndianValue(byte[] buffer, int offset, int typeSize, long value)
        {
            for (int index = offset; index < typeSize + offset;
                index++)
            {
                buffer[index] = (byte)(value & 255);
                value >>= 8;
            }
        }

        /// <summary>
        /// Builds a column-letter and row-number reference from the zero-based area, adding 1 to
        /// each row. A single cell gives one reference; any other area adds a string-table
        /// separator and the end corner. Example: rows 0..2 and columns 0..1 give "A1", the
        /// separator, then "B3".
        /// </summary>
        internal static string CellAreaToReference(CellArea area)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(Aspose.Cells.CellsHelper.ColumnIndexToName(area.StartColumn)).Append(IntToString(area.StartRow + 1));
            if (area.StartColumn != area.EndColumn || area.StartRow != area.EndRow)
                sb.Append(Resources2.StringTable.GetString(36404)).Append(Aspose.Cells.CellsHelper.ColumnIndexToName(area.EndColumn)).Append(IntToString(area.EndRow + 1));
            return sb.ToString();
        }

        /// <summary>
        /// Chooses one of three forms, writing every row and column one-based with string-table
        /// prefix texts. Rows 0 through 65535 or 1048575 (the last row of a 65,536-row or
        /// 1,048,576-row sheet) mean whole columns. Columns 0 through 255 or 16383 mean whole rows.
        /// Anything else is a cell or a rectangle. The column test runs first, so an area covering
        /// the whole sheet is written as columns.
        /// </summary>
        internal static string CellAreaToRangeAddress(CellArea area)
        {
            StringBuilder sb = new StringBuilder();
            // Example: rows 0..1048575 and columns 2..3 take this branch and write the prefix with
            // 3, then the separator texts with 4.
            if (area.StartRow == 0 && (area.EndRow == 65535 || area.EndRow == 1048575))
            {
                sb.Append(Resources2.StringTable.GetString(36410)).Append(IntToString(area.StartColumn + 1));
                if (area.StartColumn != area.EndColumn)
                    sb.Append(Resources2.StringTable.GetString(36416)).Append(Resources2.StringTable.GetString(36422)).Append(IntToString(area.EndColumn + 1));
                return sb.ToString();
            }
            if (area.StartColumn == 0 && (area.EndColumn == 255 || area.EndColumn == 16383))
            {
                sb.Append(Resources2.StringTable.GetString(36428)).Append(IntToString(area.StartRow + 1));
                // In this branch the columns run from 0 to 255 or 16383, so StartColumn always
                // differs from EndColumn and the end row is written even for a single row.
                if (area.StartColumn != area.EndColumn || area.StartRow != area.EndRow)
                    sb.Append(Resources2.StringTable.GetString(36434)).Append(Resources2.StringTable.GetString(36440)).Append(IntToString(area.EndRow + 1));
                return sb.ToString();
            }
            sb.Append(Resources2.StringTable.GetString(36446)).Append(IntToString(area.StartRow + 1)).Append(Resources2.StringTable.GetString(36452)).Append(IntToString(area.StartColumn + 1));
            if (area.StartColumn != area.EndColumn || area.StartRow != area.EndRow)
            {
                sb.Append(Resources2.StringTable.GetString(36458)).Append(Resources2.StringTable.GetString(36464)).Append(IntToString(area.EndRow + 1)).Append(Resources2.StringTable.GetString(36470)).Append(IntToString(area.EndColumn + 1));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Removes every occurrence of a string-table text, then splits on ':'. One part gives a
        /// one-cell area; two parts give the start and end corners, and any further parts are
        /// ignored. A null string throws NullReferenceException from Replace.
        /// </summary>
        internal static CellArea ParseCellArea(string str)
        {
            CellArea ca = new CellArea();
            string[] strs = str.Replace(Resources2.StringTable.GetString(36476), "").Split(':');
            int r;
            int c;
            Aspose.Cells.CellsHelper.CellNameToIndex(strs[0], out r, out c);
            ca.StartRow = r;
            ca.StartColumn = c;
            if (strs.Length == 1)
            {
                ca.EndRow = ca.StartRow;
                ca.EndColumn = ca.StartColumn;
            }
            else
            {
                int endRow;
                // c is reused for the end column; the start row and column were copied into ca
                // before this call overwrites it.
                Aspose.Cells.CellsHelper.CellNameToIndex(strs[1], out endRow, out c);
                ca.EndRow = endRow;
                ca.EndColumn = c;
            }
            return ca;
        }

        #endregion

        #region enum funcs

        /// <summary>
        /// Two orientations have texts; any other value throws.
        /// </summary>
        internal static string PageOrientationToString(PageOrientationType otype)
        {
            switch (otype)
            {
                case PageOrientationType.Portrait:
                    return Resources2.StringTable.GetString(36570);
                case PageOrientationType.Landscape:
                    return Resources2.StringTable.GetString(36548);
                default:
                    throw new CellsException(ExceptionType.InvalidData, Resources2.StringTable.GetString(36482));
            }
        }

        /// <summary>
        /// Two different texts both give Portrait, so portrait is accepted in either form;
        /// unmatched or null text throws.
        /// </summary>
        internal static PageOrientationType ParsePageOrientation(string otype)
        {
            if (otype == Resources2.StringTable.GetString(36590))
                return PageOrientationType.Landscape;
            if (otype == Resources2.StringTable.GetString(36612))
                return PageOrientationType.Portrait;
            if (otype == Resources2.StringTable.GetString(36632))
                return PageOrientationType.Portrait;
            throw new CellsException(ExceptionType.InvalidData, Resources2.StringTable.GetString(36650));
        }

        /// <summary>
        /// Three comment-printing kinds have texts; any other value throws.
        /// </summary>
        internal static string PrintCommentsToString(PrintCommentsType cmtType)
        {
            switch (cmtType)
            {
                case PrintCommentsType.PrintInPlace:
                    return Resources2.StringTable.GetString(36792);

                case PrintCommentsType.PrintNoComments:
                    return Resources2.StringTable.GetString(36818);

                case PrintCommentsType.PrintSheetEnd:
                    return Resources2.StringTable.GetString(36830);

                default:
                    throw new CellsException(ExceptionType.InvalidData, Resources2.StringTable.GetString(36730));
            }
        }

        /// <summary>
        /// Reverse of PrintCommentsToString, using its own table entries; exact match only,
        /// otherwise it throws.
        /// </summary>
        internal static PrintCommentsType ParsePrintComments(string cmtType)
        {
            if (cmtType == Resources2.StringTable.GetString(36844))
                return PrintCommentsType.PrintInPlace;
            if (cmtType == Resources2.StringTable.GetString(36870))
                return PrintCommentsType.PrintNoComments;
            if (cmtType == Resources2.StringTable.GetString(36882))
                return PrintCommentsType.PrintSheetEnd;
            throw new CellsException(ExceptionType.InvalidData, Resources2.StringTable.GetString(36896));
        }

        /// <summary>
        /// Four error-printing kinds have texts; any other value throws.
        /// </summary>
        internal static string PrintErrorsToString(PrintErrorsType errType)
        {
            switch (errType)
            {
                case PrintErrorsType.PrintErrorsDisplayed:
                    return Resources2.StringTable.GetString(37056);

                case PrintErrorsType.PrintErrorsBlank:
                    return Resources2.StringTable.GetString(37030);

                case PrintErrorsType.PrintErrorsDash:
                    return Resources2.StringTable.GetString(37044);

                case PrintErrorsType.PrintErrorsNA:
                    return Resources2.StringTable.GetString(37078);

                default:
                    throw new CellsException(ExceptionType.InvalidData, Resources2.StringTable.GetString(36972));
            }
        }

        /// <summary>
        /// Exact, case-sensitive comparisons, tried in order; an unmatched or null text throws.
        /// </summary>
        internal static PrintErrorsType ParsePrintErrors(string errType)
        {
            if (errType == Resources2.StringTable.GetString(37086))
                return PrintErrorsType.PrintErrorsBlank;
            if (errType == Resources2.StringTable.GetString(37100))
                return PrintErrorsType.PrintErrorsDash;
            if (errType == Resources2.StringTable.GetString(37112))
                return PrintErrorsType.PrintErrorsDisplayed;
            if (errType == Resources2.StringTable.GetString(37134))
                return PrintErrorsType.PrintErrorsNA;
            throw new CellsException(ExceptionType.InvalidData, Resources2.StringTable.GetString(37142));
        }

        /// <summary>
        /// Two page orders have texts; any other value throws.
        /// </summary>
        internal static string PrintOrderToString(PrintOrderType oType)
        {
            switch (oType)
            {
                case PrintOrderType.DownThenOver:
                    return Resources2.StringTable.GetString(37270);

                case PrintOrderType.OverThenDown:
                    return Resources2.StringTable.GetString(37298);

                default:
                    throw new CellsException(ExceptionType.InvalidData, Resources2.StringTable.GetString(37214));
            }
        }

        /// <summary>
        /// Exact match against two texts, otherwise it throws.
        /// </summary>
        internal static PrintOrderType ParsePrintOrder(string oType)
        {
            if (oType == Resources2.StringTable.GetString(37326))
                return PrintOrderType.DownThenOver;
            if (oType == Resources2.StringTable.GetString(37354))
                return PrintOrderType.OverThenDown;
            throw new CellsException(ExceptionType.InvalidData, Resources2.StringTable.GetString(37382));
        }

        /// <summary>
        /// Eight validation kinds have texts; any other enum value throws.
        /// </summary>
        internal static string ValidationTypeToString(ValidationType vType)
        {
            switch (vType)
            {
                case ValidationType.AnyValue:
                    return Resources2.StringTable.GetString(37508);

                case ValidationType.WholeNumber:
                    return Resources2.StringTable.GetString(37520);

                case ValidationType.Decimal:
                    return Resources2.StringTable.GetString(37534);

                case ValidationType.List:
                    return Resources2.StringTable.GetString(37552);

                case ValidationType.Date:
                    return Resources2.StringTable.GetString(37564);

                case ValidationType.Time:
                    return Resources2.StringTable.GetString(37576);

                case ValidationType.TextLength:
                    return Resources2.StringTable.GetString(37588);

                case ValidationType.Custom:
                    return Resources2.StringTable.GetString(37612);

                default:
                    throw new CellsException(ExceptionType.InvalidData,
                        Resources2.StringTable.GetString(37452));
            }
        }

        /// <summary>
        /// A case-sensitive switch: "Whole" or null reaches the default and throws. Both "none" and
        /// "string" give AnyValue.
        /// </summary>
        internal static ValidationType ParseValidationType(string vType)
        {
            switch (vType)
            {
                case "none":
                    return ValidationType.AnyValue;

                case "string":
                    return ValidationType.AnyValue;

                case "whole":
                    return ValidationType.WholeNumber;

                case "decimal":
                    return ValidationType.Decimal;

                case "list":
                    return ValidationType.List;

                case "date":
                    return ValidationType.Date;

                case "time":
                    return ValidationType.Time;

                case "textLength":
                    return ValidationType.TextLength;

                case "custom":
                    return ValidationType.Custom;

                default:
                    throw new CellsException(ExceptionType.InvalidData,
                        Resources2.StringTable.GetString(37758));
            }
        }

        /// <summary>
        /// Gives one of two text sets for the same eight operators; OperatorTypeToSecondaryText
        /// gives the other from different table entries. Any other operator throws.
        /// </summary>
        internal static string OperatorTypeToText(OperatorType oType)
        {
            switch (oType)
            {
                case OperatorType.Between:
                    return Resources2.StringTable.GetString(37828);

                case OperatorType.Equal:
                    return Resources2.StringTable.GetString(37846);

                case OperatorType.GreaterThan:
                    return Resources2.StringTable.GetString(37860);

                case OperatorType.GreaterOrEqual:
                    return Resources2.StringTable.GetString(37878);

                case OperatorType.LessThan:
                    return Resources2.StringTable.GetString(37910);

                case OperatorType.LessOrEqual:
                    return Resources2.StringTable.GetString(37922);

                case OperatorType.NotBetween:
                    return Resources2.StringTable.GetString(38000);

                case OperatorType.NotEqual:
                    return Resources2.StringTable.GetString(38024);

                default:
                    throw new CellsException(ExceptionType.InvalidData,
                        Resources2.StringTable.GetString(37948));
            }
        }

        /// <summary>
        /// Same eight operators as OperatorTypeToText, mapped to a second set of table texts; any
        /// other operator throws.
        /// </summary>
        internal static string OperatorTypeToSecondaryText(OperatorType oType)
        {
            switch (oType)
            {
                case OperatorType.Between:
                    return Resources2.StringTable.GetString(38044);

                case OperatorType.Equal:
                    return Resources2.StringTable.GetString(38062);

                case OperatorType.GreaterThan:
                    return Resources2.StringTable.GetString(38076);

                case OperatorType.GreaterOrEqual:
                    return Resources2.StringTable.GetString(38102);

                case OperatorType.LessThan:
                    return Resources2.StringTable.GetString(38142);

                case OperatorType.LessOrEqual:
                    return Resources2.StringTable.GetString(38162);

                case OperatorType.NotBetween:
                    return Resources2.StringTable.GetString(38248);

                case OperatorType.NotEqual:
                    return Resources2.StringTable.GetString(38272);

                default:
                    throw new CellsException(ExceptionType.InvalidData,
                        Resources2.StringTable.GetString(38196));
            }
        }

        #endregion

        #region Numbers, colours and units as text

        // The text forms of numbers in the workbook parts never depend on the user's culture.
        private static readonly System.Globalization.CultureInfo Invariant = System.Globalization.CultureInfo.InvariantCulture;

        /// <summary>
        /// The invariant culture gives the same digits and minus sign for every thread culture; -5
        /// is always "-5". FormatInt, FormatInt32, FormatNumber, IntToText and ToText all forward
        /// here.
        /// </summary>
        internal static string IntToString(int value) => value.ToString(Invariant);

        internal static string FormatInt(int value) => IntToString(value);

        internal static string FormatInt32(int value) => IntToString(value);

        internal static string FormatNumber(int value) => IntToString(value);

        internal static string IntToText(int value) => IntToString(value);

        internal static string ToText(int value) => IntToString(value);

        internal static string ShortToString(short value) => value.ToString(Invariant);

        internal static string UIntToString(uint value) => value.ToString(Invariant);

        internal static string ByteToString(byte value) => value.ToString(Invariant);

        internal static string LongToString(long value) => value.ToString(Invariant);

        /// <summary>
        /// XmlConvert.ToString writes the value in invariant form, so 1.5 becomes "1.5", and writes
        /// the special values as "INF", "-INF" and "NaN". FormatDouble and DoubleToText forward
        /// here.
        /// </summary>
        internal static string DoubleToString(double value) => XmlConvert.ToString(value);

        internal static string FormatDouble(double value) => DoubleToString(value);

        internal static string DoubleToText(double value) => DoubleToString(value);

        /// <summary>
        /// A shared value of a pivot cache as attribute text: numbers in invariant form, dates in
        /// the XML date form, anything else by its own text.
        /// </summary>
        internal static string ValueToString(object value)
        {
            // The type tests run in order before the general fallback. Booleans become "1" or "0"
            // instead of the "True" or "False" that Convert.ToString would give. Dates are written
            // to whole seconds with no time zone. A null value reaches Convert.ToString, which
            // returns an empty string.
            if (value is double)
                return DoubleToString((double)value);
            if (value is DateTime)
                return ((DateTime)value).ToString("yyyy-MM-dd'T'HH:mm:ss", Invariant);
            if (value is bool)
                return (bool)value ? "1" : "0";
            return Convert.ToString(value, Invariant);
        }

        /// <summary>
        /// The family number of a font as text.
        /// </summary>
        internal static string FontFamilyToString(byte family) => ByteToString(family);

        /// <summary>
        /// NumberStyles.Integer allows surrounding whitespace and a leading sign but no thousands
        /// separators or decimal point: " -12 " gives -12. Bad text throws FormatException, a value
        /// outside the int range throws OverflowException, and null throws ArgumentNullException.
        /// The five aliases below forward here.
        /// </summary>
        internal static int ParseInvariantInt(string value) => int.Parse(value, System.Globalization.NumberStyles.Integer, Invariant);

        internal static int ParseInt(string value) => ParseInvariantInt(value);

        internal static int ParseInt32(string value) => ParseInvariantInt(value);

        internal static int ParseInteger(string value) => ParseInvariantInt(value);

        internal static int ToInt32(string value) => ParseInvariantInt(value);

        internal static int ParseIntText(string value) => ParseInvariantInt(value);

        /// <summary>
        /// Same rules as ParseInvariantInt, limited to -32768..32767; "40000" throws
        /// OverflowException.
        /// </summary>
        internal static short ParseShort(string value) => short.Parse(value, System.Globalization.NumberStyles.Integer, Invariant);

        internal static double ParseDouble(string value) => double.Parse(value, System.Globalization.NumberStyles.Float, Invariant);

        internal static double ToDouble(string value) => ParseDouble(value);

        internal static double ParseDoubleText(string value) => ParseDouble(value);

        /// <summary>
        /// A sheet or part index written as text; 0 when the text is not a whole number, which the
        /// callers reject like any index below 1.
        /// </summary>
        internal static int ParseIndex(string value)
        {
            int result;
            // TryParse never throws: null, bad text and out-of-range text all give 0.
            return int.TryParse(value, System.Globalization.NumberStyles.Integer, Invariant, out result) ? result : 0;
        }

        /// <summary>
        /// A whole number, or, for a name such as "sheet12", the number at its end (-1 when it has
        /// none).
        /// </summary>
        internal static int ParseNumber(string value)
        {
            int result;
            // A plain integer, with optional surrounding spaces and sign, is taken first; the
            // trailing-number search runs only when the whole text is not one.
            if (int.TryParse(value, System.Globalization.NumberStyles.Integer, Invariant, out result))
                return result;
            return ParseTrailingNumber(value);
        }

        /// <summary>
        /// The number at the end of a name or id, -1 when there is none.
        /// </summary>
        internal static int TrailingNumber(string value) => ParseTrailingNumber(value);

        /// <summary>
        /// A percentage written with or without its percent sign.
        /// </summary>
        internal static int ParsePercent(string value) => ParseInvariantInt(value.Trim().TrimEnd('%'));

        /// <summary>
        /// The red, green and blue of a colour as six hexadecimal digits.
        /// </summary>
        internal static string ColorToRgbHex(System.Drawing.Color color) => (color.ToArgb() & 0xFFFFFF).ToString("X6", Invariant);

        /// <summary>
        /// Alias of ColorToRgbHex. The mask 0xFFFFFF drops alpha, so a colour with alpha 128 and
        /// red 255, green 0, blue 16 gives "FF0010"; X6 pads with zeros, so pure blue gives
        /// "0000FF".
        /// </summary>
        internal static string ColorToHex(System.Drawing.Color color) => ColorToRgbHex(color);

        internal static string ToHexString(System.Drawing.Color color) => ColorToRgbHex(color);

        /// <summary>
        /// A colour from hexadecimal text: six digits of red, green and blue, or eight with alpha
        /// first; a leading '#' is skipped.
        /// </summary>
        internal static System.Drawing.Color ParseHexColor(string value)
        {
            // TrimStart removes every leading '#', and HexNumber rejects a "0x" prefix. Eight
            // digits fill the whole int, so "80FF0000" parses as a negative int whose top byte
            // 0x80 is the alpha; more than eight digits throw OverflowException.
            string hex = value.TrimStart('#');
            int argb = int.Parse(hex, System.Globalization.NumberStyles.HexNumber, Invariant);
            // Six or fewer digits carry no alpha, so it is forced to 255: "#FF0000" gives
            // 0x00FF0000 | 0xFF000000, opaque red.
            if (hex.Length <= 6)
                argb |= unchecked((int)0xFF000000);
            return System.Drawing.Color.FromArgb(argb);
        }

        /// <summary>
        /// ParseColor and ParseKind both read hex colour text through ParseHexColor.
        /// </summary>
        internal static System.Drawing.Color ParseColor(string value) => ParseHexColor(value);

        internal static System.Drawing.Color ParseKind(string value) => ParseHexColor(value);

        /// <summary>
        /// English Metric Units: 914400 per inch and 12700 per point (914400 / 72).
        /// </summary>
        private const int EmuPerInch = 914400;

        private const int EmuPerPoint = 12700;

        /// <summary>
        /// Multiplies in long before dividing so large pixel counts do not overflow; the division
        /// truncates. 96 pixels at 96 dpi give 914400, and 1 pixel gives 9525. A dpi of 0 throws
        /// DivideByZeroException.
        /// </summary>
        internal static int PixelsToEmu(int pixels, int dpi) => (int)((long)pixels * EmuPerInch / dpi);

        /// <summary>
        /// Works in double and rounds to the nearest pixel with Math.Round, which sends exact
        /// halves to the even neighbour: 9525 EMU at 96 dpi give 1. ScaleToPixels forwards here.
        /// </summary>
        internal static int EmuToPixels(int emu, int dpi) => (int)Math.Round((double)emu * dpi / EmuPerInch);

        internal static int ScaleToPixels(int emu, int dpi) => EmuToPixels(emu, dpi);

        /// <summary>
        /// 12700 EMU give 1.0 point and 6350 give 0.5; EmuInPoints forwards here.
        /// </summary>
        internal static double EmuToPoints(int emu) => (double)emu / EmuPerPoint;

        internal static double EmuInPoints(int emu) => EmuToPoints(emu);

        /// <summary>
        /// 0.75 points give 9525 EMU; the rounding sends exact halves to the even neighbour.
        /// LineWeightToEmu forwards here.
        /// </summary>
        internal static int PointsToEmu(double points) => (int)Math.Round(points * EmuPerPoint);

        internal static int LineWeightToEmu(double points) => PointsToEmu(points);

        /// <summary>
        /// The name of a numbered part: its prefix, its number and its extension.
        /// </summary>
        internal static string FormatName(string prefix, int id, string extension)
        {
            // ("sheet", 3, "xml") and ("sheet", 3, ".xml") both give "sheet3.xml", since a leading
            // dot is not doubled; a null or empty extension gives "sheet3".
            if (extension == null || extension.Length == 0)
                return prefix + IntToString(id);
            return prefix + IntToString(id) + (extension[0] == '.' ? extension : "." + extension);
        }

        /// <summary>
        /// The package path of a part that another part names by a relative path.
        /// </summary>
        internal static string ResolvePartPath(string sourcePath, string targetPath)
        {
            // A target starting with '/' is taken as package-absolute and only loses that slash;
            // it is not otherwise normalised.
            if (targetPath.StartsWith("/"))
                return targetPath.Substring(1);
            // Backslashes become slashes, and the last segment of the source, its file name, is
            // removed so resolution starts from its folder.
            System.Collections.Generic.List<string> parts = new System.Collections.Generic.List<string>(sourcePath.Replace('\\', '/').Split('/'));
            parts.RemoveAt(parts.Count - 1);
            // Example: source "xl/worksheets/sheet1.xml" with target "../drawings/drawing1.xml"
            // starts at [xl, worksheets], ".." leaves [xl], and the rest gives
            // "xl/drawings/drawing1.xml". "." and empty segments are skipped, and extra ".." above
            // the root are ignored.
            foreach (string part in targetPath.Replace('\\', '/').Split('/'))
            {
                if (part == "..")
                {
                    if (parts.Count > 0)
                        parts.RemoveAt(parts.Count - 1);
                }
                else if (part != "." && part.Length > 0)
                    parts.Add(part);
            }
            // A source with a leading slash leaves an empty first segment, which makes the joined
            // path start with '/'; TrimStart removes it.
            return string.Join("/", parts.ToArray()).TrimStart('/');
        }

        /// <summary>
        /// The style index of an extended format position in the newer package layout, where the
        /// two are numbered alike.
        /// </summary>
        internal static int ToStyleIndex(int position) => position;

        /// <summary>
        /// The format code of a built-in number format, "" for an id that has none.
        /// </summary>
        internal static string GetBuiltInNumberFormat(int id)
        {
            // Only ids 0 through 22 and 37 through 49 have codes; 23 through 36, negative ids and
            // larger ids fall through to "".
            switch (id)
            {
                case 0: return "General";
                case 1: return "0";
                case 2: return "0.00";
                case 3: return "#,##0";
                case 4: return "#,##0.00";
                case 5: return "\"$\"#,##0_);\\(\"$\"#,##0\\)";
                case 6: return "\"$\"#,##0_);[Red]\\(\"$\"#,##0\\)";
                case 7: return "\"$\"#,##0.00_);\\(\"$\"#,##0.00\\)";
                case 8: return "\"$\"#,##0.00_);[Red]\\(\"$\"#,##0.00\\)";
                case 9: return "0%";
                case 10: return "0.00%";
                case 11: return "0.00E+00";
                case 12: return "# ?/?";
                case 13: return "# ??/??";
                case 14: return "m/d/yyyy";
                case 15: return "d-mmm-yy";
                case 16: return "d-mmm";
                case 17: return "mmm-yy";
                case 18: return "h:mm AM/PM";
                case 19: return "h:mm:ss AM/PM";
                case 20: return "h:mm";
                case 21: return "h:mm:ss";
                case 22: return "m/d/yyyy h:mm";
                case 37: return "#,##0_);\\(#,##0\\)";
                case 38: return "#,##0_);[Red]\\(#,##0\\)";
                case 39: return "#,##0.00_);\\(#,##0.00\\)";
                case 40: return "#,##0.00_);[Red]\\(#,##0.00\\)";
                case 41: return "_(* #,##0_);_(* \\(#,##0\\);_(* \"-\"_);_(@_)";
                case 42: return "_(\"$\"* #,##0_);_(\"$\"* \\(#,##0\\);_(\"$\"* \"-\"_);_(@_)";
                case 43: return "_(* #,##0.00_);_(* \\(#,##0.00\\);_(* \"-\"??_);_(@_)";
                case 44: return "_(\"$\"* #,##0.00_);_(\"$\"* \\(#,##0.00\\);_(\"$\"* \"-\"??_);_(@_)";
                case 45: return "mm:ss";
                case 46: return "[h]:mm:ss";
                case 47: return "mm:ss.0";
                case 48: return "##0.0E+0";
                case 49: return "@";
            }
            return "";
        }

        /// <summary>
        /// Texts that the package readers and writers use as they are; they stay unset until the
        /// workbook's text tables give them, like the placeholder texts above.
        /// </summary>
        internal static string ExtensionUri;
        internal static string MissingRelationshipText;
        internal static string NoRelationshipsText;

        #endregion

        #region Drawing and chart names

        /// <summary>
        /// The compound line kinds as the drawing parts name them.
        /// </summary>
        internal static string CompoundTypeToName(Aspose.Cells.Drawing.MsoLineStyle style)
        {
            // Only the four double and triple kinds have their own names; Single and any other
            // value give "sng".
            switch (style)
            {
                case Aspose.Cells.Drawing.MsoLineStyle.ThinThin: return "dbl";
                case Aspose.Cells.Drawing.MsoLineStyle.ThinThick: return "thinThick";
                case Aspose.Cells.Drawing.MsoLineStyle.ThickThin: return "thickThin";
                case Aspose.Cells.Drawing.MsoLineStyle.ThickBetweenThin: return "tri";
            }
            return "sng";
        }

        /// <summary>
        /// LineStyleToString writes the same names as CompoundTypeToName.
        /// </summary>
        internal static string LineStyleToString(Aspose.Cells.Drawing.MsoLineStyle style) => CompoundTypeToName(style);

        internal static Aspose.Cells.Drawing.MsoLineStyle ParseLineStyleName(string value) => ParseLineStyle(value);

        /// <summary>
        /// The preset dash names of the drawing parts; both dotted kinds are "sysDot", told apart
        /// by the line cap.
        /// </summary>
        internal static string DashStyleToString(Aspose.Cells.Drawing.MsoLineDashStyle style)
        {
            // Solid and any unlisted value give "solid". ParseDashStyle reads "sysDot" as
            // SquareDot, so a RoundDot written here comes back from the name alone as SquareDot.
            switch (style)
            {
                case Aspose.Cells.Drawing.MsoLineDashStyle.Dash: return "dash";
                case Aspose.Cells.Drawing.MsoLineDashStyle.DashDot: return "dashDot";
                case Aspose.Cells.Drawing.MsoLineDashStyle.DashDotDot: return "lgDashDotDot";
                case Aspose.Cells.Drawing.MsoLineDashStyle.DashLongDash: return "lgDash";
                case Aspose.Cells.Drawing.MsoLineDashStyle.DashLongDashDot: return "lgDashDot";
                case Aspose.Cells.Drawing.MsoLineDashStyle.RoundDot:
                case Aspose.Cells.Drawing.MsoLineDashStyle.SquareDot: return "sysDot";
            }
            return "solid";
        }

        internal static string DashTypeToName(Aspose.Cells.Drawing.MsoLineDashStyle style) => DashStyleToString(style);

        internal static Aspose.Cells.Drawing.MsoLineDashStyle ParseDashStyle(string value)
        {
            // Both the plain and the "sys" form of each dash name give the same style; "dot" gives
            // RoundDot, and unknown or null text gives Solid, so this never throws. ParseDashName
            // forwards here.
            switch (value)
            {
                case "dash":
                case "sysDash": return Aspose.Cells.Drawing.MsoLineDashStyle.Dash;
                case "dashDot":
                case "sysDashDot": return Aspose.Cells.Drawing.MsoLineDashStyle.DashDot;
                case "lgDashDotDot":
                case "sysDashDotDot": return Aspose.Cells.Drawing.MsoLineDashStyle.DashDotDot;
                case "lgDash": return Aspose.Cells.Drawing.MsoLineDashStyle.DashLongDash;
                case "lgDashDot": return Aspose.Cells.Drawing.MsoLineDashStyle.DashLongDashDot;
                case "dot": return Aspose.Cells.Drawing.MsoLineDashStyle.RoundDot;
                case "sysDot": return Aspose.Cells.Drawing.MsoLineDashStyle.SquareDot;
            }
            return Aspose.Cells.Drawing.MsoLineDashStyle.Solid;
        }

        internal static Aspose.Cells.Drawing.MsoLineDashStyle ParseDashName(string value) => ParseDashStyle(value);

        /// <summary>
        /// The one-word dash styles of the legacy drawing markup.
        /// </summary>
        internal static Aspose.Cells.Drawing.MsoLineDashStyle ParseLegacyDashStyle(string value)
        {
            // Matching is case-sensitive on the lowercase names; "shortdot" gives SquareDot, and
            // any other text, null included, gives Solid.
            switch (value)
            {
                case "dash":
                case "shortdash": return Aspose.Cells.Drawing.MsoLineDashStyle.Dash;
                case "dashdot":
                case "shortdashdot": return Aspose.Cells.Drawing.MsoLineDashStyle.DashDot;
                case "longdashdotdot":
                case "shortdashdotdot": return Aspose.Cells.Drawing.MsoLineDashStyle.DashDotDot;
                case "longdash": return Aspose.Cells.Drawing.MsoLineDashStyle.DashLongDash;
                case "longdashdot": return Aspose.Cells.Drawing.MsoLineDashStyle.DashLongDashDot;
                case "dot": return Aspose.Cells.Drawing.MsoLineDashStyle.RoundDot;
                case "shortdot": return Aspose.Cells.Drawing.MsoLineDashStyle.SquareDot;
            }
            return Aspose.Cells.Drawing.MsoLineDashStyle.Solid;
        }

        /// <summary>
        /// The dash style and line style of the spreadsheet markup, which names them as the
        /// enumerations do.
        /// </summary>
        internal static string DashStyleName(Aspose.Cells.Drawing.MsoLineDashStyle style) => style.ToString();

        /// <summary>
        /// Enum ToString gives the member name, so ThinThick becomes "ThinThick", and renaming an
        /// enum member changes the text written.
        /// </summary>
        internal static string LineStyleName(Aspose.Cells.Drawing.MsoLineStyle style) => style.ToString();

        /// <summary>
        /// How a drawing moves and sizes with its cells, as the anchor's edit mode names it.
        /// </summary>
        internal static string PlacementToString(Aspose.Cells.Drawing.PlacementType placement)
        {
            // MoveAndSize and any other value give "twoCell"; ParsePlacementType maps all three
            // names back to the values they came from.
            switch (placement)
            {
                case Aspose.Cells.Drawing.PlacementType.Move: return "oneCell";
                case Aspose.Cells.Drawing.PlacementType.FreeFloating: return "absolute";
            }
            return "twoCell";
        }

        /// <summary>
        /// Unknown or null text gives MoveAndSize, the same kind "twoCell" stands for.
        /// </summary>
        internal static Aspose.Cells.Drawing.PlacementType ParsePlacementType(string value)
        {
            switch (value)
            {
                case "oneCell": return Aspose.Cells.Drawing.PlacementType.Move;
                case "absolute": return Aspose.Cells.Drawing.PlacementType.FreeFloating;
            }
            return Aspose.Cells.Drawing.PlacementType.MoveAndSize;
        }

        internal static Aspose.Cells.Drawing.TextOverflowType ParseTextOverflow(string value) => ParseTextOverflowType(value);

        internal static string PresetShapeToString(PresetGeometries.PresetGeometry preset) => ToText(preset);

        /// <summary>
        /// The key whose text (GetTextForKey) is the given one: the inverse of GetTextForKey;
        /// the first key when none matches.
        /// </summary>
        internal static TextKey ResolveCode(string code)
        {
            // Searches every TextKey in the order Enum.GetValues gives and calls GetTextForKey for
            // each, so the cost grows with the number of keys. When two keys share a text the
            // first wins, and an unmatched code gives Key0, which looks the same as a real match
            // of Key0.
            foreach (TextKey key in System.Enum.GetValues(typeof(TextKey)))
            {
                if (GetTextForKey(key) == code)
                    return key;
            }
            return TextKey.Key0;
        }

        /// <summary>
        /// The auto shape type whose preset geometry is the given one; NotPrimitive when none is.
        /// </summary>
        internal static Aspose.Cells.Drawing.AutoShapeType ToAutoShapeType(PresetGeometries.PresetGeometry preset)
        {
            // builtInNotSupported is rejected before the search, so it never matches a type whose
            // preset is that value; otherwise the first match in enum order is returned.
            if (preset != PresetGeometries.PresetGeometry.builtInNotSupported)
                foreach (Aspose.Cells.Drawing.AutoShapeType type in Enum.GetValues(typeof(Aspose.Cells.Drawing.AutoShapeType)))
                    if (ConvertToPresetShape(type) == preset)
                        return type;
            return Aspose.Cells.Drawing.AutoShapeType.NotPrimitive;
        }

        /// <summary>
        /// Whether a shape is one of the simple drawn shapes: a line, rectangle, oval, arc or
        /// polygon.
        /// </summary>
        internal static bool IsAutoShape(Aspose.Cells.Drawing.Shape shape)
        {
            // Decided by MsoDrawingType alone; any other drawing type gives false. IsSimpleShape
            // forwards here.
            switch (shape.MsoDrawingType)
            {
                case Aspose.Cells.Drawing.MsoDrawingType.Line:
                case Aspose.Cells.Drawing.MsoDrawingType.Rectangle:
                case Aspose.Cells.Drawing.MsoDrawingType.Oval:
                case Aspose.Cells.Drawing.MsoDrawingType.Arc:
                case Aspose.Cells.Drawing.MsoDrawingType.Polygon:
                    return true;
            }
            return false;
        }

        internal static bool IsSimpleShape(Aspose.Cells.Drawing.Shape shape) => IsAutoShape(shape);

        /// <summary>
        /// "in", "out" and "cross" are matched exactly; any other text, null included, gives None.
        /// </summary>
        internal static Aspose.Cells.Charts.TickMarkType ParseTickMark(string value)
        {
            switch (value)
            {
                case "in": return Aspose.Cells.Charts.TickMarkType.Inside;
                case "out": return Aspose.Cells.Charts.TickMarkType.Outside;
                case "cross": return Aspose.Cells.Charts.TickMarkType.Cross;
            }
            return Aspose.Cells.Charts.TickMarkType.None;
        }

        /// <summary>
        /// "high", "low" and "nextTo" are matched exactly; any other text gives None.
        /// </summary>
        internal static Aspose.Cells.Charts.TickLabelPositionType ParseTickLabelPositionName(string value)
        {
            switch (value)
            {
                case "high": return Aspose.Cells.Charts.TickLabelPositionType.High;
                case "low": return Aspose.Cells.Charts.TickLabelPositionType.Low;
                case "nextTo": return Aspose.Cells.Charts.TickLabelPositionType.NextToAxis;
            }
            return Aspose.Cells.Charts.TickLabelPositionType.None;
        }

        /// <summary>
        /// Where an axis crosses: at the maximum, or at a value given beside it.
        /// </summary>
        internal static Aspose.Cells.Charts.CrossType ParseCrossType(string value) =>
            value == "max" ? Aspose.Cells.Charts.CrossType.Maximum : Aspose.Cells.Charts.CrossType.Custom;

        /// <summary>
        /// Four short codes are matched exactly; any other text, null included, gives Right.
        /// </summary>
        internal static Aspose.Cells.Charts.LegendPositionType ParseLegendPosition(string value)
        {
            switch (value)
            {
                case "b": return Aspose.Cells.Charts.LegendPositionType.Bottom;
                case "tr": return Aspose.Cells.Charts.LegendPositionType.Corner;
                case "l": return Aspose.Cells.Charts.LegendPositionType.Left;
                case "t": return Aspose.Cells.Charts.LegendPositionType.Top;
            }
            return Aspose.Cells.Charts.LegendPositionType.Right;
        }

        /// <summary>
        /// ParseMarkerStyle, ParseTextDirectionName, ParseUnderline and IconCount only forward to
        /// the member named in each body and add no checks of their own.
        /// </summary>
        internal static Aspose.Cells.Charts.ChartMarkerType ParseMarkerStyle(string value) => ParseMarkerType(value);

        internal static TextDirectionType ParseTextDirectionName(string value) => ParseTextDirection(value);

        internal static FontUnderlineType ParseUnderline(string value) => ParseUnderlineType(value);

        internal static int IconCount(IconSetType type) => GetIconCount(type);

        #endregion

        #region Pivot table names

        /// <summary>
        /// Each member in this region forwards to the pivot converter named in its body and adds no
        /// checks of its own.
        /// </summary>
        internal static string FieldTypeToString(Aspose.Cells.Pivot.PivotFieldType type) => PivotFieldTypeToString(type);

        internal static string GetSourceTypeName(Aspose.Cells.Pivot.PivotTableSourceType type) => PivotTableSourceTypeToString(type);

        internal static Aspose.Cells.Pivot.PivotTableSourceType ParseSourceType(string value) => ParsePivotTableSourceType(value);

        internal static int GetAutoFormatId(Aspose.Cells.Pivot.PivotTableAutoFormatType type) => AutoFormatTypeToCode(type);

        internal static Aspose.Cells.Pivot.PivotTableAutoFormatType AutoFormatTypeFromCode(int code) => CodeToAutoFormatType(code);

        internal static Aspose.Cells.Pivot.PivotGroupByType ParseGroupBy(string value) => ParsePivotGroupByType(value);

        internal static Aspose.Cells.Pivot.PivotFieldSubtotalType ParseSubtotal(string value) => ParseSubtotalType(value);

        #endregion
    }
}
