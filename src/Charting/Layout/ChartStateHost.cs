namespace Charting.Layout {
    /// <summary>
    /// Holds the colour palette used to display a chart.
    /// </summary>
    internal class ChartStateHost {
        #region Fields (1) 

        private Palette2.ColorPalette palette;

        #endregion Fields 

        #region Constructors (1) 

        internal ChartStateHost() {
            // Created once, and GetState always returns this same instance, so callers' changes
            // persist.
            palette = new Palette2.ColorPalette();
        }
        #endregion Constructors 

        #region Properties (1) 

        internal Palette2.ColorPalette GetState() {
            return palette;
        }

        #endregion Properties 
    }
}
