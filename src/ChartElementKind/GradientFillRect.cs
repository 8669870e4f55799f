namespace ChartElementKind
{
    /// <summary>
    /// The path shade of a gradient fill: its fill rectangle.
    /// </summary>
    internal class GradientFillRect
    {
        internal SortOrders.SortConditionOrder dmz;
        internal int yqgup9FAT;
        internal int Zy30rkaYB;
        internal int dna;
        internal int kHk9ugXXT;

        internal SortOrders.SortConditionOrder PathType
        {
            get { return this.dmz; }
        }

        internal int Left
        {
            get { return this.yqgup9FAT; }
        }

        internal int Top
        {
            get { return this.Zy30rkaYB; }
        }

        internal int Right
        {
            get { return this.dna; }
        }

        internal int Bottom
        {
            get { return this.kHk9ugXXT; }
        }
    }
}
