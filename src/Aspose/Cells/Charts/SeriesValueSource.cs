using System;
using System.Collections;
using System.Text;
using Aspose.Cells;
using CellValueKind;
using SeriesValueSources;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// The values of a series (its values, categories or bubble sizes, or the custom values of an
    /// error bar) as given in text: a reference such as Sheet1!$B$2:$B$9, a literal array such as
    /// {1,2,3}, or another formula.
    /// </summary>
    internal class SeriesValueSource : CellValueSource
    {
        private WorksheetCollection worksheets;

        /// <summary>
        /// The sheet the chart is on; a reference without a sheet name points into it.
        /// </summary>
        private Worksheet defaultSheet;

        private string text;

        private ValueSourceType kind;

        private ArrayList literals;

        private string sheetName;

        private int firstRow;

        private int firstColumn;

        private int lastRow;

        private int lastColumn;

        /// <summary>
        /// The parsed formula, made on first use unless the binary file gave it.
        /// </summary>
        private byte[] formulaData;

        internal SeriesValueSource(WorksheetCollection worksheets, Worksheet defaultSheet, string text)
        {
            this.worksheets = worksheets;
            this.defaultSheet = defaultSheet;
            this.text = text;
            this.Parse();
        }

        internal string GetText()
        {
            return this.text;
        }

        private void Parse()
        {
            string s = this.text == null ? "" : this.text.Trim();
            if (s.StartsWith("="))
                s = s.Substring(1).Trim();
            if (s.Length == 0)
            {
                this.kind = ValueSourceType.Empty;
                return;
            }
            if (s.StartsWith("{") && s.EndsWith("}"))
            {
                this.kind = ValueSourceType.Literal;
                this.literals = SplitLiterals(s.Substring(1, s.Length - 2));
                return;
            }
            string area = s;
            int bang = s.LastIndexOf('!');
            if (bang >= 0)
            {
                this.sheetName = s.Substring(0, bang).Trim();
                if (this.sheetName.Length > 1 && this.sheetName[0] == '\'' && this.sheetName[this.sheetName.Length - 1] == '\'')
                    this.sheetName = this.sheetName.Substring(1, this.sheetName.Length - 2).Replace("''", "'");
                area = s.Substring(bang + 1);
            }
            string[] ends = area.Replace("$", "").Split(':');
            try
            {
                if (ends.Length == 1)
                {
                    CellsHelper.CellNameToIndex(ends[0].Trim(), out this.firstRow, out this.firstColumn);
                    this.lastRow = this.firstRow;
                    this.lastColumn = this.firstColumn;
                    this.kind = ValueSourceType.CellReference;
                    return;
                }
                if (ends.Length == 2)
                {
                    CellsHelper.CellNameToIndex(ends[0].Trim(), out this.firstRow, out this.firstColumn);
                    CellsHelper.CellNameToIndex(ends[1].Trim(), out this.lastRow, out this.lastColumn);
                    this.kind = ValueSourceType.AreaReference;
                    return;
                }
            }
            catch (Exception)
            {
            }
            this.kind = ValueSourceType.Formula;
        }

        /// <summary>
        /// Splits the items of a literal array; quoted items keep their text, others are numbers
        /// where they parse as one.
        /// </summary>
        private static ArrayList SplitLiterals(string body)
        {
            ArrayList items = new ArrayList();
            StringBuilder item = new StringBuilder();
            bool quoted = false;
            bool wasQuoted = false;
            for (int i = 0; i < body.Length; i++)
            {
                char c = body[i];
                if (c == '"')
                {
                    if (quoted && i + 1 < body.Length && body[i + 1] == '"')
                    {
                        item.Append('"');
                        i++;
                        continue;
                    }
                    quoted = !quoted;
                    wasQuoted = true;
                    continue;
                }
                if (!quoted && (c == ',' || c == ';'))
                {
                    items.Add(ToItem(item.ToString(), wasQuoted));
                    item.Length = 0;
                    wasQuoted = false;
                    continue;
                }
                item.Append(c);
            }
            items.Add(ToItem(item.ToString(), wasQuoted));
            return items;
        }

        private static object ToItem(string value, bool quoted)
        {
            if (quoted)
                return value;
            double d;
            if (double.TryParse(value.Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d))
                return d;
            return value.Trim();
        }

        public bool IsCellReference()
        {
            return this.kind == ValueSourceType.CellReference || this.kind == ValueSourceType.AreaReference;
        }

        public ArrayList GetLiterals()
        {
            return this.literals;
        }

        public byte[] GetStoredData()
        {
            return this.GetFormulaData();
        }

        public int GetValueCount()
        {
            switch (this.kind)
            {
                case ValueSourceType.CellReference:
                case ValueSourceType.AreaReference:
                    return (this.lastRow - this.firstRow + 1) * (this.lastColumn - this.firstColumn + 1);
                case ValueSourceType.Literal:
                    return this.literals.Count;
            }
            return 0;
        }

        public ValueSourceType GetSourceType()
        {
            return this.kind;
        }

        /// <summary>
        /// The parsed formula of the source (length and tokens), or null for an empty source.
        /// </summary>
        internal byte[] GetFormulaData()
        {
            if (this.formulaData == null && this.kind != ValueSourceType.Empty && this.worksheets != null)
            {
                string formula = this.text.Trim();
                if (!formula.StartsWith("="))
                    formula = "=" + formula;
                this.formulaData = this.worksheets.GetFormulaManager().CompileFormula(formula, 0, 0, FormulaParseContexts.ParseContext.Cell, FormulaTokenClasses.TokenClass.Reference, false, false);
            }
            return this.formulaData;
        }

        internal void SetFormulaData(byte[] data)
        {
            this.formulaData = data;
        }

        private Worksheet GetSheet()
        {
            if (this.sheetName == null || this.worksheets == null)
                return this.defaultSheet;
            for (int i = 0; i < this.worksheets.Count; i++)
            {
                if (string.Equals(this.worksheets[i].Name, this.sheetName, StringComparison.OrdinalIgnoreCase))
                    return this.worksheets[i];
            }
            return null;
        }

        /// <summary>
        /// The cells of the source in order, row by row; literal values come as cells of no sheet.
        /// Empty cells are left out unless includeEmpty. hasDefaultFormat is set when a cell holds
        /// no value.
        /// </summary>
        internal ArrayList GetCells(bool includeEmpty, PlotEmptyCellsType emptyCells, ref bool hasDefaultFormat)
        {
            ArrayList result = new ArrayList();
            if (this.kind == ValueSourceType.Literal)
            {
                foreach (object item in this.literals)
                    result.Add(new PlotCell(item, -1, -1, true));
                return result;
            }
            if (!this.IsCellReference())
                return result;
            Worksheet sheet = this.GetSheet();
            if (sheet == null)
                return result;
            Cells cells = sheet.Cells;
            for (int r = this.firstRow; r <= this.lastRow; r++)
            {
                for (int c = this.firstColumn; c <= this.lastColumn; c++)
                {
                    Cell cell = cells.CheckCell(r, c);
                    object value = cell == null ? null : cell.Value;
                    if (value == null)
                    {
                        hasDefaultFormat = true;
                        if (!includeEmpty && emptyCells == PlotEmptyCellsType.NotPlotted)
                            continue;
                    }
                    bool visible = cells.GetRowHeightPixel(r) > 0 && cells.GetColumnWidth(c) > 0;
                    result.Add(new PlotCell(value, r, c, visible));
                }
            }
            return result;
        }
    }
}
