namespace ChartElementKind
{
    /// <summary>
    /// The angle and scaling of a linear gradient fill.
    /// </summary>
    internal class LinearGradientSettings
    {
        internal int dmy;
        internal bool yqgup9FAT;

        internal int Angle
        {
            get { return this.dmy; }
        }

        internal bool IsScaled
        {
            get { return this.yqgup9FAT; }
        }
    }
}
