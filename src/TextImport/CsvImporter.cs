/*
 * Fills worksheet cells from delimited text, one text line per row, starting at a given row and
 * column. The static entry points build a fresh importer, which opens a file or takes a reader and
 * picks a scanner for a one-character or multi-character separator. The scanner splits each line
 * into fields, handling quoted fields that may span lines, and hands each finished field to
 * PutCellValue. PutCellValue stores the field as a typed value through ParseValue (custom column
 * parser, boolean words, number, date) or as text, and can reuse earlier numeric results from a
 * per-import cache. CheckDefaultStyle runs before scanning and decides whether cached cells also
 * pass on their style.
 */
namespace TextImport
{
    using Aspose.Cells;
    using System;
    using System.Collections;
    using System.IO;
    using System.Text;

    internal partial class CsvImporter
    {
        /// <summary>
        /// Set by CheckDefaultStyle before scanning; true when the target area holds only rows and
        /// cells with style index 15 (or no cell style), and PutCellValue then copies the style of
        /// a cached cell along with its value.
        /// </summary>
        private bool defaultStyleOnly;
        private Cells cells;
        private TxtLoadOptions options;
        /// <summary>
        /// Texts that ParseValue leaves as plain text even if they would parse as a number or date;
        /// ParseValue only reads it.
        /// </summary>
        private Hashtable textValues;
        private Parsing.NumberParser numberParser;
        private Parsing.NumberParser dateParser;
        /// <summary>
        /// Single result object reused by ParseValue for custom-parser and boolean results, so a
        /// returned result must be consumed before the next ParseValue call.
        /// </summary>
        private ParseResult result;
        /// <summary>
        /// Maps field text shorter than 30 characters to the cell, or to the cell and format
        /// pattern, that first received it as a number, so repeats of the same text skip parsing.
        /// </summary>
        private Hashtable valueCache;
        /// <summary>
        /// One optional parser per column offset from firstColumn; offsets past the end reuse the
        /// last entry.
        /// </summary>
        private ICustomParser[] customParsers;

        /// <summary>
        /// Numbers and dates are read in the current culture; no text is kept literal until it
        /// is registered, and each column may have its own parser from the options.
        /// </summary>
        internal CsvImporter(Cells cells, TxtLoadOptions options)
        {
            this.cells = cells;
            this.options = options;
            this.customParsers = options.PreferredParsers;
            this.textValues = new Hashtable();
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
            FormatSymbols.NumberFormatSymbols symbols = new FormatSymbols.NumberFormatSymbols(culture);
            this.numberParser = new Parsing.NumberParser(culture, symbols, new CalendarData.NumberSettings());
            this.dateParser = new Parsing.NumberParser(culture, symbols, new CalendarData.NumberSettings());
            this.result = new ParseResult();
            this.valueCache = new Hashtable();
        }

        internal static void ImportFile(string fileName, Cells cells, int firstRow, int firstColumn, TxtLoadOptions options)
        {
            // Each import builds a new importer, so the value cache and the default-style decision
            // never carry over between calls.
            new CsvImporter(cells, options).LoadFile(fileName, firstRow, firstColumn);
        }

        /// <summary>
        /// The scanners seek the reader's BaseStream back to its start, so the stream must support
        /// seeking and is read from the beginning whatever its current position.
        /// </summary>
        internal static void ImportFromReader(StreamReader reader, Cells cells, int firstRow, int firstColumn, TxtLoadOptions options)
        {
            new CsvImporter(cells, options).LoadReader(reader, firstRow, firstColumn);
        }

