using System.Runtime.InteropServices;

namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// Represents the solid fill of a fill format: its colour and alpha.
    /// </summary>
    [ComVisible(true)]
    public class SolidFill
    {
        private FillFormat parent;

        /// <summary>
        /// The alpha in thousandths of a percent; 100000 is opaque.
        /// </summary>
        private int alpha = 100000;

        /// <summary>
        /// The fill colour.
        /// </summary>
        internal App.Styling.CellColor X368xMpsr = new App.Styling.CellColor(false);

        internal SolidFill(FillFormat parent)
        {
            this.parent = parent;
        }

        internal App.Styling.CellColor ColorValue
        {
            get { return this.X368xMpsr; }
        }

        /// <summary>
        /// The colour, resolved against the workbook; setting it stores an RGB colour.
        /// </summary>
        public System.Drawing.Color Color
        {
            get
            {
                // The colour resolves without alpha; the fill's alpha is Transparency.
                System.Drawing.Color c = this.X368xMpsr.ToDrawingColor(this.parent.GetWorkbook());
                return c.IsEmpty ? c : System.Drawing.Color.FromArgb(255, c);
            }
            set { this.X368xMpsr.SetColor(ColorType.RGB, value.ToArgb()); }
        }

        /// <summary>
        /// The transparency from 0 (opaque) to 1 (clear).
        /// </summary>
        public double Transparency
        {
            get { return 1.0 - this.alpha / 100000.0; }
            set { this.alpha = (int) ((1.0 - value) * 100000.0 + 0.5); }
        }

        internal int GetAlphaValue()
        {
            return this.alpha;
        }

        internal void method_1(int a)
        {
            this.alpha = a;
        }

        internal void SetAlpha(int a)
        {
            this.method_1(a);
        }

        internal void CopyFrom(SolidFill a)
        {
            this.alpha = a.alpha;
            this.X368xMpsr = new App.Styling.CellColor(false);
            this.X368xMpsr.CopyFrom(a.X368xMpsr);
        }
    }
}
