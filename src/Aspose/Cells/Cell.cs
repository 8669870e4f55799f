using System;
using System.Collections;
using System.Globalization;
using ArrayFormulas;
using CellKinds;
using CellFormulaData;

namespace Aspose.Cells
{
    /// <summary>
    /// A cell of a worksheet: its value, formula and style.
    /// </summary>
    /// <remarks>
    /// A cell lives in the cell list of its Row, sorted by column; its row number is the row's, so
    /// renumbering a row moves its cells with it. content holds what the cell holds: a plain value
    /// (null, int, double, string, bool, DateTime or an ErrorValue) or, for a formula cell, the
    /// FormulaResult that holds the formula; the value a formula calculated is kept apart in
    /// formulaValue. styleIndex is the index of the cell's style in the workbook's style list, -1
    /// when the cell has none of its own (it then shows as the default style 15).
    /// </remarks>
    public class Cell
    {
        internal Row row;

        internal int column;

        internal int styleIndex = -1;

        internal object content;

        private object formulaValue;

        private ArrayList runs;

        private ArrayFormula arrayFormula;

        private DataTables.DataTableRecord tableRecord;

        private int calcState;

        private bool iterating;

        private ArrayList dependents;

        internal Cell(Row row, int column)
        {
            this.row = row;
            this.column = column;
        }

        public int Row
        {
            get { return this.row.index; }
        }

        public int Column
        {
            get { return this.column; }
        }

        /// <summary>
        /// The cell's name in A1 form, such as "B3".
        /// </summary>
        public string Name
        {
            get { return CellsHelper.CellIndexToName(this.Row, this.column); }
        }

        internal Cells GetCells()
        {
            return this.row.rows.cells;
        }

        internal Cells ParentCells
        {
            get { return GetCells(); }
        }

        public Worksheet Worksheet
        {
            get { return GetCells().GetWorksheet(); }
        }

        private WorksheetCollection GetWorksheets()
        {
            return GetCells().GetWorksheets();
        }

        private bool Date1904
        {
            get { return GetCells().GetWorksheet().Workbook.Settings.Date1904; }
        }

        // ----- style -----

        internal int GetStyleIndexOrDefault()
        {
            return this.styleIndex == -1 ? 15 : this.styleIndex;
        }

        internal void SetStyleIndex(int styleIndex)
        {
            this.styleIndex = styleIndex;
        }

        internal int GetStyleIndex()
        {
            return this.styleIndex;
        }

        internal int StyleIndex
        {
            get { return this.styleIndex; }
        }

        /// <summary>
        /// A smart marker's cell takes the style of the template cell it was written from.
        /// </summary>
        internal int TemplateStyleIndex
        {
            set { SetStyleIndex(value); }
        }

        internal int GetStyleData()
        {
            return this.styleIndex;
        }

        internal void SetStyleData(int styleIndex)
        {
            SetStyleIndex(styleIndex);
        }

        /// <summary>
        /// The style of the workbook's list that the cell shows; it is shared, not a copy.
        /// </summary>
        internal Style GetSharedStyle()
        {
            CellStyles.StyleCollection styles = GetWorksheets().GetStyles();
            int index = GetStyleIndexOrDefault();
            if (index < styles.Count)
            {
                return styles[index];
            }
            return styles.Count > 15 ? styles[15] : new Style(GetWorksheets());
        }

        internal Style GetStyleInternal()
        {
            return GetSharedStyle();
        }

        /// <summary>
        /// A copy of the cell's style; changing it changes nothing until it is set back.
        /// </summary>
        public Style GetStyle()
        {
            Style style = new Style(GetWorksheets());
            style.Copy(GetSharedStyle());
            return style;
        }

        internal Style GetStyleCopy()
        {
            return GetStyle();
        }

        internal Style GetCellStyle()
        {
            return GetStyle();
        }

        /// <summary>
        /// Stores the style in the workbook's list and points the cell at it; null takes the
        /// cell's own style away.
        /// </summary>
        internal void SetCellStyle(Style style)
        {
            if (style == null)
            {
                this.styleIndex = -1;
                return;
            }
            this.styleIndex = GetWorksheets().QYFFgACZW(style);
        }

        public void SetStyle(Style style)
        {
            SetCellStyle(style);
        }

