using System.Collections;

namespace ShapeModel
{
    /// <summary>
    /// Finds the charts that the drawing XML of a worksheet refers to.
    /// </summary>
    /// <remarks>
    /// One lookup stands for one drawing part: the sheet part it belongs to, or the chart whose
    /// shapes it holds; the shapes it writes; the charts it refers to; and the parts embedded
    /// in it.
    /// </remarks>
    internal class ChartLookup
    {
        /// <summary>The chart whose shapes the drawing holds; null for a sheet's drawing.</summary>
        internal Aspose.Cells.Charts.Chart re6Cq7igq;

        /// <summary>The sheet part the drawing belongs to; null for a chart's drawing.</summary>
        internal iUOKeSRXTPUoRrmmZlf.Worksheet2 DXTfAPgaa;

        /// <summary>The shapes the drawing writes, in order.</summary>
        internal Aspose.Cells.Drawing.Shape[] tUFRKAFtn;

        /// <summary>The charts the drawing refers to (SFZ6HleusYorHEYwLVI.ChartEntry).</summary>
        internal ArrayList NkHguJRcY = new ArrayList();

        /// <summary>The parts embedded in the drawing.</summary>
        internal ArrayList awYSFD0SF = new ArrayList();
    }
}
