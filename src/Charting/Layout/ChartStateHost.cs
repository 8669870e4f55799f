namespace Charting.Layout {
    /// <summary>
    /// Holds the colour palette used to display a chart.
    /// </summary>
    internal class ChartStateHost {
        #region Fields (1) 

        private ChartPalettes.ColorPalette palette;

        #endregion Fields 

        #region Constructors (1) 

        internal ChartStateHost() {
            // Created once, and GetState always returns this same instance, so callers' changes
            // persist.
            palette = new ChartPalettes.ColorPalette();
        }
        #endregion Constructors 

        #region Properties (1) 

        internal ChartPalettes.ColorPalette GetState() {
            return palette;
        }

        #endregion Properties 
    }
}
