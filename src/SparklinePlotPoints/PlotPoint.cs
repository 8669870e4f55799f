namespace SparklinePlotPoints
{
    /// <summary>
    /// One plotted point of a sparkline.
    /// </summary>
    internal class PlotPoint
    {
        /// <summary>Horizontal position of the point (or left edge of its bar) in pixels.</summary>
        public float X;

        /// <summary>Plotted value of the point (line sparklines; an offset from the base value where the axis is one-signed).</summary>
        public float Y;

        /// <summary>The value a column sparkline draws as its bar: the same slot as Y.</summary>
        public float Value
        {
            get { return Y; }
            set { Y = value; }
        }
    }
}