        /// <summary>
        /// Tries, in order, the column's custom parser, the two boolean words, the literal-text
        /// table, the number parser and the date parser; null means the caller stores the text as a
        /// string.
        /// </summary>
        private ParseResult ParseValue(string text, int column)
        {
            if (!Resources2.FeatureFlags.IsSet(0x57c0))
            {
                // Empty text is never parsed; PutCellValue skips empty fields before reaching
                // this.
                if ((text == null) || (text == ""))
                {
                    return null;
                }
                if (this.customParsers != null)
                {
                    // Column offsets past the array reuse the last parser: with 3 parsers, offset
                    // 5 uses index 2.
                    ICustomParser parser = this.customParsers[(column >= this.customParsers.Length) ? (this.customParsers.Length - 1) : column];
                    if (parser != null)
                    {
                        // A null from the custom parser falls through to the built-in checks
                        // instead of forcing text.
                        object value = parser.ParseObject(text);
                        if (value != null)
                        {
                            // The IsUnknown type makes SetCellValue choose the cell type from the
                            // runtime type of the parsed object.
                            this.result.SetValue(CellValueType.IsUnknown, value);
                            this.result.SetFormat(parser.GetFormat());
                            return this.result;
                        }
                    }
                }
                // Boolean words are matched case-insensitively by uppercasing in the current
                // culture: a match on the first resource string yields true, on the second yields
                // false (set below, after this block).
                string upper = text.ToUpper();
                if (upper == Resources2.FeatureFlags.GetString(574066))
                {
                    this.result.SetValue(CellValueType.IsBool, true);
                    this.result.SetFormat(null);
                    return this.result;
                }
                if (upper != Resources2.FeatureFlags.GetString(574078))
                {
                    // Registered texts stay text even when they look numeric.
                    if (this.textValues[text] != null)
                    {
                        return null;
                    }
                    // Numbers are tried before dates, so text both parsers accept becomes a plain
                    // number.
                    if (this.options.ConvertNumericData && (this.numberParser.ParseObject(text) != null))
                    {
                        return this.numberParser.GetResult();
                    }
                    if (this.options.ConvertDateTimeData && (this.dateParser.ParseObject(text) != null))
                    {
                        ParseResult date = this.dateParser.GetResult();
                        if (date.GetValueType() == CellValueType.IsDateTime)
                        {
                            // Dates become serial numbers using the workbook's 1904 date setting;
                            // a negative serial makes the field plain text.
                            double serial = CellsHelper.GetDoubleFromDateTime((DateTime) date.GetValue(), this.cells.GetWorksheet().GetWorkbook().Settings.Date1904);
                            if (serial < 0.0)
                            {
                                return null;
                            }
                            // The date result is rewritten as numeric so SetCellValue stores the
                            // serial and PutCellValue can cache it; any format the date parser set
                            // is kept and applied by the caller.
                            date.SetValue(CellValueType.IsNumeric, serial);
                        }
                        return date;
                    }
                    return null;
                }
                this.result.SetValue(CellValueType.IsBool, false);
                this.result.SetFormat(null);
            }
            return this.result;
        }

        /// <summary>
        /// Writes the buffered field into the given column of the row, then empties the buffer;
        /// column - firstColumn selects the custom parser, so the first imported column uses parser
        /// 0.
        /// </summary>
        private void PutCellValue(Row row, int column, int firstColumn, StringBuilder buffer)
        {
            if (Resources2.FeatureFlags.IsSet(0x57c4))
            {
                return;
            }
            // An empty field writes nothing, but the scanners still advance the column, so "a,,b"
            // puts b two columns after a.
            if (buffer.Length != 0)
            {
                Cell cell = row.GetOrCreateCell(column);
                string str = buffer.ToString();
                // Conversion is attempted only for fields under 30 characters; longer ones, or all
                // fields when both conversions are off, go through PutValue(string) below.
                if ((this.options.ConvertNumericData || this.options.ConvertDateTimeData) && (str.Length < 30))
                {
                    object cached = this.options.IsCacheEnabled() ? this.valueCache[str] : null;
                    if (cached != null)
                    {
                        // With default styles only, the cached cell's style (which carries any
                        // custom format) is copied directly.
                        if (this.defaultStyleOnly)
                        {
                            cell.PutValue(((Cell) cached).Value);
                            cell.SetStyleData(((Cell) cached).GetStyleData());
                        }
                        else if (cached is Cell)
                        {
                            // A plain cached cell had no format pattern, so only the value is
                            // copied.
                            cell.PutValue(((Cell) cached).Value);
                        }
                        else
                        {
                            // Otherwise the cache holds the cell and its pattern, and the pattern
                            // is applied to this cell's own style.
                            Cell cachedCell = (Cell) ((object[]) cached)[0];
                            cell.PutValue(cachedCell.Value);
                            string formatPattern = (string) ((object[]) cached)[1];
                            this.ApplyCustomFormat(cell, formatPattern);
                        }
                    }
                    else
                    {
                        // Example: firstColumn 2 and column 4 give parser offset 2.
                        ParseResult parsed = this.ParseValue(str, column - firstColumn);
                        if (parsed == null)
                        {
                            // A null result stores the field as text.
                            cell.PutText(str);
                        }
                        else
                        {
                            this.SetCellValue(cell, parsed.GetValue(), parsed.GetValueType());
                            string pattern = parsed.GetFormat();
                            if (pattern != null)
                            {
                                this.ApplyCustomFormat(cell, pattern);
                            }
                            // Only numeric results are cached; dates count because ParseValue
                            // converts them to serials, while booleans and custom-parser objects
                            // are parsed every time.
                            if (this.options.IsCacheEnabled() && (parsed.GetValueType() == CellValueType.IsNumeric))
                            {
                                if (!this.defaultStyleOnly && (pattern != null))
                                {
                                    // Cells keep their own styles here, so the pattern is stored
                                    // to be applied again to later cells with the same text.
                                    this.valueCache.Add(str, new object[] { cell, pattern });
                                }
                                else
                                {
                                    this.valueCache.Add(str, cell);
                                }
                            }
                        }
                    }
                }
                else
                {
                    cell.PutValue(str);
                }
                // Clearing the buffer leaves it ready for the next field in the same
                // StringBuilder.
                buffer.Remove(0, buffer.Length);
            }
        }

