using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents a group of sparklines that share their settings.
    /// </summary>
    [ComVisible(true)]
    public class SparklineGroup
    {
        private SparklineGroupCollection collection;
        private SparklineCollection sparklines;
        private CellsColor seriesColor, negativePointsColor, horizontalAxisColor, markersColor;
        private CellsColor firstPointColor, lastPointColor, highPointColor, lowPointColor;
        private SparklineType type = SparklineType.Line;
        private double lineWeight = 0.75;
        private PlotEmptyCellsType plotEmptyCellsType = PlotEmptyCellsType.Zero;
        private SparklineAxisMinMaxType verticalAxisMaxValueType = SparklineAxisMinMaxType.AutoIndividual;
        private SparklineAxisMinMaxType verticalAxisMinValueType = SparklineAxisMinMaxType.AutoIndividual;

        internal SparklineGroup(SparklineGroupCollection collection)
        {
            this.collection = collection;
            this.sparklines = new SparklineCollection(this);
        }

        internal SparklineGroupCollection GetCollection()
        {
            return collection;
        }

        /// <summary>
        /// The sparklines of the group.
        /// </summary>
        public SparklineCollection SparklineCollection
        {
            get { return sparklines; }
        }

        public SparklineType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// The weight of the line of line sparklines, in points; 0.75 by default.
        /// </summary>
        public double LineWeight
        {
            get { return lineWeight; }
            set { lineWeight = value; }
        }

        public PlotEmptyCellsType PlotEmptyCellsType
        {
            get { return plotEmptyCellsType; }
            set { plotEmptyCellsType = value; }
        }

        public bool DisplayHidden { get; set; }

        public bool PlotRightToLeft { get; set; }

        public bool ShowHorizontalAxis { get; set; }

        public bool ShowMarkers { get; set; }

        public bool ShowHighPoint { get; set; }

        public bool ShowLowPoint { get; set; }

        public bool ShowFirstPoint { get; set; }

        public bool ShowLastPoint { get; set; }

        public bool ShowNegativePoints { get; set; }

        /// <summary>
        /// The date range of the horizontal axis; null when the axis is not a date axis.
        /// </summary>
        public string HorizontalAxisDateRange { get; set; }

        public SparklineAxisMinMaxType VerticalAxisMaxValueType
        {
            get { return verticalAxisMaxValueType; }
            set { verticalAxisMaxValueType = value; }
        }

        public SparklineAxisMinMaxType VerticalAxisMinValueType
        {
            get { return verticalAxisMinValueType; }
            set { verticalAxisMinValueType = value; }
        }

        /// <summary>
        /// The custom maximum of the vertical axis, used when its type is Custom.
        /// </summary>
        public double VerticalAxisMaxValue { get; set; }

        /// <summary>
        /// The custom minimum of the vertical axis, used when its type is Custom.
        /// </summary>
        public double VerticalAxisMinValue { get; set; }

        public CellsColor SeriesColor
        {
            get { return GetColor(ref seriesColor); }
            set { seriesColor = value; }
        }

        public CellsColor NegativePointsColor
        {
            get { return GetColor(ref negativePointsColor); }
            set { negativePointsColor = value; }
        }

        public CellsColor HorizontalAxisColor
        {
            get { return GetColor(ref horizontalAxisColor); }
            set { horizontalAxisColor = value; }
        }

        public CellsColor MarkersColor
        {
            get { return GetColor(ref markersColor); }
            set { markersColor = value; }
        }

        public CellsColor FirstPointColor
        {
            get { return GetColor(ref firstPointColor); }
            set { firstPointColor = value; }
        }

        public CellsColor LastPointColor
        {
            get { return GetColor(ref lastPointColor); }
            set { lastPointColor = value; }
        }

        public CellsColor HighPointColor
        {
            get { return GetColor(ref highPointColor); }
            set { highPointColor = value; }
        }

        public CellsColor LowPointColor
        {
            get { return GetColor(ref lowPointColor); }
            set { lowPointColor = value; }
        }

        /// <summary>
        /// A colour that was never set is made on first use, in the workbook of the group's sheet.
        /// </summary>
        private CellsColor GetColor(ref CellsColor color)
        {
            if (color == null)
                color = new CellsColor(collection.GetWorksheet().Workbook);
            return color;
        }
    }
}
