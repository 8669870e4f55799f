using System.Drawing;
using App.Styling;

namespace Aspose.Cells
{
    /// <summary>
    /// The colour scale of a conditional format.
    /// </summary>
    public class ColorScale
    {
        private Workbook workbook;
        private ConditionalFormattingValue minCfvo, midCfvo, maxCfvo;
        private CellColor minCellColor = new CellColor(false);
        private CellColor midCellColor = new CellColor(false);
        private CellColor maxCellColor = new CellColor(false);

        internal ColorScale(Workbook workbook, FormatCondition condition)
        {
            this.workbook = workbook;
            minCfvo = new ConditionalFormattingValue(condition, FormatConditionValueType.Min, null);
            maxCfvo = new ConditionalFormattingValue(condition, FormatConditionValueType.Max, null);
        }

        /// <summary>
        /// The lowest stop; MinValue and MinCfvoValue name the same value.
        /// </summary>
        public ConditionalFormattingValue MinCfvo
        {
            get { return minCfvo; }
        }

        /// <summary>
        /// The middle stop, null in a two-colour scale.
        /// </summary>
        public ConditionalFormattingValue MidCfvo
        {
            get { return midCfvo; }
        }

        public ConditionalFormattingValue MaxCfvo
        {
            get { return maxCfvo; }
        }

        internal ConditionalFormattingValue MinValue
        {
            get { return minCfvo; }
        }

        internal ConditionalFormattingValue MidValue
        {
            get { return midCfvo; }
        }

        internal ConditionalFormattingValue MaxValue
        {
            get { return maxCfvo; }
        }

        internal ConditionalFormattingValue MinCfvoValue
        {
            get { return minCfvo; }
            set { minCfvo = value; }
        }

        internal ConditionalFormattingValue MidCfvoValue
        {
            get { return midCfvo; }
            set { midCfvo = value; }
        }

        internal ConditionalFormattingValue MaxCfvoValue
        {
            get { return maxCfvo; }
            set { maxCfvo = value; }
        }

        /// <summary>
        /// A scale is three-colour when it has a middle stop.
        /// </summary>
        internal bool HasMidPoint()
        {
            return midCfvo != null;
        }

        internal bool IsThreeColor()
        {
            return HasMidPoint();
        }

        internal CellColor MinCellColor
        {
            get { return minCellColor; }
            set { minCellColor = value; }
        }

        internal CellColor MidCellColor
        {
            get { return midCellColor; }
            set { midCellColor = value; }
        }

        internal CellColor MaxCellColor
        {
            get { return maxCellColor; }
            set { maxCellColor = value; }
        }

        public Color MinColor
        {
            get { return minCellColor.ToDrawingColor(workbook); }
            set { minCellColor = ToCellColor(value); }
        }

        public Color MidColor
        {
            get { return midCellColor.ToDrawingColor(workbook); }
            set { midCellColor = ToCellColor(value); }
        }

        public Color MaxColor
        {
            get { return maxCellColor.ToDrawingColor(workbook); }
            set { maxCellColor = ToCellColor(value); }
        }

        internal static CellColor ToCellColor(Color color)
        {
            CellColor cellColor = new CellColor(false);
            cellColor.SetColor(ColorType.RGB, color.ToArgb() & 0xFFFFFF);
            return cellColor;
        }
    }
}
