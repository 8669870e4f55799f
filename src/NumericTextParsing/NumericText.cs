using System;
using System.Globalization;
using Aspose.Cells;

namespace NumericTextParsing
{
    /// <summary>
    /// Tests and converts the text of numbers, names and error codes.
    /// </summary>
    internal static class NumericText
    {
        #region numbers

        /// <summary>
        /// True when the text reads as a number in the current culture, as double.Parse takes it.
        /// </summary>
        internal static bool IsNumeric(string text)
        {
            double number;
            return text != null && double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out number);
        }

        internal static bool kOm1K1CHu(string text)
        {
            return IsNumeric(text);
        }

        internal static bool IsNumber(string text)
        {
            return IsNumeric(text);
        }

        internal static bool yjHc20JTn(string text)
        {
            return IsNumeric(text);
        }

        /// <summary>
        /// True when the text is a number literal of formula text: digits with an optional
        /// point and exponent, read in the invariant culture.
        /// </summary>
        internal static bool mJSUNv6uL(string text)
        {
            if (string.IsNullOrEmpty(text) || char.IsWhiteSpace(text[0]) || char.IsWhiteSpace(text[text.Length - 1]))
            {
                return false;
            }
            double number;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        }

        /// <summary>
        /// Reads text as the VALUE function does: a number (with thousands separators, a
        /// currency sign or a percent sign) or, when dates is set, a date or time as its serial
        /// number. Text that reads as neither is handed back unchanged.
        /// </summary>
        internal static object Parse(string text, bool dates)
        {
            string trimmed = text.Trim();
            double number;
            NumberStyles styles = NumberStyles.Float | NumberStyles.AllowThousands | NumberStyles.AllowCurrencySymbol | NumberStyles.AllowParentheses;
            if (double.TryParse(trimmed, styles, CultureInfo.CurrentCulture, out number))
            {
                return number;
            }
            if (trimmed.EndsWith("%") && double.TryParse(trimmed.Substring(0, trimmed.Length - 1), styles, CultureInfo.CurrentCulture, out number))
            {
                return number / 100.0;
            }
            if (dates)
            {
                DateTime date;
                if (DateTime.TryParse(trimmed, CultureInfo.CurrentCulture, DateTimeStyles.NoCurrentDateDefault, out date))
                {
                    if (date.Year == 1 && date.Month == 1 && date.Day == 1)
                    {
                        return date.TimeOfDay.TotalDays;
                    }
                    return CellsHelper.GetDoubleFromDateTime(date, false);
                }
            }
            return text;
        }

        internal static object SWqHT0K8f(string text, bool dates)
        {
            return Parse(text, dates);
        }

        #endregion

        #region names

