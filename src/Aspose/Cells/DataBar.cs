using System.Drawing;
using App.Styling;

namespace Aspose.Cells
{
    /// <summary>
    /// The data bar of a conditional format.
    /// </summary>
    public class DataBar
    {
        private Workbook workbook;
        private ConditionalFormattingValue minCfvo, maxCfvo;
        private CellColor barColor = new CellColor(false);
        private int minLength = 10;
        private int maxLength = 90;
        private bool showValue = true;

        internal DataBar(Workbook workbook, FormatCondition condition)
        {
            this.workbook = workbook;
            minCfvo = new ConditionalFormattingValue(condition, FormatConditionValueType.Min, null);
            maxCfvo = new ConditionalFormattingValue(condition, FormatConditionValueType.Max, null);
        }

        /// <summary>
        /// The value at which the bar is shortest; MinValue names the same value.
        /// </summary>
        public ConditionalFormattingValue MinCfvo
        {
            get { return minCfvo; }
        }

        public ConditionalFormattingValue MaxCfvo
        {
            get { return maxCfvo; }
        }

        internal ConditionalFormattingValue MinValue
        {
            get { return minCfvo; }
        }

        internal ConditionalFormattingValue MaxValue
        {
            get { return maxCfvo; }
        }

        internal void SetMinCfvo(ConditionalFormattingValue value)
        {
            minCfvo = value;
        }

        internal void SetMaxCfvo(ConditionalFormattingValue value)
        {
            maxCfvo = value;
        }

        /// <summary>
        /// The shortest bar, in percent of the cell's width.
        /// </summary>
        public int MinLength
        {
            get { return minLength; }
            set { minLength = value; }
        }

        /// <summary>
        /// The longest bar, in percent of the cell's width.
        /// </summary>
        public int MaxLength
        {
            get { return maxLength; }
            set { maxLength = value; }
        }

        public bool ShowValue
        {
            get { return showValue; }
            set { showValue = value; }
        }

        public Color Color
        {
            get { return barColor.ToDrawingColor(workbook); }
            set { barColor = ColorScale.ToCellColor(value); }
        }

        internal CellColor GetBarColor()
        {
            return barColor;
        }

        internal void SetBarColor(CellColor color)
        {
            barColor = color;
        }
    }
}
