namespace ChartLayout
{
    /// <summary>
    /// Process-wide shared values: the chart's outer margin, the gap below a title and the plot
    /// area's padding (set as PlotLayout, the other copy of this layout, sets its own).
    /// </summary>
    internal partial class AxisLayout
    {
        public static int FirstSetting;

        public static int SecondSetting;

        public static int ThirdSetting;

        public static int FourthSetting;

        static AxisLayout()
        {
            FirstSetting = 10;
            SecondSetting = 8;
            ThirdSetting = 3;
        }

        /// <summary>
        /// The margin between the chart's edge and what it lays out.
        /// </summary>
        internal static int cos
        {
            get { return FirstSetting; }
        }
    }
}
