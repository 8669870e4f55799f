namespace ChartRendering6 {
    internal partial struct AxisLayoutHelper
    {
        /// <summary>
        /// Static fields start at zero until some other code assigns them.
        /// </summary>
        public static int FirstValue;
        public static int DataTableOffset;
        public static int ThirdValue;
    }
}