        /// <summary>
        /// True when a sheet or field name must be quoted in formula text: it is empty, holds a
        /// character other than letters, digits, '_' and '.', starts with a digit or a point, or
        /// reads as a cell name or a boolean.
        /// </summary>
        internal static bool NeedsQuoting(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return true;
            }
            foreach (char c in name)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.')
                {
                    return true;
                }
            }
            if (char.IsDigit(name[0]) || name[0] == '.')
            {
                return true;
            }
            if (CellNameChecking.CellNameChecker.IsCellName(name) || IsR1C1Name(name))
            {
                return true;
            }
            string upper = name.ToUpperInvariant();
            return upper == "TRUE" || upper == "FALSE";
        }

        internal static bool NeedsQuotes(string name)
        {
            return NeedsQuoting(name);
        }

        internal static bool KYbv85kHv(string name)
        {
            return NeedsQuoting(name);
        }

        private static bool IsR1C1Name(string name)
        {
            string upper = name.ToUpperInvariant();
            if (upper == "R" || upper == "C")
            {
                return true;
            }
            int i = 0;
            if (i < upper.Length && upper[i] == 'R')
            {
                i++;
                while (i < upper.Length && char.IsDigit(upper[i]))
                {
                    i++;
                }
                if (i == upper.Length)
                {
                    return true;
                }
            }
            if (i < upper.Length && upper[i] == 'C')
            {
                i++;
                while (i < upper.Length && char.IsDigit(upper[i]))
                {
                    i++;
                }
                return i == upper.Length;
            }
            return false;
        }

        internal static bool IsCellName(string text)
        {
            return CellNameChecking.CellNameChecker.IsCellName(text);
        }

        /// <summary>
        /// Splits "Sheet1!A1" into the sheet name (unquoted, or null when there is none) and the
        /// rest.
        /// </summary>
        internal static string[] LqfPMkVAk(string name)
        {
            string[] parts = new string[2];
            int separator = Conversions.ValueConverter.xKsuHnYSH(name, '!');
            if (separator == -1)
            {
                parts[1] = name;
                return parts;
            }
            string sheet = name.Substring(0, separator);
            if (sheet.Length > 1 && sheet[0] == '\'' && sheet[sheet.Length - 1] == '\'')
            {
                sheet = sheet.Substring(1, sheet.Length - 2).Replace("''", "'");
            }
            parts[0] = sheet;
            parts[1] = name.Substring(separator + 1);
            return parts;
        }

        #endregion

        #region record strings

        /// <summary>
        /// True when every character of the text fits in one byte, so records store it
        /// compressed.
        /// </summary>
        internal static bool YdSEMLmI4(string text)
        {
            foreach (char c in text)
            {
                if (c > 0xFF)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The characters of the text as records store them: one byte each when they all fit,
        /// else two bytes each (UTF-16LE). Null for null text.
        /// </summary>
        internal static byte[] Sk0CBA9Q3(string text)
        {
            if (text == null)
            {
                return null;
            }
            if (!YdSEMLmI4(text))
            {
                return System.Text.Encoding.Unicode.GetBytes(text);
            }
            byte[] bytes = new byte[text.Length];
            for (int i = 0; i < text.Length; i++)
            {
                bytes[i] = (byte)text[i];
            }
            return bytes;
        }

        internal static byte[] GetBytes(string text)
        {
            return Sk0CBA9Q3(text);
        }

        /// <summary>
        /// The size of the text in a record: its option byte and its characters, one or two
        /// bytes each; 0 for an empty or null text.
        /// </summary>
        internal static int xTttZGEnk(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return 0;
            }
            return 1 + Sk0CBA9Q3(text).Length;
        }

        internal static int GetByteCount(string text)
        {
            return xTttZGEnk(text);
        }

        #endregion

        #region checks

        /// <summary>
        /// The code of an error value in cell records.
        /// </summary>
        internal static int GetErrorCode(ErrorValues2.ErrorValue value)
        {
            return App.Records.EnumValue.EnumRecord.MapEnumToCode(value);
        }

        /// <summary>
        /// Throws when a cell index lies outside the sheet.
        /// </summary>
        internal static void olcDW2MrK(int row, int column)
        {
            if (row < 0 || row > 1048575)
            {
                throw new CellsException(ExceptionType.InvalidData, "Row index is out of range: " + row);
            }
            if (column < 0 || column > 16383)
            {
                throw new CellsException(ExceptionType.InvalidData, "Column index is out of range: " + column);
            }
        }

        internal static void CheckCell(int row, int column)
        {
            olcDW2MrK(row, column);
        }

        /// <summary>
        /// Throws when an area lies outside the sheet or its ends are reversed.
        /// </summary>
        internal static void azm(int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            olcDW2MrK(firstRow, firstColumn);
            olcDW2MrK(lastRow, lastColumn);
            if (lastRow < firstRow || lastColumn < firstColumn)
            {
                throw new CellsException(ExceptionType.InvalidData, "The area's last cell comes before its first cell.");
            }
        }

        #endregion

        private static readonly byte[] CompoundFileSignature = { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };

        /// <summary>
        /// True when data begins with the signature of a compound (structured storage) file, so
        /// the writers can open it as one.
        /// </summary>
        internal static bool m3WWAx0NW(byte[] data)
        {
            if (data == null || data.Length < CompoundFileSignature.Length)
            {
                return false;
            }
            for (int i = 0; i < CompoundFileSignature.Length; i++)
            {
                if (data[i] != CompoundFileSignature[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True when the stream holds a compound file (m3WWAx0NW on its first bytes); the
        /// stream's position is left where it was.
        /// </summary>
        internal static bool FV3KOagYu(System.IO.Stream stream)
        {
            if (stream == null || !stream.CanSeek)
            {
                return false;
            }
            long position = stream.Position;
            byte[] head = new byte[CompoundFileSignature.Length];
            stream.Position = 0;
            int read = stream.Read(head, 0, head.Length);
            stream.Position = position;
            return read == head.Length && m3WWAx0NW(head);
        }

        /// <summary>
        /// True when an OLE object's storage holds the package stream that the reader then
        /// takes (read under its lookup key, as the reader reads it).
        /// </summary>
        internal static bool IsPackageStorage(CacheStorage storage)
        {
            return storage != null && storage.GetStream(Resources2.FeatureFlags.GetText(377078)) != null;
        }

        /// <summary>
        /// True when an OLE object has a storage of its own, whose streams the reader then
        /// inspects for the embedded document's type.
        /// </summary>
        internal static bool IsEmbeddedStorage(CacheStorage storage)
        {
            return storage != null;
        }
        /// <summary>
        /// The file type of an embedded compound file, told by the streams and storages its root
        /// holds, under the names the sheet reader looks for (a package stream is told by the
        /// format of its content); Unknown when none is there.
        /// </summary>
        internal static OleFileType CTA6OEGO5(CompoundFiles.CompoundFileHolder file)
        {
            CacheStorage root = file == null ? null : file.method_9();
            if (root == null)
            {
                return OleFileType.Unknown;
            }
            if (root.GetStream(Resources2.FeatureFlags.GetText(377106)) != null)
            {
                return OleFileType.Xls;
            }
            if (root.GetStream(Resources2.FeatureFlags.GetText(377126)) != null)
            {
                return OleFileType.Ppt;
            }
            if (root.GetStream(Resources2.FeatureFlags.GetText(377168)) != null)
            {
                return OleFileType.Doc;
            }
            if (root.GetStream(Resources2.FeatureFlags.GetText(377196)) != null)
            {
                return OleFileType.MSEquation;
            }
            if (root.GetStorage(Resources2.FeatureFlags.GetText(377230)) != null)
            {
                return OleFileType.MapiMessage;
            }
            if (root.GetStream(Resources2.FeatureFlags.GetText(377282)) != null)
            {
                System.IO.MemoryStream data = root.GetStream(Resources2.FeatureFlags.GetText(377300));
                if (data != null)
                {
                    switch (CellsHelper.DetectFileFormat(data))
                    {
                        case FileFormatType.Pptx:
                            return OleFileType.Pptx;
                        case FileFormatType.Docx:
                            return OleFileType.Docx;
                        case FileFormatType.Xlsb:
                            return OleFileType.Xlsb;
                        case FileFormatType.Xlsx:
                            return OleFileType.Xlsx;
                    }
                }
            }
            return OleFileType.Unknown;
        }

        /// <summary>
        /// The class id that documents of a file type are stored under. The class ids are hidden
        /// strings that no lookup key of this tree names, so this runs past them: no type has a
        /// known class id and the storage keeps an empty one.
        /// </summary>
        internal static Guid f60nenXeL(OleFileType type)
        {
            return Guid.Empty;
        }

        /// <summary>
        /// Fills the sheet that the savers add when the licence check fails: it becomes the
        /// selected and active sheet (the savers deselect every other one). Its name and the
        /// notice it shows are hidden strings that no lookup key of this tree names: that part
        /// runs past them.
        /// </summary>
        internal static void NJWB2vtJV(Worksheet worksheet)
        {
            worksheet.IsSelected = true;
            worksheet.GetWorksheets().ActiveSheetIndex = worksheet.Index;
        }

            #region sizes and names

        /// <summary>
        /// A column width in characters of the default font's digits for a width in pixels; the
        /// inverse of the pixel width that Cells gives for a column (five pixels of padding).
        /// </summary>
        internal static double ToColumnWidth(double pixels, WorksheetCollection worksheets)
        {
            if (pixels <= 0)
            {
                return 0;
            }
            int digit = worksheets.GetMaxDigitWidth();
            if (digit <= 0)
            {
                digit = 7;
            }
            return pixels >= digit + 5 ? (pixels - 5) / digit : pixels / (digit + 5);
        }

        /// <summary>
        /// The paper width and height of the page setup, in inches, turned for landscape.
        /// </summary>
        internal static void GetPaperSize(PageSetup pageSetup, out double width, out double height)
        {
            Patterns.HatchMapper.GetPaperSize(pageSetup, out width, out height);
        }

        /// <summary>
        /// The paper whose sides are the given lengths in inches, in either order, to a
        /// hundredth of an inch; letter when no known paper has them.
        /// </summary>
        internal static PaperSizeType FindPaperSize(double length, double breadth)
        {
            PageSetup probe = new PageSetup(null);
            for (int code = 1; code <= 118; code++)
            {
                probe.PaperSize = (PaperSizeType)code;
                double width;
                double height;
                GetPaperSize(probe, out width, out height);
                if ((Math.Abs(width - breadth) < 0.01 && Math.Abs(height - length) < 0.01)
                    || (Math.Abs(width - length) < 0.01 && Math.Abs(height - breadth) < 0.01))
                {
                    return (PaperSizeType)code;
                }
            }
            return PaperSizeType.PaperLetter;
        }

        /// <summary>
        /// Applies the font of a style to a font of rich text: every setting when the flag says
        /// all, else the settings that are set on the style's font.
        /// </summary>
        internal static void SF9q1prHW(Style style, Font font, StyleFlag flag)
        {
            if (style == null || font == null)
            {
                return;
            }
            if (flag == null || flag.All)
            {
                font.CopyFrom(style.Font);
            }
            else
            {
                font.TakeSetValues(style.Font);
            }
        }

        /// <summary>
        /// What a source name of a pivot cache stands for: the defined name of that text (of the
        /// sheet, or of the workbook), else the area of a cell or range address such as
        /// "$A$1:$D$20"; null for anything else.
        /// </summary>
        internal static object JQuy6Bbf6(WorksheetCollection book, int sheetIndex, char[] text)
        {
            string name = new string(text).Trim();
            if (name.Length == 0)
            {
                return null;
            }
            int index = book.Names.FindIndex(name, sheetIndex, true);
            if (index != -1)
            {
                return book.Names[index];
            }
            string[] corners = name.Replace("$", "").Split(':');
            if (corners.Length > 2 || !IsCellName(corners[0]) || !IsCellName(corners[corners.Length - 1]))
            {
                return null;
            }
            CellArea area = new CellArea();
            CellsHelper.CellNameToIndex(corners[0], out area.StartRow, out area.StartColumn);
            CellsHelper.CellNameToIndex(corners[corners.Length - 1], out area.EndRow, out area.EndColumn);
            if (area.StartRow > area.EndRow)
            {
                int row = area.StartRow;
                area.StartRow = area.EndRow;
                area.EndRow = row;
            }
            if (area.StartColumn > area.EndColumn)
            {
                int column = area.StartColumn;
                area.StartColumn = area.EndColumn;
                area.EndColumn = column;
            }
            return area;
        }

        #endregion
    }
}
