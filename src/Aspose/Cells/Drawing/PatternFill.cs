using System.Runtime.InteropServices;

namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// Represents the pattern fill of a fill format.
    /// </summary>
    [ComVisible(true)]
    public class PatternFill
    {
        private FillFormat parent;

        private FillPattern pattern = FillPattern.Solid;

        /// <summary>
        /// The alphas of the two colours in percent; 100 is opaque.
        /// </summary>
        private int foregroundAlpha = 100;
        private int backgroundAlpha = 100;

        /// <summary>
        /// The foreground colour.
        /// </summary>
        internal App.Styling.CellColor esm = new App.Styling.CellColor(false);

        /// <summary>
        /// The background colour.
        /// </summary>
        internal App.Styling.CellColor esl = new App.Styling.CellColor(false);

        internal PatternFill(FillFormat parent)
        {
            this.parent = parent;
        }

        public FillPattern Pattern
        {
            get { return this.pattern; }
            set { this.pattern = value; }
        }

        internal App.Styling.CellColor ForegroundColorValue
        {
            get { return this.esm; }
        }

        internal App.Styling.CellColor BackgroundColorValue
        {
            get { return this.esl; }
        }

        public System.Drawing.Color ForegroundColor
        {
            get { return this.esm.ToDrawingColor(this.parent.GetWorkbook()); }
            set { this.esm.SetColor(ColorType.RGB, value.ToArgb()); }
        }

        public System.Drawing.Color BackgroundColor
        {
            get { return this.esl.ToDrawingColor(this.parent.GetWorkbook()); }
            set { this.esl.SetColor(ColorType.RGB, value.ToArgb()); }
        }

        internal int GetForegroundTransparency()
        {
            return this.foregroundAlpha;
        }

        internal void method_1(int a)
        {
            this.foregroundAlpha = a;
        }

        internal int GetBackgroundTransparency()
        {
            return this.backgroundAlpha;
        }

        internal void method_5(int a)
        {
            this.backgroundAlpha = a;
        }

        internal void CopyFrom(PatternFill a)
        {
            this.pattern = a.pattern;
            this.foregroundAlpha = a.foregroundAlpha;
            this.backgroundAlpha = a.backgroundAlpha;
            this.esm = new App.Styling.CellColor(false);
            this.esm.CopyFrom(a.esm);
            this.esl = new App.Styling.CellColor(false);
            this.esl.CopyFrom(a.esl);
        }
    }
}
