using System.Collections;
using ChartLayout;
using ChartAxisModel;
using ChartRenderModels;

namespace ChartAreaLayout {
    internal partial struct AxisLayoutHelper
    {
        /// <summary>
        /// The chart's outer margin, the gap below a title and the plot area's padding (set as
        /// PlotLayout, the other copy of this layout, sets its own).
        /// </summary>
        public static int FirstValue;
        public static int DataTableOffset;
        public static int ThirdValue;

        static AxisLayoutHelper()
        {
            FirstValue = 10;
            DataTableOffset = 8;
            ThirdValue = 3;
        }

        /// <summary>
        /// The categories of a group of series (see AxisLayout.BuildCategories).
        /// </summary>
        internal static ArrayList ComputeDataMaximum(IList seriesList) { return AxisLayout.BuildCategories(seriesList); }

        /// <summary>
        /// The levels of category names above the categories (see AxisLayout.BuildCategoryLevels).
        /// </summary>
        internal static ArrayList[] ComputeDataMinimum(IList seriesList) { return AxisLayout.BuildCategoryLevels(seriesList); }

        /// <summary>
        /// Whether tick values a whole step beyond the data are trimmed for this chart (100%
        /// stacked and 3-D charts).
        /// </summary>
        internal static bool HasSpecialChartType(ChartModel chart) { return AxisLayout.IsCategoryLikeAxis(chart); }

        internal static void SetAxisOrientation(ChartModel chart, bool primaryRotated, bool secondaryRotated)
        {
            AxisLayout.ApplyAxisOrientation(chart, primaryRotated, secondaryRotated);
        }

        /// <summary>
        /// Turns an axis title upright where the axis runs vertically, before it is measured.
        /// </summary>
        internal static void SetTitlePosition(Axis2 axis, bool rotated)
        {
            AxisLayout.RotateSecondaryAxisLabels(axis, rotated);
        }

        /// <summary>
        /// Gives the hidden secondary value axis the primary value axis' automatic settings and
        /// fixed maximum, minimum and units, so both groups share one value scale.
        /// </summary>
        internal static void SyncSecondaryAxes(ChartModel chart)
        {
            CopyAxisSettings(chart.GetSecondaryValueAxis(), chart.GetValueAxis());
        }
    }
}
