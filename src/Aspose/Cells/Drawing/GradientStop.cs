using System.Runtime.InteropServices;

namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// Represents one stop of a gradient fill.
    /// </summary>
    [ComVisible(true)]
    public class GradientStop
    {
        private GradientStopCollection stops;

        private double position;

        /// <summary>
        /// The alpha in thousandths of a percent; 100000 is opaque.
        /// </summary>
        private int alpha = 100000;

        /// <summary>
        /// The stop's colour.
        /// </summary>
        internal App.Styling.CellColor geVk1IBLl = new App.Styling.CellColor(false);

        internal GradientStop(GradientStopCollection stops)
        {
            this.stops = stops;
        }

        /// <summary>
        /// The position of the stop, in percent of the gradient.
        /// </summary>
        public double Position
        {
            get { return this.position; }
            set { this.position = value; }
        }

        internal App.Styling.CellColor ColorValue
        {
            get { return this.geVk1IBLl; }
        }

        internal App.Styling.CellColor StopColor
        {
            get { return this.geVk1IBLl; }
        }

        internal App.Styling.CellColor ColorInfo
        {
            get { return this.geVk1IBLl; }
        }

        internal int GetAlphaValue()
        {
            return this.alpha;
        }

        internal void method_1(int a)
        {
            this.alpha = a;
        }
    }
}
