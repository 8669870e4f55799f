using System;
using System.IO;
using System.Text;

namespace Aspose.Cells
{
    /// <summary>
    /// Converts cell names, column names and date values.
    /// </summary>
    public static class CellsHelper
    {
        /// <summary>
        /// The folders that external links written as startup, alternate startup and library
        /// paths resolve to; null leaves such links as they are.
        /// </summary>
        public static string StartupPath;

        public static string AltStartPath;

        public static string LibraryPath;

        /// <summary>
        /// Column 0 is "A", 25 is "Z", 26 is "AA".
        /// </summary>
        public static string ColumnIndexToName(int column)
        {
            if (column < 0)
            {
                throw new CellsException(ExceptionType.InvalidData, "Invalid column index: " + column);
            }
            StringBuilder name = new StringBuilder();
            int value = column + 1;
            while (value > 0)
            {
                int letter = (value - 1) % 26;
                name.Insert(0, (char)('A' + letter));
                value = (value - 1) / 26;
            }
            return name.ToString();
        }

        /// <summary>
        /// The reverse of ColumnIndexToName; letters are read without regard to case and a
        /// leading '$' is skipped.
        /// </summary>
        public static int ColumnNameToIndex(string columnName)
        {
            if (columnName == null)
            {
                throw new CellsException(ExceptionType.InvalidData, "Invalid column name");
            }
            string name = columnName.Trim().TrimStart('$').ToUpperInvariant();
            if (name.Length == 0)
            {
                throw new CellsException(ExceptionType.InvalidData, "Invalid column name: " + columnName);
            }
            int value = 0;
            foreach (char c in name)
            {
                if (c < 'A' || c > 'Z')
                {
                    throw new CellsException(ExceptionType.InvalidData, "Invalid column name: " + columnName);
                }
                value = value * 26 + (c - 'A' + 1);
            }
            return value - 1;
        }

        /// <summary>
        /// Row 0, column 0 is "A1".
        /// </summary>
        public static string CellIndexToName(int row, int column)
        {
            if (row < 0)
            {
                throw new CellsException(ExceptionType.InvalidData, "Invalid row index: " + row);
            }
            return ColumnIndexToName(column) + (row + 1).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads a name such as "B3" or "$B$3" into zero-based row and column indexes.
        /// </summary>
        public static void CellNameToIndex(string cellName, out int row, out int column)
        {
            if (cellName == null)
            {
                throw new CellsException(ExceptionType.InvalidData, "Invalid cell name");
            }
            string name = cellName.Trim();
            int i = 0;
            if (i < name.Length && name[i] == '$')
            {
                i++;
            }
            int letters = i;
            while (i < name.Length && char.IsLetter(name[i]))
            {
                i++;
            }
            if (i == letters)
            {
                throw new CellsException(ExceptionType.InvalidData, "Invalid cell name: " + cellName);
            }
            column = ColumnNameToIndex(name.Substring(letters, i - letters));
            if (i < name.Length && name[i] == '$')
            {
                i++;
            }
            int number;
            if (i >= name.Length || !int.TryParse(name.Substring(i), System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out number) || number < 1)
            {
                throw new CellsException(ExceptionType.InvalidData, "Invalid cell name: " + cellName);
            }
            row = number - 1;
        }

        /// <summary>
        /// The serial number of a date: in the 1900 system 1 is 1900-01-01 and the day after
        /// 1900-02-28 counts as 61, since the system holds a 29 February 1900; in the 1904 system 0
        /// is 1904-01-01.
        /// </summary>
        public static double GetDoubleFromDateTime(DateTime dateTime, bool date1904)
        {
            double serial = dateTime.ToOADate();
            if (date1904)
            {
                return serial - 1462;
            }
            if (serial < 61)
            {
                serial -= 1;
            }
            return serial;
        }

        /// <summary>
        /// The reverse of GetDoubleFromDateTime; serial 60 of the 1900 system, the day that does
        /// not exist, gives 1900-03-01.
        /// </summary>
        public static DateTime GetDateTimeFromDouble(double doubleValue, bool date1904)
        {
            if (date1904)
            {
                return DateTime.FromOADate(doubleValue + 1462);
            }
            if (doubleValue < 60)
            {
                return DateTime.FromOADate(doubleValue + 1);
            }
            if (doubleValue < 61)
            {
                return DateTime.FromOADate(61 + (doubleValue - 60));
            }
            return DateTime.FromOADate(doubleValue);
        }

        /// <summary>
        /// Tells an Open XML package by the parts it holds: a workbook part in binary form gives
        /// Xlsb, a spreadsheet, word-processing or presentation part gives Xlsx, Docx or Pptx. The
        /// part names are read from the local headers of the zip stream; anything else gives
        /// Default. The stream position is restored.
        /// </summary>
        internal static FileFormatType DetectFileFormat(MemoryStream stream)
        {
            byte[] data = stream.ToArray();
            FileFormatType result = FileFormatType.Default;
            int position = 0;
            while (position + 30 <= data.Length && BitConverter.ToUInt32(data, position) == 0x04034b50)
            {
                int compressedSize = BitConverter.ToInt32(data, position + 18);
                int nameLength = BitConverter.ToUInt16(data, position + 26);
                int extraLength = BitConverter.ToUInt16(data, position + 28);
                if (position + 30 + nameLength > data.Length)
                {
                    break;
                }
                string name = Encoding.UTF8.GetString(data, position + 30, nameLength).ToLowerInvariant();
                if (name.StartsWith("xl/") && name.EndsWith(".bin") && name.IndexOf("workbook") >= 0)
                {
                    return FileFormatType.Xlsb;
                }
                if (name.StartsWith("xl/"))
                {
                    result = FileFormatType.Xlsx;
                }
                else if (name.StartsWith("word/") && result == FileFormatType.Default)
                {
                    result = FileFormatType.Docx;
                }
                else if (name.StartsWith("ppt/") && result == FileFormatType.Default)
                {
                    result = FileFormatType.Pptx;
                }
                // A size written after the data (flag bit 3) is not known here, so the walk ends.
                if ((BitConverter.ToUInt16(data, position + 6) & 8) != 0)
                {
                    break;
                }
                position += 30 + nameLength + extraLength + compressedSize;
            }
            return result;
        }
    }
}