        internal void ApplyStyle(Style style)
        {
            SetCellStyle(style);
        }

        // ----- value -----

        public bool IsFormula
        {
            get { return this.content is FormulaResult; }
        }

        /// <summary>
        /// The value as stored: a formula cell gives the value its formula calculated.
        /// </summary>
        private object RawValue
        {
            get { return IsFormula ? this.formulaValue : this.content; }
        }

        private static CellErrorCode KindOf(object value)
        {
            if (value == null)
            {
                return CellErrorCode.Empty;
            }
            if (value is int)
            {
                return CellErrorCode.Number;
            }
            if (value is double || value is DateTime)
            {
                return CellErrorCode.Double;
            }
            if (value is string)
            {
                return CellErrorCode.String;
            }
            if (value is ErrorValues2.ErrorValue)
            {
                return CellErrorCode.Error;
            }
            // A boolean has a kind of its own, 5, that the enumeration leaves unnamed.
            return (CellErrorCode)5;
        }

        /// <summary>
        /// The kind of what the cell holds; a formula cell is of kind 4 whatever it calculated.
        /// </summary>
        internal CellErrorCode GetContentKind()
        {
            if (IsFormula)
            {
                return CellErrorCode.Value4;
            }
            return KindOf(this.content);
        }

        internal CellErrorCode GetCellKind()
        {
            return GetContentKind();
        }

        /// <summary>
        /// The kind of the cell's value; for a formula cell, of the value it calculated.
        /// </summary>
        internal CellErrorCode GetValueKind()
        {
            return KindOf(RawValue);
        }

        private static bool IsDateFormat(int number)
        {
            return (number >= 14 && number <= 22) || (number >= 45 && number <= 47);
        }

        public CellValueType Type
        {
            get
            {
                object value = RawValue;
                if (value == null)
                {
                    return CellValueType.IsNull;
                }
                if (value is bool)
                {
                    return CellValueType.IsBool;
                }
                if (value is string)
                {
                    return CellValueType.IsString;
                }
                if (value is ErrorValues2.ErrorValue)
                {
                    return CellValueType.IsError;
                }
                if (value is DateTime)
                {
                    return CellValueType.IsDateTime;
                }
                if (value is int || value is double)
                {
                    return IsDateFormat(GetSharedStyle().Number) ? CellValueType.IsDateTime : CellValueType.IsNumeric;
                }
                return CellValueType.IsUnknown;
            }
        }

        internal static string ErrorText(ErrorValues2.ErrorValue error)
        {
            switch (error)
            {
                case ErrorValues2.ErrorValue.Div0:
                    return "#DIV/0!";
                case ErrorValues2.ErrorValue.NA:
                    return "#N/A";
                case ErrorValues2.ErrorValue.Name:
                    return "#NAME?";
                case ErrorValues2.ErrorValue.Null:
                    return "#NULL!";
                case ErrorValues2.ErrorValue.Num:
                    return "#NUM!";
                case ErrorValues2.ErrorValue.Ref:
                    return "#REF!";
                case ErrorValues2.ErrorValue.Value:
                    return "#VALUE!";
                default:
                    return "#N/A";
            }
        }

        /// <summary>
        /// The value as the public model shows it: an error as its text, a number with a date
        /// format as a DateTime.
        /// </summary>
        public object Value
        {
            get
            {
                object value = RawValue;
                if (value is ErrorValues2.ErrorValue)
                {
                    return ErrorText((ErrorValues2.ErrorValue)value);
                }
                if ((value is double || value is int) && Type == CellValueType.IsDateTime)
                {
                    return CellsHelper.GetDateTimeFromDouble(Convert.ToDouble(value), Date1904);
                }
                return value;
            }
        }

        /// <summary>
        /// The value for calculation: numbers as double, errors as ErrorValue.
        /// </summary>
        internal object GetCalculationValue()
        {
            object value = RawValue;
            if (value is int)
            {
                return (double)(int)value;
            }
            return value;
        }

