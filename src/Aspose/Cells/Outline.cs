namespace Aspose.Cells
{
    /// <summary>
    /// The outline settings of a worksheet: where the summary rows and columns of its groups
    /// stand.
    /// </summary>
    public class Outline
    {
        private bool summaryRowBelow = true;

        private bool summaryColumnRight = true;

        internal Outline()
        {
        }

        /// <summary>
        /// Whether summary rows stand below their detail rows.
        /// </summary>
        public bool SummaryRowBelow
        {
            get { return this.summaryRowBelow; }
            set { this.summaryRowBelow = value; }
        }

        /// <summary>
        /// Whether summary columns stand right of their detail columns.
        /// </summary>
        public bool SummaryColumnRight
        {
            get { return this.summaryColumnRight; }
            set { this.summaryColumnRight = value; }
        }
    }
}
