namespace ChartLayout
{
    /// <summary>
    /// Process-wide shared values; each field starts at 0 until assigned.
    /// </summary>
    internal partial class AxisLayout
    {
        public static int FirstSetting;

        public static int SecondSetting;

        public static int ThirdSetting;

        public static int FourthSetting;
    }
}