        /// <summary>
        /// Stores a parsed value with the cell type given by valueType, or, for other types, by the
        /// runtime type of value; whole doubles inside the int range are stored as int.
        /// </summary>
        private void SetCellValue(Cell cell, object value, CellValueType valueType)
        {
            if (Resources2.FeatureFlags.IsSet(0x57c8))
            {
                switch (valueType)
                {
                    case CellValueType.IsBool:
                        cell.PutValue((bool) value);
                        return;

                    case CellValueType.IsDateTime:
                        cell.PutValue((DateTime) value);
                        return;

                    case CellValueType.IsNumeric:
                    {
                        double num = (double) value;
                        // Example: 3.0 is stored as int 3, while 3.5, 2147483647.0 and
                        // -2147483648.0 stay doubles.
                        if ((num >= 2147483647.0) || ((num <= -2147483648.0) || (num != ((int) num))))
                        {
                            cell.PutValue(num);
                        }
                        else
                        {
                            cell.PutValue((int) num);
                        }
                        return;
                    }
                }
                // Reached for IsUnknown and other types, such as custom-parser results, where the
                // object's runtime type decides the overload.
                switch (Type.GetTypeCode(value.GetType()))
                {
                    case TypeCode.Double:
                    {
                        double num2 = (double) value;
                        if ((num2 >= 2147483647.0) || ((num2 <= -2147483648.0) || (num2 != ((int) num2))))
                        {
                            cell.PutValue(num2);
                        }
                        else
                        {
                            cell.PutValue((int) num2);
                        }
                        return;
                    }
                    case TypeCode.DateTime:
                        cell.PutValue((DateTime) value);
                        return;

                    case TypeCode.String:
                        cell.PutValue((string) value);
                        return;
                }
                cell.PutValue(value);
            }
        }

        /// <summary>
        /// Reads the cell's style, replaces only its custom number format and writes it back, so
        /// the rest of the style stays as it was.
        /// </summary>
        private void ApplyCustomFormat(Cell cell, string pattern)
        {
            Style style = cell.GetCellStyle();
            style.Custom = pattern;
            cell.SetCellStyle(style);
        }