        public string StringValue
        {
            get
            {
                object value = RawValue;
                if (value == null)
                {
                    return "";
                }
                if (value is string)
                {
                    return (string)value;
                }
                if (value is bool)
                {
                    return (bool)value ? "TRUE" : "FALSE";
                }
                if (value is ErrorValues2.ErrorValue)
                {
                    return ErrorText((ErrorValues2.ErrorValue)value);
                }
                // A number or date shows in the style's number format, when it has one other than General.
                Style style = GetSharedStyle();
                string format = string.IsNullOrEmpty(style.Custom) ? GetWorksheets().T6luatGVD(style.Number) : style.Custom;
                if (format.Length > 0 && format != App.CellFormatting.EnumConverters.GetBuiltInNumberFormat(0))
                {
                    return Localization.ResourceLookup.LookupString(new NumberFormatCultures.NumberFormatCulture(CultureInfo.CurrentCulture, null, Date1904), value, format);
                }
                if (value is DateTime)
                {
                    return ((DateTime)value).ToString(CultureInfo.CurrentCulture);
                }
                if (value is double && Type == CellValueType.IsDateTime)
                {
                    return CellsHelper.GetDateTimeFromDouble((double)value, Date1904).ToString(CultureInfo.CurrentCulture);
                }
                if (value is double)
                {
                    return ((double)value).ToString("G15", CultureInfo.CurrentCulture);
                }
                return Convert.ToString(value, CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// The text the cell shows: the string value, in the style's number format.
        /// </summary>
        internal string GetShownText(int width, bool forPrint)
        {
            return StringValue;
        }

        public double DoubleValue
        {
            get
            {
                object value = RawValue;
                if (value == null)
                {
                    return 0;
                }
                if (value is double)
                {
                    return (double)value;
                }
                if (value is int)
                {
                    return (int)value;
                }
                if (value is bool)
                {
                    return (bool)value ? 1 : 0;
                }
                if (value is DateTime)
                {
                    return CellsHelper.GetDoubleFromDateTime((DateTime)value, Date1904);
                }
                double result;
                if (value is string && double.TryParse((string)value, NumberStyles.Any, CultureInfo.CurrentCulture, out result))
                {
                    return result;
                }
                throw new CellsException(ExceptionType.InvalidData, "The value of cell " + Name + " is not a number.");
            }
        }

        public int IntValue
        {
            get
            {
                object value = RawValue;
                if (value is int)
                {
                    return (int)value;
                }
                return (int)DoubleValue;
            }
        }

        public bool BoolValue
        {
            get
            {
                object value = RawValue;
                if (value is bool)
                {
                    return (bool)value;
                }
                if (value is string)
                {
                    bool result;
                    if (bool.TryParse((string)value, out result))
                    {
                        return result;
                    }
                    throw new CellsException(ExceptionType.InvalidData, "The value of cell " + Name + " is not a boolean.");
                }
                return DoubleValue != 0;
            }
        }

        /// <summary>
        /// Whether the cell holds no value; a formula cell counts by the value it calculated.
        /// </summary>
        internal bool Fb6NJxSMhk()
        {
            return RawValue == null;
        }

        internal bool HasNoValue()
        {
            return Fb6NJxSMhk();
        }

        /// <summary>
        /// Replaces the content with a plain value, dropping any formula and rich text.
        /// </summary>
        private void SetPlainValue(object value)
        {
            this.content = value;
            this.formulaValue = null;
            this.runs = null;
            this.arrayFormula = null;
            this.calcState = 0;
        }

        public void PutValue(string stringValue)
        {
            SetPlainValue(stringValue);
        }

        /// <summary>
        /// With isConverted, a text that reads as a number, a boolean or a date is stored as one.
        /// </summary>
        public void PutValue(string stringValue, bool isConverted)
        {
            if (isConverted && stringValue != null)
            {
                string text = stringValue.Trim();
                double number;
                bool flag;
                DateTime date;
                if (double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out number))
                {
                    PutValue(number);
                    return;
                }
                if (bool.TryParse(text, out flag))
                {
                    PutValue(flag);
                    return;
                }
                if (text.Length > 0 && DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
                {
                    PutValue(date);
                    return;
                }
            }
            PutValue(stringValue);
        }

        public void PutValue(int intValue)
        {
            SetPlainValue(intValue);
        }

        public void PutValue(double doubleValue)
        {
            SetPlainValue(doubleValue);
        }

        public void PutValue(bool boolValue)
        {
            SetPlainValue(boolValue);
        }

        public void PutValue(DateTime dateTime)
        {
            SetPlainValue(dateTime);
        }

        /// <summary>
        /// Stores the value by its type: whole numbers that fit an int as int, other numbers as
        /// double, texts, booleans, dates and error values as they are, anything else as its text.
        /// </summary>
        public void PutValue(object objectValue)
        {
            SetPlainValue(Normalize(objectValue));
        }

        private static object Normalize(object value)
        {
            if (value == null || value is string || value is bool || value is DateTime || value is int || value is double || value is ErrorValues2.ErrorValue)
            {
                return value;
            }
            if (value is DBNull)
            {
                return null;
            }
            if (value is byte || value is sbyte || value is short || value is ushort)
            {
                return Convert.ToInt32(value);
            }
            if (value is long || value is uint || value is ulong)
            {
                decimal whole = Convert.ToDecimal(value);
                if (whole >= int.MinValue && whole <= int.MaxValue)
                {
                    return (int)whole;
                }
                return Convert.ToDouble(value);
            }
            if (value is float || value is decimal)
            {
                return Convert.ToDouble(value);
            }
            if (value is TimeSpan)
            {
                return ((TimeSpan)value).TotalDays;
            }
            return value.ToString();
        }

        /// <summary>
        /// Stores the text as it is, without reading it as a number or a date.
        /// </summary>
        internal void PutText(string text)
        {
            SetPlainValue(text);
        }

        /// <summary>
        /// Takes the text of an HTML fragment: tags are dropped and entities decoded.
        /// </summary>
        public string HtmlString
        {
            set
            {
                if (value == null)
                {
                    PutValue((string)null);
                    return;
                }
                string text = System.Text.RegularExpressions.Regex.Replace(value, "<br\\s*/?>", "\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                text = System.Text.RegularExpressions.Regex.Replace(text, "<[^>]*>", "");
                PutValue(System.Net.WebUtility.HtmlDecode(text));
            }
        }

        /// <summary>
        /// Sets the value as it was read from a file: a formula cell keeps its formula and takes
        /// the value as its calculated result.
        /// </summary>
        internal void SetLoadedValue(object value)
        {
            if (IsFormula)
            {
                this.formulaValue = Normalize(value);
                return;
            }
            this.content = Normalize(value);
        }

        internal void ClearValue()
        {
            SetPlainValue(null);
        }

        internal void air()
        {
            SetPlainValue(null);
        }

        /// <summary>
        /// Whether the cell's formula is an array or shared formula reference (its tokens start
        /// with the reference to the top-left cell of the area).
        /// </summary>
        internal bool IsSharedFormulaReference()
        {
            byte[] data = GetFormulaData();
            return data != null && GetWorksheets().GetFormulaManager().HasFormulaFlag(1, data);
        }

        // ----- rich text -----

        internal ArrayList GetRuns()
        {
            return this.runs;
        }

        /// <summary>
        /// The index of the cell's text in the workbook's shared string table (which it joins
        /// when missing), as a binary string cell record refers to it.
        /// </summary>
        internal int GetSharedStringIndex()
        {
            return GetWorksheets().SharedStrings.GetIndex(this);
        }

        internal bool IsRichText()
        {
            return this.runs != null && this.runs.Count > 0 && this.content is string;
        }

        /// <summary>
        /// The font settings of a run of the cell's text; the run is kept with the cell.
        /// </summary>
        public FontSetting Characters(int startIndex, int length)
        {
            FontSetting setting = new FontSetting(startIndex, length, GetWorksheets(), false);
            if (this.runs == null)
            {
                this.runs = new ArrayList();
            }
            this.runs.Add(setting);
            return setting;
        }

        internal void SetRichText(string text, ArrayList settings)
        {
            SetPlainValue(text);
            this.runs = settings;
        }

        internal void SetRichValue(string text, ArrayList settings)
        {
            SetRichText(text, settings);
        }

        /// <summary>
        /// Takes the text and the runs of the source cell.
        /// </summary>
        internal void CopyTextAndRuns(Cell source, object unused)
        {
            SetRichText(source.content as string, source.runs == null ? null : (ArrayList)source.runs.Clone());
        }

        // ----- formula -----

        internal FormulaResult GetFormulaResult()
        {
            return this.content as FormulaResult;
        }

        /// <summary>
        /// The encoded tokens of the cell's formula, or null.
        /// </summary>
        internal byte[] GetFormulaData()
        {
            FormulaResult formula = GetFormulaResult();
            return formula == null ? null : formula.Data;
        }

        internal byte[] FormulaData
        {
            get { return GetFormulaData(); }
        }

        public string Formula
        {
            get
            {
                FormulaResult formula = GetFormulaResult();
                return formula == null ? null : formula.WqAouagAc;
            }
            set
            {
                if (value == null || value.Length == 0)
                {
                    SetPlainValue(null);
                    return;
                }
                GetWorksheets().GetFormulaManager().SetFormulaValue(this, value, 0, false);
            }
        }

        internal void SetFormulaResult(FormulaResult result)
        {
            this.content = result;
            this.formulaValue = null;
            this.runs = null;
            this.calcState = 0;
            if (result.ArrayFormula != null)
            {
                this.arrayFormula = result.ArrayFormula;
            }
        }

        /// <summary>
        /// Keeps a formula that failed to compile: its text, no tokens, no array.
        /// </summary>
        internal void ResetFormulaResult(FormulaResult result)
        {
            SetFormulaResult(result);
            this.arrayFormula = null;
        }

        internal void SetFormulaResult(object value, int state)
        {
            SetCalculatedValue(value, state);
        }

        /// <summary>
        /// Stores a value a formula calculated and the calculation state; a cell without a formula
        /// takes it as its value.
        /// </summary>
        internal void SetCalculatedValue(object value, int state)
        {
            if (IsFormula)
            {
                this.formulaValue = Normalize(value);
            }
            else
            {
                this.content = Normalize(value);
            }
            this.calcState = state;
        }

        internal void SetArrayValue(object value, int state)
        {
            SetCalculatedValue(value, state);
        }

        internal void SetFormulaValue(object value)
        {
            SetCalculatedValue(value, 0);
        }

        internal void SetFormulaStringValue(string value, byte state)
        {
            SetCalculatedValue(value, state);
        }

        public void SetArrayFormula(string arrayFormula, int rowNumber, int columnNumber)
        {
            GetWorksheets().GetFormulaManager().SetArrayFormula(this, arrayFormula, rowNumber, columnNumber);
        }

        /// <summary>
        /// Makes the cell the top-left cell of a shared formula over area and gives back the
        /// tokens that the other cells of the area take as their formula.
        /// </summary>
        internal byte[] MakeSharedFormula(string formula, CellArea area)
        {
            GetWorksheets().GetFormulaManager().SetSharedFormula(this, formula, area.EndRow - area.StartRow + 1, area.EndColumn - area.StartColumn + 1);
            return GetFormulaData();
        }

        /// <summary>
        /// Gives the cell the tokens of a reference to a shared formula's top-left cell.
        /// </summary>
        internal void SetSharedFormulaReference(byte[] data)
        {
            SetFormulaResult(new FormulaResult(null, data, null));
        }

        /// <summary>
        /// Reads the formula record of a binary file: row, column, style, the 8-byte result,
        /// options, then the token length and tokens that the cell keeps as its formula data.
        /// </summary>
        internal void ReadFormulaRecord(byte[] recordData, FileFormatType fileFormat)
        {
            byte[] data = new byte[recordData.Length - 20];
            Array.Copy(recordData, 20, data, 0, data.Length);
            SetFormulaResult(new FormulaResult(null, data, null));
            object value;
            if (BitConverter.ToUInt16(recordData, 12) != 0xFFFF)
            {
                value = BitConverter.ToDouble(recordData, 6);
            }
            else
            {
                switch (recordData[6])
                {
                    case 1:
                        value = recordData[8] != 0;
                        break;
                    case 2:
                        value = ErrorValues.AlignmentConverter.FHxKqbhMF(recordData[8]);
                        break;
                    case 3:
                        value = "";
                        break;
                    default:
                        // The string result follows in its own record.
                        value = null;
                        break;
                }
            }
            this.formulaValue = value;
        }

        /// <summary>
        /// The data-table record that follows a formula of a what-if table.
        /// </summary>
        internal void SetDataTableRecord(DataTables.DataTableRecord record)
        {
            this.tableRecord = record;
        }

        internal ArrayFormula GetArrayFormula()
        {
            return this.arrayFormula;
        }

        internal void SetArrayFormula(ArrayFormula arrayFormula)
        {
            this.arrayFormula = arrayFormula;
        }

        internal ArrayFormula ArrayFormulaInfo
        {
            get { return this.arrayFormula; }
        }

        /// <summary>
        /// The top-left cell of the array or shared formula that this cell's formula refers to.
        /// </summary>
        internal Cell GetFormulaHeader()
        {
            byte[] data = GetFormulaData();
            if (data == null)
            {
                return null;
            }
            FormulaManagement.FormulaManager manager = GetWorksheets().GetFormulaManager();
            if (!manager.HasFormulaFlag(1, data))
            {
                return null;
            }
            int headerRow;
            int headerColumn;
            manager.ReadFormulaInfo(data, out headerRow, out headerColumn);
            return GetCells().CheckCell(headerRow, headerColumn);
        }

        internal ArrayFormula GetSharedFormula()
        {
            Cell header = GetFormulaHeader();
            if (header == null || header.arrayFormula == null || header.arrayFormula.IsArray())
            {
                return null;
            }
            return header.arrayFormula;
        }

        public bool IsArrayHeader
        {
            get { return this.arrayFormula != null && this.arrayFormula.IsArray(); }
        }

        public bool IsInArray
        {
            get
            {
                if (IsArrayHeader)
                {
                    return true;
                }
                Cell header = GetFormulaHeader();
                return header != null && header.IsArrayHeader;
            }
        }

        /// <summary>
        /// Whether the cell is one of the cells of a shared formula.
        /// </summary>
        internal bool IsInSharedFormula()
        {
            return GetSharedFormula() != null;
        }

        /// <summary>
        /// Gives a cell of a shared formula its own copy of the shared tokens, moved to its place,
        /// so that it can be shifted alone.
        /// </summary>
        internal void DetachSharedFormula()
        {
            ArrayFormula shared = GetSharedFormula();
            if (shared == null || shared.GetTokens() == null)
            {
                return;
            }
            Cell header = GetFormulaHeader();
            byte[] data = (byte[])shared.GetTokens().Clone();
            FormulaTokenRewriting.BiffRecordCodec.ShiftRelativeReferences(this.Row, this.Row - header.Row, 0, this.column, this.column - header.column, 0, data, -1, -1);
            FormulaResult formula = new FormulaResult(GetFormulaResult().WqAouagAc, data, null);
            object value = this.formulaValue;
            SetFormulaResult(formula);
            this.formulaValue = value;
        }

        /// <summary>
        /// Gives the formula new defined-name indexes: indexMap maps each old index to its new one.
        /// </summary>
        internal void RemapNames(Hashtable indexMap)
        {
            byte[] data = GetFormulaData();
            if (data != null)
            {
                FormulaReferenceShifting.FormulaEvaluator.RemapNameReferences(data, -1, data.Length - 1, indexMap, GetWorksheets());
            }
        }

        // ----- calculation -----

        /// <summary>
        /// 0 before calculation, 1 while the formula is being calculated, 2 once it is done.
        /// </summary>
        internal int GetCalcState()
        {
            return this.calcState;
        }

        internal void SetCalcState(int state)
        {
            this.calcState = state;
        }

        internal void SetCalcState(FormulaType state)
        {
            this.calcState = (int)state;
        }

        /// <summary>
        /// Whether the cell takes part in an iterative calculation of a circular reference.
        /// </summary>
        internal bool IsIterating()
        {
            return this.iterating;
        }

        internal void SetIterating(bool iterating)
        {
            this.iterating = iterating;
        }

        /// <summary>
        /// Marks the cell for calculation (the dirty-cell tracker sets 0, to be calculated again).
        /// </summary>
        internal void SetHandleFlag(int state)
        {
            this.calcState = state;
        }

        internal void ResetHandleFlag()
        {
            this.calcState = 0;
        }

        /// <summary>
        /// Records a formula cell that refers to this cell.
        /// </summary>
        internal void AddDependent(Cell cell)
        {
            if (this.dependents == null)
            {
                this.dependents = new ArrayList();
            }
            if (!this.dependents.Contains(cell))
            {
                this.dependents.Add(cell);
            }
        }

        /// <summary>
        /// The cells whose formulas refer to this cell, or null when there are none.
        /// </summary>
        internal IEnumerator GetLeafs()
        {
            return this.dependents == null ? null : this.dependents.GetEnumerator();
        }

        /// <summary>
        /// The other cells that an array formula anchored here fills.
        /// </summary>
        internal ArrayList GetChildren()
        {
            ArrayList children = new ArrayList();
            if (!IsArrayHeader)
            {
                return children;
            }
            CellArea area = this.arrayFormula.GetRange();
            Cells cells = GetCells();
            for (int i = area.StartRow; i <= area.EndRow; i++)
            {
                for (int j = area.StartColumn; j <= area.EndColumn; j++)
                {
                    Cell cell = cells.CheckCell(i, j);
                    if (cell != null && cell != this)
                    {
                        children.Add(cell);
                    }
                }
            }
            return children;
        }

        // ----- copying -----

        /// <summary>
        /// Takes the content of source: its value or formula (moved by the distance between the
        /// two cells), its rich text and its array or shared formula. The style is taken apart.
        /// </summary>
        private void CopyContent(Cell source, bool copyFormula)
        {
            if (source.IsFormula && copyFormula)
            {
                FormulaResult sourceFormula = source.GetFormulaResult();
                byte[] data = sourceFormula.Data == null ? null : (byte[])sourceFormula.Data.Clone();
                if (data != null)
                {
                    FormulaTokenRewriting.BiffRecordCodec.ShiftRelativeReferences(this.Row, this.Row - source.Row, 0, this.column, this.column - source.column, 0, data, -1, -1);
                }
                SetFormulaResult(new FormulaResult(sourceFormula.WqAouagAc, data, null));
                this.formulaValue = source.formulaValue;
                if (source.arrayFormula != null)
                {
                    CellArea area = source.arrayFormula.GetRange();
                    area.StartRow += this.Row - source.Row;
                    area.EndRow += this.Row - source.Row;
                    area.StartColumn += this.column - source.column;
                    area.EndColumn += this.column - source.column;
                    byte[] arrayData = source.arrayFormula.GetTokens() == null ? null : (byte[])source.arrayFormula.GetTokens().Clone();
                    this.arrayFormula = new ArrayFormula(area, source.arrayFormula.IsArray(), arrayData);
                }
                return;
            }
            SetPlainValue(source.RawValue);
            if (source.runs != null)
            {
                this.runs = (ArrayList)source.runs.Clone();
            }
        }

        /// <summary>
        /// Takes the style of source: by index within one workbook, as a copied style across
        /// workbooks.
        /// </summary>
        private void CopyStyle(Cell source)
        {
            if (source.GetWorksheets() == GetWorksheets())
            {
                this.styleIndex = source.styleIndex;
            }
            else
            {
                SetCellStyle(source.styleIndex == -1 ? null : source.GetSharedStyle());
            }
        }

        public void Copy(Cell cell)
        {
            CopyContent(cell, true);
            CopyStyle(cell);
        }

        internal void aiy(Cell source, CopyOptions options)
        {
            CopyContent(source, options == null || options.CopyFormula);
            CopyStyle(source);
        }

        // ----- shifting -----

        private static bool SpansAllColumns(CellArea area)
        {
            return area.StartColumn <= 0 && area.EndColumn >= 16383;
        }

        private static bool SpansAllRows(CellArea area)
        {
            return area.StartRow <= 0 && area.EndRow >= 1048575;
        }

        private void ShiftRowReferences(Worksheet sheet, bool shiftReferences, int rowIndex, int count)
        {
            byte[] data = GetFormulaData();
            if (data != null)
            {
                FormulaTokenRewriting.BiffRecordCodec.AdjustPtgTokens(sheet, shiftReferences, rowIndex, count, this.Row, this.Row, -1, -1, data);
            }
            if (this.arrayFormula != null && this.arrayFormula.GetTokens() != null)
            {
                FormulaTokenRewriting.BiffRecordCodec.AdjustPtgTokens(sheet, shiftReferences, rowIndex, count, this.Row, this.Row, -1, -1, this.arrayFormula.GetTokens());
            }
        }

        private void ShiftColumnReferences(Worksheet sheet, bool shiftReferences, int column, int count)
        {
            byte[] data = GetFormulaData();
            if (data != null)
            {
                FormulaTokenRewriting.BiffRecordCodec.AdjustPtgTokensWithTables(sheet, shiftReferences, column, count, this.column, this.column, -1, -1, data);
            }
            if (this.arrayFormula != null && this.arrayFormula.GetTokens() != null)
            {
                FormulaTokenRewriting.BiffRecordCodec.AdjustPtgTokensWithTables(sheet, shiftReferences, column, count, this.column, this.column, -1, -1, this.arrayFormula.GetTokens());
            }
        }

        /// <summary>
        /// Rows were inserted (count above 0) or deleted at rowIndex: the formula's references
        /// and the area of an array formula anchored here move with them. The row itself is
        /// renumbered by its Row.
        /// </summary>
        internal void EQMQ03lHS(int rowIndex, int count, Worksheet sheet, bool shiftReferences)
        {
            ShiftRowReferences(sheet, shiftReferences, rowIndex, count);
            if (this.arrayFormula != null)
            {
                CellArea area = this.arrayFormula.GetRange();
                if (area.StartRow >= rowIndex)
                {
                    area.StartRow += count;
                    area.EndRow += count;
                    this.arrayFormula.SetArea(area);
                }
            }
        }

        /// <summary>
        /// Columns were inserted (count above 0) or deleted at column: the cell moves with them
        /// when it lies at or after it, and so do its references.
        /// </summary>
        internal void ShiftColumns(int column, int count, Worksheet sheet, bool shiftReferences)
        {
            if (this.column >= column)
            {
                this.column += count;
            }
            ShiftColumnReferences(sheet, shiftReferences, column, count);
            if (this.arrayFormula != null)
            {
                CellArea area = this.arrayFormula.GetRange();
                if (area.StartColumn >= column)
                {
                    area.StartColumn += count;
                    area.EndColumn += count;
                    this.arrayFormula.SetArea(area);
                }
            }
        }

        /// <summary>
        /// Cells of area were inserted and the cells below moved down by count; the references of
        /// the formula follow when the area spans whole rows.
        /// </summary>
        internal void r8KrOFpty(CellArea area, int count, Worksheet sheet, bool shiftReferences)
        {
            if (SpansAllColumns(area))
            {
                ShiftRowReferences(sheet, shiftReferences, area.StartRow, count);
            }
        }

        /// <summary>
        /// Cells of area were inserted and the cells to the right moved by count: a cell in the
        /// rows of the area at or after its first column moves with them.
        /// </summary>
        internal void i8WM6N85F(CellArea area, int count, Worksheet sheet, bool shiftReferences)
        {
            if (this.Row >= area.StartRow && this.Row <= area.EndRow && this.column >= area.StartColumn)
            {
                this.column += count;
            }
            if (SpansAllRows(area))
            {
                ShiftColumnReferences(sheet, shiftReferences, area.StartColumn, count);
            }
        }

        /// <summary>
        /// The cells of area are deleted and those to their right move left by shift. Returns true
        /// for a cell inside the area, which the caller removes.
        /// </summary>
        internal bool ais(CellArea area, int shift, Worksheet sheet, bool shiftReferences)
        {
            bool inRows = this.Row >= area.StartRow && this.Row <= area.EndRow;
            if (inRows && this.column >= area.StartColumn && this.column <= area.EndColumn)
            {
                return true;
            }
            if (inRows && this.column > area.EndColumn)
            {
                this.column -= shift;
            }
            if (SpansAllRows(area))
            {
                ShiftColumnReferences(sheet, shiftReferences, area.StartColumn, -shift);
            }
            return false;
        }

        /// <summary>
        /// The cells of area are deleted and those below move up by shift. Returns 2 for a cell
        /// inside the area (dropped), 1 for a cell below it in its columns (moved up by the
        /// caller), 0 for a cell that stays.
        /// </summary>
        internal int y60TykDLH(CellArea area, int shift, Worksheet sheet, bool shiftReferences)
        {
            if (SpansAllColumns(area))
            {
                ShiftRowReferences(sheet, shiftReferences, area.StartRow, -shift);
            }
            if (this.column < area.StartColumn || this.column > area.EndColumn || this.Row < area.StartRow)
            {
                return 0;
            }
            return this.Row <= area.EndRow ? 2 : 1;
        }
    }
}
