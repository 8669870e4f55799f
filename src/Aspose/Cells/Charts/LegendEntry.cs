using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents one entry of a chart legend.
    /// </summary>
    [ComVisible(true)]
    public class LegendEntry
    {
        private Legend legend;

        /// <summary>
        /// The index of the entry in the legend; series come first, then trend lines.
        /// </summary>
        private int index;

        private bool isDeleted;

        /// <summary>
        /// Holds the entry's font, font index and background mode.
        /// </summary>
        private ChartFrame textFrame;

        internal LegendEntry(Legend legend, int index)
        {
            this.legend = legend;
            this.index = index;
            this.textFrame = new ChartFrame(legend == null ? null : legend.GetChart());
        }

        internal int IHJmLMjxG()
        {
            return this.index;
        }

        internal int GetSeriesIndex()
        {
            return this.index;
        }

        internal void SetSeriesIndex(int value)
        {
            this.index = value;
        }

        public bool IsDeleted
        {
            get { return this.isDeleted; }
            set { this.isDeleted = value; }
        }

        public Font Font
        {
            get { return this.textFrame.Font; }
        }

        /// <summary>
        /// The entry's own font when one was made, else null.
        /// </summary>
        internal Font l6hNKvHmf()
        {
            return this.textFrame.bsp();
        }

        internal int method_1()
        {
            return this.textFrame.GetFontIndex();
        }

        internal void method_2(int fontIndex)
        {
            this.textFrame.SetFontIndex(fontIndex);
        }

        internal void SetFontIndex(int fontIndex)
        {
            this.textFrame.SetFontIndex(fontIndex);
        }

        public bool AutoScaleFont
        {
            get { return this.textFrame.AutoScaleFont; }
            set { this.textFrame.AutoScaleFont = value; }
        }

        internal void SetAutoScaleFont(bool value)
        {
            this.textFrame.AutoScaleFont = value;
        }

        public BackgroundMode BackgroundMode
        {
            get { return this.textFrame.BackgroundMode; }
            set { this.textFrame.BackgroundMode = value; }
        }
    }
}