        /// <summary>
        /// Decides defaultStyleOnly by scanning existing rows at or below firstRow and their cells
        /// at or right of firstColumn; the first non-default style found ends the scan with false.
        /// </summary>
        private void CheckDefaultStyle(int firstRow, int firstColumn)
        {
            if (Resources2.FeatureFlags.IsSet(0x57cc))
            {
                // A sheet with no rows has nothing styled, so default styles apply.
                if (this.cells.Rows.Count < 1)
                {
                    this.defaultStyleOnly = true;
                }
                else
                {
                    foreach (Row row in this.cells.Rows)
                    {
                        if (row.Index >= firstRow)
                        {
                            // Any row in range with a style index other than 15 rules out style
                            // copying.
                            if (row.GetStyleIndex() != 15)
                            {
                                this.defaultStyleOnly = false;
                                return;
                            }
                            // Rows whose last cell lies left of firstColumn have no cells in the
                            // target area and are not scanned cell by cell.
                            if ((row.GetCellCount() >= 1) && (row.LastCell.Column >= firstColumn))
                            {
                                foreach (Cell cell in row.GetCells())
                                {
                                    // A StyleIndex of -1 counts as default, like 15.
                                    if (((cell.Column >= firstColumn) && (cell.StyleIndex != -1)) && (cell.StyleIndex != 15))
                                    {
                                        this.defaultStyleOnly = false;
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    // Reached only when no row or cell in range had another style.
                    this.defaultStyleOnly = true;
                }
            }
        }

        private void LoadFile(string fileName, int firstRow, int firstColumn)
        {
            // FileShare.ReadWrite lets the file open even while another process has it open for
            // writing.
            FileStream stream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            // With DetectEncoding, StreamReader detects the encoding from a byte order mark and
            // otherwise reads UTF-8; without it, the configured encoding is used.
            StreamReader reader = this.options.DetectEncoding ? new StreamReader(stream) : new StreamReader(stream, this.options.Encoding);
            if (this.options.IsSingleCharSeparator())
            {
                this.ReadWithSeparatorChar(reader, firstRow, firstColumn);
            }
            else
            {
                this.ReadWithSeparatorString(reader, firstRow, firstColumn);
            }
            reader.Close();
        }

        private void LoadReader(StreamReader reader, int firstRow, int firstColumn)
        {
            if (this.options.IsSingleCharSeparator())
            {
                this.ReadWithSeparatorChar(reader, firstRow, firstColumn);
            }
            else
            {
                this.ReadWithSeparatorString(reader, firstRow, firstColumn);
            }
        }

        /// <summary>
        /// Scans lines character by character; each separator ends a field, a leading quote starts
        /// a quoted field, and each line starts again at firstColumn in the next row.
        /// </summary>
        private void ReadWithSeparatorChar(StreamReader reader, int firstRow, int firstColumn)
        {
            if (Resources2.FeatureFlags.IsSet(0x57d0))
            {
                char separator = this.options.Separator;
                // Seeking rewinds the underlying stream, so reading always starts at the first
                // line.
                reader.BaseStream.Seek(0L, SeekOrigin.Begin);
                WorkbookStateHost.WorkbookImportState.Reset();
                // The style check must run before any cell is written, because writing creates
                // cells that would change its answer.
                this.CheckDefaultStyle(firstRow, firstColumn);
                Row row = null;
                int column = 0;
                int rowIndex = firstRow;
                StringBuilder buffer = new StringBuilder();
                // Each line read here becomes one row; lines consumed inside a multi-line quoted
                // field do not advance rowIndex.
                while (reader.Peek() != -1)
                {
                    string line = reader.ReadLine();
                    column = firstColumn;
                    row = this.cells.Rows.GetOrCreateRow(rowIndex++, false, false);
                    for (int i = 0; i < line.Length; i++)
                    {
                        if (line[i] == '"')
                        {
                            // A quote after other field characters is kept literally: ab"c stays
                            // ab"c.
                            if (buffer.Length != 0)
                            {
                                buffer.Append(line[i]);
                                continue;
                            }
                            bool inQuotes = true;
                            // Skips the opening quote so it is not copied into the field.
                            i++;
                            while (inQuotes)
                            {
                                while (i < line.Length)
                                {
                                    char ch2 = line[i];
                                    if (ch2 != '"')
                                    {
                                        buffer.Append(line[i]);
                                    }
                                    else if (i + 1 == line.Length)
                                    {
                                        inQuotes = false;
                                    }
                                    else
                                    {
                                        // A doubled quote inside quotes yields one quote: "a""b"
                                        // gives a"b; a quote followed by anything else closes the
                                        // field.
                                        switch (line[i + 1])
                                        {
                                            case '"':
                                                buffer.Append(line[i]);
                                                i++;
                                                break;

                                            default:
                                                inQuotes = false;
                                                break;
                                        }
                                    }
                                    if (!inQuotes)
                                    {
                                        break;
                                    }
                                    i++;
                                }
                                // Stops when the quote closed or input ran out; an unclosed quote
                                // at the end of input keeps the text read so far.
                                if (!inQuotes || (reader.Peek() == -1))
                                {
                                    break;
                                }
                                // The line ended inside quotes, so a resource string is appended
                                // between the two lines and scanning continues on the next line in
                                // the same field and row.
                                buffer.Append(Resources2.FeatureFlags.GetString(574092));
                                line = reader.ReadLine();
                                i = 0;
                            }
                            // i still points at the closing quote, so the loop's increment moves
                            // past it; characters after the quote and before the next separator
                            // join the field.
                            continue;
                        }
                        if (line[i] == separator)
                        {
                            this.PutCellValue(row, column++, firstColumn, buffer);
                            // A space separator treats a run of spaces as one: "a   b" gives two
                            // fields, and i-- leaves the loop's increment on the first non-space.
                            if (separator == ' ')
                            {
                                i++;
                                while (i < line.Length)
                                {
                                    if (line[i] != ' ')
                                    {
                                        break;
                                    }
                                    i++;
                                }
                                i--;
                            }
                            continue;
                        }
                        buffer.Append(line[i]);
                    }
                    // The last field of the line has no trailing separator and is flushed here.
                    if (buffer.Length > 0)
                    {
                        this.PutCellValue(row, column++, firstColumn, buffer);
                    }
                }
                if (buffer.Length > 0)
                {
                    this.PutCellValue(row, column, firstColumn, buffer);
                }
            }
        }

        /// <summary>
        /// Same scanning as ReadWithSeparatorChar, but a field ends on a multi-character separator
        /// found by comparing it character by character from each match of its first character;
        /// spaces are not collapsed.
        /// </summary>
        private void ReadWithSeparatorString(StreamReader reader, int firstRow, int firstColumn)
        {
            if (Resources2.FeatureFlags.IsSet(0x57d4))
            {
                string separator = this.options.SeparatorString;
                reader.BaseStream.Seek(0L, SeekOrigin.Begin);
                WorkbookStateHost.WorkbookImportState.Reset();
                this.CheckDefaultStyle(firstRow, firstColumn);
                Row row = null;
                int column = 0;
                int rowIndex = firstRow;
                StringBuilder buffer = new StringBuilder();
                while (reader.Peek() != -1)
                {
                    string line = reader.ReadLine();
                    column = firstColumn;
                    row = this.cells.Rows.GetOrCreateRow(rowIndex++, false, false);
                    for (int i = 0; i < line.Length; i++)
                    {
                        if (line[i] == '"')
                        {
                            if (buffer.Length != 0)
                            {
                                buffer.Append(line[i]);
                                continue;
                            }
                            bool inQuotes = true;
                            i++;
                            while (inQuotes)
                            {
                                while (i < line.Length)
                                {
                                    char ch2 = line[i];
                                    if (ch2 != '"')
                                    {
                                        buffer.Append(line[i]);
                                    }
                                    else if (i + 1 == line.Length)
                                    {
                                        inQuotes = false;
                                    }
                                    else
                                    {
                                        switch (line[i + 1])
                                        {
                                            case '"':
                                                buffer.Append(line[i]);
                                                i++;
                                                break;

                                            default:
                                                inQuotes = false;
                                                break;
                                        }
                                    }
                                    if (!inQuotes)
                                    {
                                        break;
                                    }
                                    i++;
                                }
                                if (!inQuotes || (reader.Peek() == -1))
                                {
                                    break;
                                }
                                buffer.Append(Resources2.FeatureFlags.GetString(574098));
                                line = reader.ReadLine();
                                i = 0;
                            }
                            continue;
                        }
                        // Example: with separator "||" and line a||b, the match at index 1 checks
                        // index 2, flushes a, and resumes at b.
                        if (line[i] == separator[0])
                        {
                            bool matched = true;
                            int offset = 1;
                            while (offset < separator.Length)
                            {
                                if (i + offset >= line.Length)
                                {
                                    break;
                                }
                                if (line[i + offset] != separator[offset])
                                {
                                    matched = false;
                                    break;
                                }
                                offset++;
                            }
                            if (matched)
                            {
                                this.PutCellValue(row, column++, firstColumn, buffer);
                                // Skips the rest of the separator; the loop's increment moves past
                                // its last character.
                                i += separator.Length - 1;
                            }
                            else
                            {
                                // A first-character match that fails later is kept as field text,
                                // and scanning resumes at the next character.
                                buffer.Append(line[i]);
                            }
                        }
                        else
                        {
                            buffer.Append(line[i]);
                        }
                    }
                    if (buffer.Length > 0)
                    {
                        this.PutCellValue(row, column++, firstColumn, buffer);
                    }
                }
                if (buffer.Length > 0)
                {
                    this.PutCellValue(row, column, firstColumn, buffer);
                }
                // Closes the reader once every line has been read.
                reader.Close();
            }
        }
    }
}
