namespace Aspose.Cells
{
    /// <summary>
    /// The top ten rule of a conditional format.
    /// </summary>
    public class Top10
    {
        private bool isBottom;
        private bool isPercent;
        private int rank = 10;

        public Top10()
        {
        }

        public bool IsBottom
        {
            get { return isBottom; }
            set { isBottom = value; }
        }

        public bool IsPercent
        {
            get { return isPercent; }
            set { isPercent = value; }
        }

        /// <summary>
        /// How many items, or what percent of them, the rule marks.
        /// </summary>
        public int Rank
        {
            get { return rank; }
            set { rank = value; }
        }
    }
}
