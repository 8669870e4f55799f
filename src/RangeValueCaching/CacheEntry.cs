namespace RangeValueCaching
{
    /// <summary>
    /// The cached values of a range that formulas read.
    /// </summary>
    internal class CacheEntry
    {
        /// <summary>
        /// The sheet index; with the four bounds below it is the key the evaluators match on.
        /// </summary>
        internal int yiPNpruUd;

        /// <summary>
        /// The first row.
        /// </summary>
        internal int cnsZcMBPg;

        /// <summary>
        /// The first column.
        /// </summary>
        internal int jKcuwmi8H;

        /// <summary>
        /// The last row.
        /// </summary>
        internal int sWWc4RHLu;

        /// <summary>
        /// The last column.
        /// </summary>
        internal int ean;

        /// <summary>
        /// The values as an object[][], one array per row; a row with no stored cells stays null.
        /// </summary>
        internal object RplDdZxkL;

        /// <summary>
        /// True once the cells held in RplDdZxkL have been replaced by their values.
        /// </summary>
        internal bool TqnLV8mgd;

        /// <summary>
        /// True when the range holds a formula cell that iterative calculation is still solving,
        /// so the cached values must be rebuilt on the next lookup.
        /// </summary>
        internal bool s1fPpbdWP;

        internal object Values
        {
            get { return RplDdZxkL; }
            set { RplDdZxkL = value; }
        }
    }
}
