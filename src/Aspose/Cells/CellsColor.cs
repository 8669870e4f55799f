using System.Runtime.InteropServices;

namespace Aspose.Cells
{
    /// <summary>
    /// Represents a color of a workbook, with its theme and transparency.
    /// </summary>
    [ComVisible(true)]
    public class CellsColor
    {
        private Workbook workbook;

        /// <summary>
        /// The colour itself; it starts automatic.
        /// </summary>
        internal App.Styling.CellColor v0suV87sG;

        internal CellsColor(Workbook workbook)
        {
            this.workbook = workbook;
            this.v0suV87sG = new App.Styling.CellColor(false);
        }

        internal App.Styling.CellColor InnerColor
        {
            get { return this.v0suV87sG; }
            set { this.v0suV87sG = value; }
        }

        internal App.Styling.CellColor InternalColor
        {
            get { return this.v0suV87sG; }
            set { this.v0suV87sG = value; }
        }

        /// <summary>
        /// The colour resolved against the workbook's theme and palette.
        /// </summary>
        public System.Drawing.Color Color
        {
            get { return this.v0suV87sG.ToDrawingColor(this.workbook); }
        }
    }
}
