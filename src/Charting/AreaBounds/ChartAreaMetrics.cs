using ChartAreaFormats;
using HighLowLineSet = ChartLineFormats.ChartLineFormat;
using FillKind = DataPointFormatting.FillKind;
using FormattingMode = ChartFormattingModes.FormattingMode;
using ChartRegionBorders;
namespace Charting.AreaBounds {
    /// <summary>
    /// Holds the position, size, border and fill of a chart area.
    /// </summary>
    internal class ChartAreaMetrics : System.IDisposable, Regions.IRegion {
        #region Fields (9) 

        private ChartRenderModels.ChartModel chartArea;
        private DataPointFormatting.DataPointFormat areaFormat;
        private HighLowLineSet border;
        private float left;
        private float top;
        private float width;
        private float depth;
        private float height;
        private bool disposed = false; // To detect redundant calls
        #endregion Fields 

        #region Constructors (1) 

        internal ChartAreaMetrics(ChartRenderModels.ChartModel area) {
            chartArea = area;
            border = new
                HighLowLineSet(area);
            areaFormat = new
                DataPointFormatting.DataPointFormat(area, this, FillKind.PlotArea);
            // Fill and border both start with no formatting and an empty colour.
            areaFormat.Formatting = FormattingMode.None;
            areaFormat.ForegroundColor = System.Drawing.Color.Empty;
            border.Formatting = FormattingMode.None;
            border.Color = System.Drawing.Color.Empty;
        }
        #endregion Constructors 

        #region Properties (4) 

        public HighLowLineSet GetBorder() {
            return border;
        }

        public BorderStyle Border {
            get {
                return border;
            }
        }

        internal DataPointFormatting.DataPointFormat GetArea() {
            return areaFormat;
        }

        public IDataPointFormat Area {
            get {
                return areaFormat;
            }
        }

        internal float GetLeft() {
            return left;
        }

        internal void SetLeft(float value) {
            left = value;
        }

        internal float GetTop() {
            return top;
        }

        internal void SetTop(float value) {
            top = value;
        }

        internal float GetWidth() {
            return width;
        }

        internal void SetWidth(float value) {
            width = value;
        }

        internal float GetDepth() {
            return depth;
        }

        internal void SetDepth(float value) {
            depth = value;
        }

        internal float GetHeight() {
            return height;
        }

        internal void SetHeight(float value) {
            height = value;
        }

        #endregion Properties 

        #region Methods (6) 

        /// <summary>
        /// Slot per category along the bar axis, divided among the series plus one gap. Example:
        /// width 600, 3 categories, 2 series, GapWidth 150 gives 200 / 3.5 ≈ 57.1. The division is
        /// in float, so a categoryCount of zero yields Infinity or NaN rather than an exception.
        /// </summary>
        internal float ComputeBarWidth(bool horizontal, int categoryCount, int seriesCount) {
            float gapRatio = chartArea.GapWidth / 100f;
            float slot = 0f;
            if (horizontal)
                slot = GetHeight() / categoryCount; else
                slot = GetWidth() / categoryCount;
            return slot / (seriesCount + gapRatio);
        }

        internal float ComputeBarDepth() {
            float gapRatio = chartArea.GapDepth / 100f;
            // Depth is shared by one bar and one gap. Example: depth 100, GapDepth 150 gives 100 /
            // 2.5 = 40.
            return GetDepth() / (1 + gapRatio);
        }

        // The layout places one 3-D box, the chart's plot area (ChartModel.GetPlotArea); these
        // names read it, so that both copies of the layout work on the same box.
        private ChartGeometry.AxisExtent Box {
            get { return chartArea.GetPlotArea(); }
        }
        internal float GetBoxLeft() { return Box.GetLeft(); }
        internal float GetBoxWidth() { return Box.GetWidth(); }
        internal float GetBoxHeight() { return Box.GetHeight(); }
        internal float GetBoxDepth() { return Box.GetDepth(); }
        /// <summary>
        /// The bottom edge of the box (Y is stored as the bottom).
        /// </summary>
        internal float GetBoxBottom() { return Box.GetBottom(); }
        internal float GetBoxCenterX() { return Box.GetCenterX(); }
        internal float ComputeBoxBarWidth(bool horizontal, int categoryCount, int seriesCount) { return Box.ComputeBarWidth(horizontal, categoryCount, seriesCount); }
        internal float GetBoxMargin() { return Box.GetMargin(); }
        internal float GetCenterX() {
            // Example: left 40, width 600 gives 340.
            return GetLeft() + GetWidth() / 2;
        }

        ~ChartAreaMetrics() {
            // False keeps the finalizer from touching areaFormat, which may already be finalized.
            Dispose(false);
        }

        public void Dispose() {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) {
            // The flag makes repeated Dispose calls do nothing.
            if (!disposed) {
                if (disposing) {
                    if (areaFormat != null)
                        areaFormat.Dispose();
                }
                disposed = true;
            }
        }

        #endregion Methods 
    }
}
