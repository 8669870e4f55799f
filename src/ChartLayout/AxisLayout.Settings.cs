namespace ChartLayout
{
    /// <summary>
    /// Process-wide shared values: the chart's outer margin, the gap below a title and the plot
    /// area's padding (set as PlotLayout, the other copy of this layout, sets its own).
    /// </summary>
    internal partial class AxisLayout
    {
        public static int ChartMargin;

        public static int TitleGap;

        public static int PlotPadding;

        public static int FourthSetting;

        static AxisLayout()
        {
            ChartMargin = 10;
            TitleGap = 8;
            PlotPadding = 3;
        }
    }
}
