using System;
using System.Runtime.InteropServices;

namespace Aspose.Cells
{
    /// <summary>
    /// Represents a value object of a conditional format: its kind and value.
    /// </summary>
    [ComVisible(true)]
    public class ConditionalFormattingValue
    {
        private FormatCondition formatCondition;
        private FormatConditionValueType type;
        private object value;
        private bool isGTE = true;
        private byte[] formulaData;
        private double numericValue;

        internal ConditionalFormattingValue(FormatCondition formatCondition)
        {
            this.formatCondition = formatCondition;
        }

        internal ConditionalFormattingValue(FormatCondition formatCondition, FormatConditionValueType type, object value)
        {
            this.formatCondition = formatCondition;
            this.type = type;
            this.value = value;
        }

        public FormatConditionValueType Type
        {
            get { return type; }
            set { type = value; }
        }

        public object Value
        {
            get { return value; }
            set { this.value = value; }
        }

        internal object method_6() => value;

        /// <summary>
        /// Whether a cell value equal to this threshold counts as reaching it.
        /// </summary>
        public bool IsGTE
        {
            get { return isGTE; }
            set { isGTE = value; }
        }

        /// <summary>
        /// The value's formula as the binary record stores it: its length and then its tokens.
        /// </summary>
        internal byte[] GetFormulaData() => formulaData;

        internal void SetFormulaData(byte[] data) => formulaData = data;

        internal bool HasFormulaData() => formulaData != null;

        /// <summary>
        /// The value as a number: the value itself when it is one, else the number that a record
        /// gave.
        /// </summary>
        internal double GetNumericValue()
        {
            if (value is double || value is int || value is float || value is long || value is decimal)
                return Convert.ToDouble(value);
            return numericValue;
        }

        internal void SetNumericValue(double number)
        {
            numericValue = number;
            value = number;
        }

        /// <summary>
        /// Copies another value of a format condition that is copied, maybe into another
        /// workbook; the stored formula is kept as it is.
        /// </summary>
        internal void ll6NBAw98(ConditionalFormattingValue source, WorksheetCollection sourceSheets, WorksheetCollection targetSheets, CopyOptions options, int rowOffset, int columnOffset)
        {
            type = source.type;
            value = source.value;
            isGTE = source.isGTE;
            numericValue = source.numericValue;
            formulaData = source.formulaData == null ? null : (byte[])source.formulaData.Clone();
        }
    }
}
