using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents the legend of a chart.
    /// </summary>
    [ComVisible(true)]
    public class Legend : ChartFrame
    {
        private LegendPositionType position = LegendPositionType.Right;

        private LegendEntryCollection legendEntries;

        /// <summary>
        /// The space between the legend's frame and its entries, in points.
        /// </summary>
        private int horizontalInset;

        private int verticalInset;

        internal Legend(Chart chart) : base(chart)
        {
        }

        public LegendPositionType Position
        {
            get { return this.position; }
            set { this.SetPosition(value); }
        }

        /// <summary>
        /// Docks the legend at a side of the chart; a docked legend is placed automatically again.
        /// </summary>
        internal void SetPosition(LegendPositionType value)
        {
            this.position = value;
            this.SetAutoLeft(true);
            this.SetAutoTop(true);
        }

        /// <summary>
        /// The entries of the legend, created on first use.
        /// </summary>
        public LegendEntryCollection LegendEntries
        {
            get
            {
                if (this.legendEntries == null)
                    this.legendEntries = new LegendEntryCollection(this);
                return this.legendEntries;
            }
        }

        internal LegendEntryCollection GetLegendEntries()
        {
            return this.legendEntries;
        }

        internal bool IsAutoSized()
        {
            return this.OcVin2ErS();
        }

        /// <summary>
        /// The stored width and height, 0 while the legend sizes itself.
        /// </summary>
        internal int aR4Cf6hUn()
        {
            return this.Width;
        }

        internal int cIs8ylF3q()
        {
            return this.Height;
        }

        /// <summary>
        /// The entries are stacked vertically (legend at the left or right).
        /// </summary>
        internal bool method_45()
        {
            return this.position == LegendPositionType.Left || this.position == LegendPositionType.Right;
        }

        internal int GetHorizontalInset()
        {
            return this.horizontalInset;
        }

        internal void SetHorizontalInset(int value)
        {
            this.horizontalInset = value;
        }

        internal int GetVerticalInset()
        {
            return this.verticalInset;
        }

        internal void SetVerticalInset(int value)
        {
            this.verticalInset = value;
        }

        internal byte[] PictureData { get; set; }

        internal byte[] AlternatePictureData { get; set; }

        internal LegendEntryCollection axgZmM4Bx()
        {
            return this.legendEntries;
        }
    }
}
