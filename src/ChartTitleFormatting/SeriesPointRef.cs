namespace ChartTitleFormatting
{
    /// <summary>
    /// The series and point that a chart text element is linked to.
    /// </summary>
    internal class SeriesPointRef
    {
        /// <summary>
        /// What the text is linked to: 2 the value axis, 3 the category axis, 7 the series axis.
        /// </summary>
        internal int LinkKind;

        internal ushort SeriesIndex;

        /// <summary>
        /// The point, or 65535 for the whole series.
        /// </summary>
        internal ushort PointIndex = 65535;

        internal bool HasLabelFlags;

        /// <summary>
        /// Which fields a label shows: series name 1, category 2, value 4, percentage 8, bubble
        /// size 16.
        /// </summary>
        internal byte LabelFlags;

        internal string Separator;
    }
}
